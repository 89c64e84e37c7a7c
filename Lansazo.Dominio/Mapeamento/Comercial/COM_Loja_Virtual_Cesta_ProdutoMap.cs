/*
 * Maps online-store product baskets to loja_virtual_cesta_produto with a database-generated key.
 * Each basket has a description, slug, status, URL, a validity period and an optional link to the
 * online store, and every field is nullable.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Loja_Virtual_Cesta_ProdutoMap : ClassMap<COM_Loja_Virtual_Cesta_Produto>
    {
        public COM_Loja_Virtual_Cesta_ProdutoMap()
        {
            Table("loja_virtual_cesta_produto");
            Id(x => x.Id_Loja_Virtual_Cesta_Produto).Column("id_loja_virtual_cesta_produto").GeneratedBy.Native();
            Map(x => x.Descricao).Column("descricao").Length(200);
            Map(x => x.Slug).Column("slug").Length(200);
            Map(x => x.Situacao).Column("situacao");
            // The property Data_Validade_Inicial maps to the column data_validade, not to a column
            // with its own name.
            Map(x => x.Data_Validade_Inicial).Column("data_validade");
            Map(x => x.Url_Cesta).Column("url_cesta");
            Map(x => x.Data_Validade_Final).Column("data_validade_final");
            References(x => x.Loja_Virtual).Column("id_loja_virtual");
        }
    }
}
