/*
 * Entity keyed by a string Id_Ncm rather than a number, with a Nome and no behaviour.
 */
namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Ncm : IEntidade
    {
        #region Propriedades Other
        public virtual string Id_Ncm { get; set; }
        public virtual string Nome { get; set; }
        #endregion
        #region Construtores
        public LGT_Ncm() { }
        #endregion
    }
}
