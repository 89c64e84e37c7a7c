using System;

namespace ERP.API.Dominio.Entidades.PDV
{

    /// <summary>
    /// Entidade da tabela PDV_Finalizador_Pdv
    /// </summary>
    public class PDV_Finalizador_Pdv : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PDV_Finalizador_Pdv()
        {

        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Finalizador. (chave primária)
        /// </summary>
        public virtual Int16 Id_Finalizador { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome.
        /// </summary>
        public virtual String Nome { get; set; }
        
        /// <summary>
        /// Obtém ou define Ativo.
        /// </summary>
        public virtual Boolean Ativo { get; set; }
        
        /// <summary>
        /// Obtém ou define Exibir_Pdv.
        /// </summary>
        public virtual Boolean Exibir_Pdv { get; set; }
        
        /// <summary>
        /// Obtém ou define Meio_Contrapartida_Nota.
        /// </summary>
        public virtual Int16 Meio_Contrapartida_Nota { get; set; }

		/// <summary>
		/// Converte em string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// An empty Nome is treated like a null one, so a blank name never becomes the display
			// text.
			if (!String.IsNullOrEmpty(this.Nome))
			{
				return this.Nome;
			}

			// The fallback is Object.ToString, so every finalizador without a name prints the same
			// full type name.
			return base.ToString();
		}
		
	    #endregion
    }
}
