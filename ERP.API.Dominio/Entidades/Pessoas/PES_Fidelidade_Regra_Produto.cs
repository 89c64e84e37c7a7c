using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{
    /// <summary>
    /// Entidade da tabela PES_Fidelidade_Regra_Produto
    /// </summary>
    public class PES_Fidelidade_Regra_Produto : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Fidelidade_Regra_Produto()
        {
       
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Fidelidade_Regra_Produto. (chave primária)
        /// </summary>
        public virtual int Id_Fidelidade_Regra_Produto { get; set; }
        
        /// <summary>
        /// Obtém ou define Regra_Fidelidade.
        /// </summary>
        public virtual PES_Fidelidade_Regra Regra_Fidelidade { get; set; }
        
        /// <summary>
        /// Obtém ou define Produto.
        /// </summary>
        public virtual ERP.API.Dominio.Entidades.Logistica.LGT_Produto Produto { get; set; }
        
        #endregion
    }
}
