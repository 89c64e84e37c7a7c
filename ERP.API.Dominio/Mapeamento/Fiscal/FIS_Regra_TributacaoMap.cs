/*
 * Maps tax rules and their per-state lines. A regra_tributacao row holds only a required name of
 * up to 40 characters. Each regra_tributacao_estado row points to one rule and, for a branch state
 * and an entity state, carries the ICMS situations and rates for entry and exit.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Regra_TributacaoMap : ClassMap<FIS_Regra_Tributacao>
    {
        public FIS_Regra_TributacaoMap()
        {
            Table("regra_tributacao");

            Id(x => x.Id_Regra_Tributacao, "id_regra_tributacao").GeneratedBy.Native();

            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
        }
    }

    public class FIS_Regra_Tributacao_EstadoMap : ClassMap<FIS_Regra_Tributacao_Estado>
    {
        public FIS_Regra_Tributacao_EstadoMap()
        {
            Table("regra_tributacao_estado");

            Id(x => x.Id_Regra_Tributacao_Estado, "id_regra_tributacao_estado").GeneratedBy.Native();

            References(x => x.Regra_Tributacao, "id_regra_tributacao").Not.Nullable();
            Map(x => x.Uf_Filial, "uf_filial").Length(2).Not.Nullable();
            Map(x => x.Uf_Entidade, "uf_entidade").Length(2).Not.Nullable();
            // Origem_Produto is the only optional criterion; the two states and both ICMS
            // situations and rates are required, with rates up to 999.99.
            Map(x => x.Origem_Produto, "origem_produto").Nullable();
            References(x => x.Situacao_Tributaria_Icms_Entrada, "id_situacao_tributaria_icms_entrada").Not.Nullable();
            References(x => x.Situacao_Tributaria_Icms_Saida, "id_situacao_tributaria_icms_saida").Not.Nullable();
            Map(x => x.Aliquota_Icms_Entrada, "aliquota_icms_entrada").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Aliquota_Icms_Saida, "aliquota_icms_saida").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
        }
    }
}
