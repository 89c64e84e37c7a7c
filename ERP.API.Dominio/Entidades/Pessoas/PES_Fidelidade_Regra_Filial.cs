using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{
    /// <summary>
    /// Entidade da tabela PES_Fidelidade_Regra_Filial
    /// </summary>
    public class PES_Fidelidade_Regra_Filial : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Fidelidade_Regra_Filial()
        {
       
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Fidelidade_Regra_Filial. (chave primária)
        /// </summary>
        public virtual int Id_Fidelidade_Regra_Filial { get; set; }
        
        /// <summary>
        /// Obtém ou define Regra_Fidelidade.
        /// </summary>
        public virtual PES_Fidelidade_Regra Regra_Fidelidade { get; set; }
        
        /// <summary>
        /// Obtém ou define Filial.
        /// </summary>
        public virtual FIL_Filial Filial { get; set; }
        
        #endregion
    }
}
