/*
 * Maps the referenced-document entity onto nota_fiscal_referenciada, one row per document an
 * invoice refers to. The row holds columns for an access key, emitter identification, model,
 * series and number, and ECF fields.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Nota_Fiscal_ReferenciadaMap : ClassMap<FIS_Nota_Fiscal_Referenciada>
    {
        public FIS_Nota_Fiscal_ReferenciadaMap()
        {
            Table("nota_fiscal_referenciada");

            Id(x => x.Id_Nota_Fiscal_Referenciada, "id_nota_fiscal_referenciada").GeneratedBy.Native();

            // Not.Nullable on this reference requires every row to point to an invoice, so saving
            // one with a null Nota_Fiscal fails.
            References(x => x.Nota_Fiscal, "id_nota_fiscal").Not.Nullable();
            Map(x => x.Chave_Acesso, "chave_acesso");
            Map(x => x.Cpf_Cnpj_Emitente, "cpf_cnpj_emitente");
            Map(x => x.Ie_Emitente, "ie_emitente");
            Map(x => x.Codigo_Uf_Emitente, "codigo_uf_emitente");
            Map(x => x.Data_Emissao, "data_emissao");
            Map(x => x.Modelo_Referenciado, "modelo_referenciado");
            Map(x => x.Serie, "serie");
            Map(x => x.Numero, "numero");
            Map(x => x.Ecf_Numero_Sequencial, "ecf_numero_sequencial");
            Map(x => x.Ecf_Coo, "ecf_coo");
        }
    }
}
