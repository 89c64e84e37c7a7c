/*
 * NCM code entity keyed by the string Id_Ncm, with a name and an inactive flag.
 */
namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Ncm : IEntidade
    {
        #region Propriedades

        public virtual string Id_Ncm { get; set; }
        public virtual string Nome { get; set; }
        public virtual bool Inativo { get; set; }

        #endregion
    }
}
