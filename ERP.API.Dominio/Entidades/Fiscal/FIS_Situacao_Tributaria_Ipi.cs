/*
 * IPI tax situation with a code and a name. Its Codigo_Nome_Situacao getter has a side effect: it
 * writes "" into a null code or name, then returns code, " - " and name. For example, "50" and "Y"
 * give "50 - Y".
 */
namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Situacao_Tributaria_Ipi : IEntidade
    {
        #region Propriedades

        public virtual short Id_Situacao_Tributaria_Ipi { get; set; }
        public virtual string Codigo_Situacao_Tributaria_Ipi { get; set; }
        public virtual string Nome { get; set; }

        public virtual string Codigo_Nome_Situacao
        {
            get
            {
                if (string.IsNullOrEmpty(Codigo_Situacao_Tributaria_Ipi))
                {
                    Codigo_Situacao_Tributaria_Ipi = string.Empty;
                }
                if (string.IsNullOrEmpty(Nome))
                {
                    Nome = string.Empty;
                }
                return Codigo_Situacao_Tributaria_Ipi + " - " + Nome;
            }
        }

        #endregion
    }
}
