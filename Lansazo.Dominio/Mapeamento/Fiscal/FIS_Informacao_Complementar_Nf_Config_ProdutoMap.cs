/*
 * Maps informacao_complementar_nf_config_produto to FIS_Informacao_Complementar_Nf_Config_Produto,
 * linking one Informacao_Complementar_Nf to one Produto.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Informacao_Complementar_Nf_Config_ProdutoMap
          : ClassMap<FIS_Informacao_Complementar_Nf_Config_Produto>
    {
        public FIS_Informacao_Complementar_Nf_Config_ProdutoMap()
        {
            Table("informacao_complementar_nf_config_produto");
            Id(x => x.Id_Informacao_Adicional_Nf_Produto, "id_informacao_adicional_nf_produto").GeneratedBy.Native();
            // Neither reference is marked Not.Nullable, so either foreign key may be saved as
            // NULL. The column name id_informacao_adicional_nf is the same one used by the branch
            // and CST ICMS link tables.
            References(x => x.Informacao_Complementar_Nf, "id_informacao_adicional_nf");
            References(x => x.Produto, "id_produto");
        }
    }
}
