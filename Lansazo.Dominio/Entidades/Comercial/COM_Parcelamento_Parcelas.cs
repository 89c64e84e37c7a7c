/*
 * One installment row of a COM_Parcelamento, holding Dias_Parcela as an int and
 * Percentual_Acrescimo as a decimal.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Parcelamento_Parcelas : IEntidade
    {
        public virtual int Id_Parcelamento_Parcelas { get; set; }
        public virtual COM_Parcelamento Parcelamento { get; set; }
        public virtual int Dias_Parcela { get; set; }
        public virtual decimal Percentual_Acrescimo { get; set; }
    }
}
