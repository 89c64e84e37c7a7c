/*
 * Maps configurable supplementary-information entries for notes to
 * informacao_complementar_nf_config. Each entry holds a message, an optional calculation
 * expression with rate and base, and filters by operation, note type and referenced note, and it
 * is tied to a required fiscal document model.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;
    using static Lansazo.Dominio.Entidades.Enumerados;
    using Lansazo.Dominio.Entidades.Fiscal;

    public class FIS_Informacao_Complementar_Nf_ConfigMap : ClassMap<FIS_Informacao_Complementar_Nf_Config>
    {
        public FIS_Informacao_Complementar_Nf_ConfigMap()
        {
            Table("informacao_complementar_nf_config");
            Id(x => x.Id_Informacao_Adicional_Nf, "id_informacao_adicional_nf").GeneratedBy.Native();
            Map(x => x.Tipo_Informacao_Adicional, "tipo_informacao_adicional");
            Map(x => x.Aliquota, "aliquota").Precision(12).Scale(2);
            Map(x => x.Base_Calculo, "base_calculo").Precision(12).Scale(2);
            // Length int.MaxValue makes NHibernate treat the message as a large text column
            // instead of a bounded string.
            Map(x => x.Mensagem, "mensagem").Length(int.MaxValue);
            Map(x => x.Expressao_Calculo, "expressao_calculo").Length(255);
            // CustomType persists these enums through the given enum types, and Nullable lets an
            // entry leave either filter unset.
            Map(x => x.Operacao, "operacao").CustomType<OperacaoNotaFiscal>().Nullable();
            Map(x => x.Tipo_Nota_Fiscal, "tipo_nota_fiscal").CustomType<TipoOperacaoNotaFiscal>().Nullable();
            Map(x => x.Nota_Referenciada, "nota_referenciada");

            // Each entry must name a fiscal document model.
            References(x => x.Modelo_Documento_Fiscal, "id_modelo_documento_fiscal").Not.Nullable();
        }
    }
}
