using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{
    /// <summary>
    /// Entidade da tabela PES_Fidelidade_Regra_Cliente
    /// </summary>
    public class PES_Fidelidade_Regra_Cliente : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Fidelidade_Regra_Cliente()
        {
       
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Fidelidade_Regra_Cliente. (chave primária)
        /// </summary>
        public virtual int Id_Fidelidade_Regra_Cliente { get; set; }
        
        /// <summary>
        /// Obtém ou define Regra_Fidelidade.
        /// </summary>
        public virtual PES_Fidelidade_Regra Regra_Fidelidade { get; set; }
        
        /// <summary>
        /// Obtém ou define Pessoa.
        /// </summary>
        public virtual PES_Pessoa Pessoa { get; set; }
        
        #endregion
    }
}
