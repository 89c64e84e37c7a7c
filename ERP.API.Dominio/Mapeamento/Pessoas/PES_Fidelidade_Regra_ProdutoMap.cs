/*
 * Maps the link between a loyalty rule and a product from the logistics entities, by id_produto,
 * with its own native key; ProdutosRegra on the rule loads these rows, and deleting the rule
 * deletes them by cascade.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.Logistica;

namespace ERP.API.Dominio.Mapeamento.Pessoas
{
    public class PES_Fidelidade_Regra_ProdutoMap : ClassMap<PES_Fidelidade_Regra_Produto>
    {
        public PES_Fidelidade_Regra_ProdutoMap()
        {
            Table("fidelidade_regra_produto");

            Id(x => x.Id_Fidelidade_Regra_Produto, "id_fidelidade_regra_produto").GeneratedBy.Native();

            References(x => x.Regra_Fidelidade, "id_regra_fidelidade");
            References(x => x.Produto, "id_produto");
        }
    }
}
