/*
 * Holds one node of a product hierarchy keyed by a string id, with its parent's id and an ordering
 * value. It also stores a print location, an integration flag, display colours, an import code, a
 * sector and an image.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
	/// <summary>
	/// Objeto que representa a tabela [LGT_HIERARQUIA_PRODUTO]
	/// </summary>
	public class LGT_Hierarquia_Produto : IEntidade
	{
		public virtual String Id_Hierarquia_Produto { get; set; }

		public virtual String Nome { get; set; }

		/// <summary>
		/// The parent is kept as a string id, not an object, so walking up the tree requires
		/// loading each parent by this value.
		/// </summary>
		public virtual String Id_Hierarquia_Produto_Pai { get; set; }

		public virtual Int16 Sequencia { get; set; }

		public virtual Dominio.Entidades.Sistema.SIS_Impressoras LocalImpressao { get; set; }

		public virtual Boolean Integrar { get; set; }

		public virtual String Cor_Padrao_Hierarquia { get; set; }

		public virtual String Cor_Padrao_Texto_Hierarquia { get; set; }

        public virtual String Codigo_Importacao { get; set; }

        public virtual Int32 Id_UmovME { get; set; }

        public virtual Dominio.Entidades.Comercial.COM_Setor Setor { get; set; }

        /// <summary>
        /// The image is stored as a raw byte array with no format handling in this class.
        /// </summary>
        public virtual byte[] Imagem { get; set; }
    }
}
