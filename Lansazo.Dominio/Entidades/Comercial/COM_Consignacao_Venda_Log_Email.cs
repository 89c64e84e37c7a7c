/*
 * Pairs Id_Consignacao_Venda with Id_Log_Email as plain ints; Equals keeps reference identity
 * while GetHashCode XORs both ids, so 6 and 3 give 5.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Consignacao_Venda_Log_Email : IEntidade
    {
        public virtual int Id_Consignacao_Venda { get; set; }
        public virtual int Id_Log_Email { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return (Id_Log_Email.GetHashCode() ^ Id_Consignacao_Venda.GetHashCode());
        }
    }
}
