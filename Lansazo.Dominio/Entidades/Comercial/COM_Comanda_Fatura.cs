/*
 * Holds one installment billed for a COM_Comanda: the financial document type, the receivable
 * document it is tied to, a document number, and a nullable sequence, due date and value.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Comanda_Fatura : IEntidade
    {
        public virtual Int32 Id_Comanda_Fatura { get; set; }
        public virtual COM_Comanda Comanda { get; set; }
        public virtual FIN_Tipo_Documento_Financeiro Tipo_Documento_Financeiro { get; set; }
        public virtual FIN_Documento_Receber Documento_Receber { get; set; }
        public virtual String Numero_Documento { get; set; }
        public virtual Int32? Sequencia_Fatura { get; set; }
        public virtual DateTime? Data_Vencimento { get; set; }
        public virtual Decimal? Valor { get; set; }
    }
}
