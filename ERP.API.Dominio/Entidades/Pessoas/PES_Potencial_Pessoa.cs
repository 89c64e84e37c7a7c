using System;

namespace ERP.API.Dominio.Entidades.Pessoas
{

    /// <summary>
    /// Entidade da tabela PES_Potencial_Pessoa
    /// </summary>
    public class PES_Potencial_Pessoa : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Potencial_Pessoa()
        {
   
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Potencial. (chave primária)
        /// </summary>
        public virtual Int16 Id_Potencial { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome.
        /// </summary>
        public virtual String Nome { get; set; }
        
        /// <summary>
        /// Obtém ou define Verifica_Limite_Credito.
        /// </summary>
        public virtual Boolean Verifica_Limite_Credito { get; set; }
        
        #endregion
    }
}
