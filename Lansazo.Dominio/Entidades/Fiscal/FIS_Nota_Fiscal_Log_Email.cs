/*
 * Pairs a fiscal note id with an email log id.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Nota_Fiscal_Log_Email : IEntidade
    {
        public virtual int Id_Nota_Fiscal { get; set; }

        public virtual int Id_Log_Email { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Returns the XOR of the two ids. For example, 3 and 5 give 6, and swapping the two
            // ids gives the same hash.
            return this.Id_Log_Email.GetHashCode() ^ this.Id_Nota_Fiscal.GetHashCode();
        }
    }
}
