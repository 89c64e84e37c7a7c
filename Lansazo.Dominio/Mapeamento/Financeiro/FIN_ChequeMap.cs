/*
 * Maps the cheque entity to the cheque table, storing date, number, bank, branch, account and
 * customer as plain columns and the amount with two decimal places.
 */
namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    using Lansazo.Dominio.Entidades.Financeiro;

    using FluentNHibernate.Mapping;

    public class FIN_ChequeMap : ClassMap<FIN_Cheque>
    {
        public FIN_ChequeMap()
        {
            Table("cheque");
            Id(x => x.Id_Cheque, "id_cheque").GeneratedBy.Native();
            Map(x => x.Data).Column("data");
            Map(x => x.Numero).Column("numero").Length(40);
            Map(x => x.Banco).Column("banco").Length(40);
            Map(x => x.Agencia).Column("agencia").Length(40);
            Map(x => x.Conta).Column("conta").Length(40);
            Map(x => x.Cliente).Column("cliente").Length(80);
            Map(x => x.Valor).Column("valor").Precision(12).Scale(2);
            // This is a raw key value rather than a reference, so no receivable document is loaded
            // along with the cheque.
            Map(x => x.Id_Documento_Receber).Column("id_documento_receber");
        }
    }
}
