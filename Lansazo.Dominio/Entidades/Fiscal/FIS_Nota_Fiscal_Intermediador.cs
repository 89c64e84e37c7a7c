/*
 * Persistent intermediary record with its own id, intermediary CNPJ and name; this class holds no
 * reference to a note.
 */
#region

using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Nota_Fiscal_Intermediador : IEntidade
    {
        #region Propriedades

        public virtual int Id_Nota_Intermediador { get; set; }

        public virtual string Cnpj_Intermediador { get; set; }

        public virtual string Nome_Intermediador { get; set; }

        #endregion
    }
}
