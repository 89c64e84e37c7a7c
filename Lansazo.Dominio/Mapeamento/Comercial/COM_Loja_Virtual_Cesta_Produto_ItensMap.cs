/*
 * Maps basket items to loja_virtual_cesta_produto_itens. Each row has its own generated key and
 * links one basket to one online-store product, and the mapping leaves both references optional.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Loja_Virtual_Cesta_Produto_ItensMap : ClassMap<COM_Loja_Virtual_Cesta_Produto_Itens>
    {
        public COM_Loja_Virtual_Cesta_Produto_ItensMap()
        {
            Table("loja_virtual_cesta_produto_itens");
            Id(x => x.Id_Loja_Virtual_Cesta_Produto_Itens).Column("id_loja_virtual_cesta_produto_itens").GeneratedBy.Native();
            References(x => x.Loja_Virtual_Cesta_Produto).Column("id_loja_virtual_cesta_produto");
            References(x => x.Produto_Loja_Virtual).Column("id_produto_loja_virtual");
        }
    }
}
