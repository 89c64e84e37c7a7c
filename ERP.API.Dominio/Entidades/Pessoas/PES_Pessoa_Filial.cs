using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{
    /// <summary>
    /// Entidade da tabela PES_Pessoa_Filial
    /// </summary>
    public class PES_Pessoa_Filial : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Pessoa_Filial()
        {
  
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Entidade_Filial. (chave primária)
        /// </summary>
        public virtual int Id_Entidade_Filial { get; set; }
        
        /// <summary>
        /// Obtém ou define Pessoa.
        /// </summary>
        public virtual PES_Pessoa Pessoa { get; set; }
        
        /// <summary>
        /// Obtém ou define Filial.
        /// </summary>
        public virtual FIL_Filial Filial { get; set; }
        
        #endregion
    }
}
