using System;

namespace ERP.API.Dominio.Entidades.OrdemServico
{
    using ERP.API.Dominio.Entidades;
    using ERP.API.Dominio.Entidades.Pessoas;

    /// <summary>
    /// Entidade da tabela ORS_Objeto
    /// </summary>
    public class ORS_Objeto : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public ORS_Objeto()
        {
 
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Objeto. (chave primária)
        /// </summary>
        public virtual Int32 Id_Objeto { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome.
        /// </summary>
        public virtual String Nome { get; set; }
        
        /// <summary>
        /// Obtém ou define Situacao.
        /// </summary>
        public virtual Int16 Situacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Identificacao.
        /// </summary>
        public virtual String Identificacao { get; set; }

		/// <summary>
		/// Obtém ou define Entidade_Proprietario.
		/// </summary>
		public virtual Pessoas.PES_Pessoa Entidade_Proprietario { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Inicial_Garantia.
        /// </summary>
        public virtual DateTime? Data_Inicial_Garantia { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Final_Garantia.
        /// </summary>
        public virtual DateTime? Data_Final_Garantia { get; set; }

		/// <summary>
		/// Converte em string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// An empty Nome is treated like a null one, so a blank name is never returned as the
			// display text.
			if (!String.IsNullOrEmpty(this.Nome))
			{
				// Only a non-empty Nome is returned here, exactly as stored and without trimming.
				return this.Nome;
			}

			// The fallback is Object.ToString, which gives the full type name, so every unnamed
			// object prints the same text.
			return base.ToString();
		}

        #endregion
    }
}
