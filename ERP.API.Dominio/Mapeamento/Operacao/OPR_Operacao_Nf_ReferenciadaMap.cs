/*
 * Maps a fiscal document referenced by an operation to table operacao_nf_referenciada. One row can
 * hold either an electronic access key for an NF-e or CT-e or the identifying data of a paper or
 * fiscal printer document, such as issuer, model, series and numbers.
 */
using ERP.API.Dominio.Entidades.Operacao;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Operacao
{
    public class OPR_Operacao_Nf_ReferenciadaMap : ClassMap<OPR_Operacao_Nf_Referenciada>
    {
        public OPR_Operacao_Nf_ReferenciadaMap()
        {
            Table("operacao_nf_referenciada");
            Id(x => x.Id_Operacao_Nf_Referenciada, "id_operacao_nf_referenciada").GeneratedBy.Native();
            References(x => x.Operacao, "id_operacao").Not.Nullable();
            Map(x => x.Tipo_Referenciada, "tipo_referenciada");
            // Access keys are 44 characters, the fixed size of NF-e and CT-e keys.
            Map(x => x.Nfe_Chave_Acesso, "nfe_chave_acesso").Length(44);
            Map(x => x.Cte_Chave_Acesso, "cte_chave_acesso").Length(44);
            Map(x => x.Codigo_Uf_Emitente, "codigo_uf_emitente");
            Map(x => x.Data_Emissao, "data_emissao");
            // 14 characters fit a CNPJ, and also a CPF, which has 11 digits.
            Map(x => x.Cpf_Cnpj_Emitente, "cpf_cnpj_emitente").Length(14);
            Map(x => x.Ie_Emitente, "ie_emitente").Length(15);
            // Two characters, the document model code.
            Map(x => x.Modelo_Documento, "modelo_documento").Length(2);
            Map(x => x.Serie, "serie");
            Map(x => x.Numero_Nf, "numero_nf");
            Map(x => x.Numero_Ecf, "numero_ecf");
            Map(x => x.Numero_Coo, "numero_coo");
        }
    }
}
