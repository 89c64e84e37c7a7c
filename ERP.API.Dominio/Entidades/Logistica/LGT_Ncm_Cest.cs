/*
 * Entity that pairs a CEST string with an ncm string and a descricao under an int Id, keeping both
 * codes as text.
 */
namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Ncm_Cest : IEntidade
    {
        #region Propriedades

        public virtual int Id { get; set; }
        public virtual string CEST { get; set; }
        public virtual string ncm { get; set; }
        public virtual string descricao { get; set; }

        #endregion

        #region Construtores

        public LGT_Ncm_Cest() { }

        #endregion

    }
}
