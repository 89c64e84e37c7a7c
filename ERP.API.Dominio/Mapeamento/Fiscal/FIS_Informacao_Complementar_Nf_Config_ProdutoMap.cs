/*
 * Maps FIS_Informacao_Complementar_Nf_Config_Produto to a link table that joins an
 * additional-information configuration to an LGT_Produto. The Logistica namespace import supplies
 * that product type.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Informacao_Complementar_Nf_Config_ProdutoMap : ClassMap<FIS_Informacao_Complementar_Nf_Config_Produto>
    {
        public FIS_Informacao_Complementar_Nf_Config_ProdutoMap()
        {
            Table("informacao_complementar_nf_config_produto");

            Id(x => x.Id_Informacao_Adicional_Nf_Produto).Column("id_informacao_adicional_nf_produto").GeneratedBy.Native();

            // Both references are nullable in the mapping. The surrogate key does not prevent
            // duplicate configuration-product pairs.
            References<FIS_Informacao_Complementar_Nf_Config>(x => x.Informacao_Complementar_Nf).Column("id_informacao_adicional_nf");
            References<LGT_Produto>(x => x.Produto).Column("id_produto");
        }
    }
}
