/*
 * Maps FIS_Informacao_Complementar_Nf_Config to informacao_complementar_nf_config. The Cst_Icms,
 * Filial and Produto maps each reference a row of this table through id_informacao_adicional_nf.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Informacao_Complementar_Nf_ConfigMap : ClassMap<FIS_Informacao_Complementar_Nf_Config>
    {
        public FIS_Informacao_Complementar_Nf_ConfigMap()
        {
            Table("informacao_complementar_nf_config");

            Id(x => x.Id_Informacao_Adicional_Nf).Column("id_informacao_adicional_nf").GeneratedBy.Native();

            Map(x => x.Id_Modelo_Documento_Fiscal).Column("id_modelo_documento_fiscal").Not.Nullable();
            Map(x => x.Tipo_Informacao_Adicional).Column("tipo_informacao_adicional");
            Map(x => x.Aliquota).Column("aliquota").Precision(12).Scale(2);
            Map(x => x.Base_Calculo).Column("base_calculo").Precision(12).Scale(2);
            // A length of Int32.MaxValue makes NHibernate treat the message as unbounded text, so
            // generated schema uses the dialect's large text type instead of a sized string
            // column.
            Map(x => x.Mensagem).Column("mensagem").Length(Int32.MaxValue);
            Map(x => x.Expressao_Calculo).Column("expressao_calculo").Length(255);
        }
    }
}
