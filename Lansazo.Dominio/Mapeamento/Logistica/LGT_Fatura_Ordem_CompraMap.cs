/*
 * Maps the installments of a purchase order onto table fatura_ordem_compra, each linked to its
 * order, a payable document and a financial document type.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Fatura_Ordem_CompraMap : ClassMap<LGT_Fatura_Ordem_Compra>
    {
        public LGT_Fatura_Ordem_CompraMap()
        {
            Table("fatura_ordem_compra");

            Id(x => x.Id_Fatura, "id_fatura").GeneratedBy.Native();
           
            Map(x => x.Sequencia_Fatura_Ordem_Compra, "sequencia_fatura_ordem_compra");
            Map(x => x.Data_Vencimento, "data_vencimento");
            // Precision 12 with scale 2 allows at most 10 integer digits, so the largest value is
            // 9999999999.99.
            Map(x => x.Valor, "valor").Precision(12).Scale(2);
            Map(x => x.Pago, "pago");
            Map(x => x.Id_Centro_Custo, "id_centro_custo");

            // The three references are nullable in the mapping, so an installment may exist before
            // it is linked to a payable document.
            References(x => x.Ordem_Compra, "id_ordem_compra");
            References(x => x.Documento_Pagar, "id_documento_pagar");
            References(x => x.Tipo_Documento_Financeiro, "id_tipo_documento_financeiro");
            
        }
    }
}
