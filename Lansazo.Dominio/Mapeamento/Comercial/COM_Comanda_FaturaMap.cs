/*
 * Maps COM_Comanda_Fatura onto comanda_fatura, linking each row to a comanda, a financial document
 * type and a receivable document through nullable foreign keys, alongside number, sequence, due
 * date and amount.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Comanda_FaturaMap : ClassMap<COM_Comanda_Fatura>
    {
        public COM_Comanda_FaturaMap()
        {
            Table("comanda_fatura");
            Id(x => x.Id_Comanda_Fatura, "id_comanda_fatura").GeneratedBy.Native();

            Map(x => x.Numero_Documento, "numero_documento").Length(40);
            Map(x => x.Sequencia_Fatura, "sequencia_fatura");
            Map(x => x.Data_Vencimento, "data_vencimento");
            // Same 12,2 precision as the comanda total, so amounts go up to 9999999999.99.
            Map(x => x.Valor, "valor").Precision(12).Scale(2);

            References(x => x.Comanda, "id_comanda");
            References(x => x.Tipo_Documento_Financeiro, "id_tipo_documento_financeiro");
            References(x => x.Documento_Receber, "id_documento_receber");
        }
    }
}
