/*
 * Maps one percentage per pair of commission group and product to grupo_comissao_produto, with
 * that pair as the key.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Grupo_Comissao_ProdutoMap : ClassMap<COM_Grupo_Comissao_Produto>
    {
        public COM_Grupo_Comissao_ProdutoMap()
        {
            Table("grupo_comissao_produto");
            // The key is made of two foreign-key references, so a group can hold a given product
            // only once.
            CompositeId()
                .KeyReference(x => x.Grupo_Comissao, "id_grupo_comissao")
                .KeyReference(x => x.Produto, "id_produto");
            Map(x => x.Percentual).Column("percentual").Precision(5).Scale(2).Not.Nullable();
        }
    }
}
