/*
 * Holds one bank record: a short numeric key, the bank's code and name as text, and a link to a
 * related person record.
 */
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade de vínculo FIN_Banco
    /// </summary>
    public class FIN_Banco : IEntidade
    {
        #region Propriedades

        public virtual short Id_Banco { get; set; }
        public virtual string Codigo_Banco { get; set; }
        public virtual string Nome { get; set; }
        public virtual PES_Pessoa Entidade { get; set; }

        #endregion
    }
}
