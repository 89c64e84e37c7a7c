using System;

namespace ERP.API.Dominio.Entidades.Pessoas
{

    /// <summary>
    /// Entidade da tabela PES_Pessoa_Juridica
    /// </summary>
    public class PES_Pessoa_Juridica : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Pessoa_Juridica()
        {
    
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Entidade. (chave primária)
        /// </summary>
        public virtual int Id_Entidade { get; set; }
        
        /// <summary>
        /// Obtém ou define Cnpj.
        /// </summary>
        public virtual String Cnpj { get; set; }
        
        /// <summary>
        /// Obtém ou define Ie.
        /// </summary>
        public virtual String Ie { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome_Fantasia.
        /// </summary>
        public virtual String Nome_Fantasia { get; set; }
        
        /// <summary>
        /// Obtém ou define Suframa.
        /// </summary>
        public virtual String Suframa { get; set; }
        
        /// <summary>
        /// Obtém ou define Codigo_Regime_Tributario.
        /// </summary>
        public virtual Int16 Codigo_Regime_Tributario { get; set; }

        /// <summary>
        /// Obtém ou define IndicadorIE.
        /// </summary>
        public virtual Int32 IndicadorIE { get; set; }

        #endregion
    }
}
