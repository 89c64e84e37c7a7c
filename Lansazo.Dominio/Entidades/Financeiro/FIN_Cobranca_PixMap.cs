/*
 * Fluent NHibernate mapping that binds FIN_Cobranca_Pix to the cobranca_pix table and names each
 * column explicitly. It fixes precision for the amount and rate columns and stores the QR code
 * image as a binary blob. It also links each charge to a receivable document and a bank account by
 * foreign key.
 */
using FluentNHibernate.Mapping;
using NHibernate.Type;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    public class FIN_Cobranca_PixMap : ClassMap<FIN_Cobranca_Pix>
    {
        public FIN_Cobranca_PixMap()
        {
            //:= Atributos
            Table("cobranca_pix");
            // Native lets the database dialect choose identity or sequence generation, so the Id
            // is known only once the row is inserted.
            Id(x => x.Id_Cobranca_Pix, "id_cobranca_pix").GeneratedBy.Native();
            // Precision 15 with scale 2 allows 13 integer digits and two decimals, e.g.
            // 1234567890123.45; a third decimal is rounded or rejected by the database.
            Map(x => x.Valor, "valor").Precision(15).Scale(2);
            Map(x => x.Data_Vencimento, "data_vencimento");
            Map(x => x.Modalidade_Juros, "modalidade_juros");
            Map(x => x.Valor_Perc_Juros, "valor_perc_juros").Precision(15).Scale(2);
            Map(x => x.Modalidade_Multa, "modalidade_multa");
            Map(x => x.Valor_Perc_Multa, "valor_perc_multa").Precision(15).Scale(2);
            Map(x => x.Dias_Pagamento_Apos_Vencimento, "dias_pagamento_apos_vencimento");
            Map(x => x.Observacao, "observacao");
            Map(x => x.Identificador, "identificador");
            // BinaryBlobType stores the byte content as a BLOB rather than a length-limited binary
            // column.
            Map(x => x.Qrcode, "qrcode").CustomType<BinaryBlobType>();
            Map(x => x.Texto_Qrcode, "texto_qrcode");
            Map(x => x.TxID, "txId");

            //:= Referencias
            References(x => x.Documento_Receber, "id_documento_receber");
            References(x => x.Conta_Bancaria, "id_conta_bancaria");
        }
    }
}
