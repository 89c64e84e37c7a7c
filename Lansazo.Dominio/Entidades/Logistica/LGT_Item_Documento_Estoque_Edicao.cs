/*
 * Flat counterpart of a stock item line, keyed by the string Chave_Documento_Estoque and
 * Sequencia_Item, with a product id instead of an entity reference and a destination stock address
 * where the plain item has a counterpart one.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Item_Documento_Estoque_Edicao : IEntidade
	{
		public virtual string Chave_Documento_Estoque { get; set; }
		public virtual Int32 Sequencia_Item { get; set; }
		public virtual Int32 Id_Produto { get; set; }
		/// <summary>
		/// Id_Variacao is Int16 here, while LGT_Item_Documento_Estoque declares it as Int32.
		/// </summary>
		public virtual Int16 Id_Variacao { get; set; }
		public virtual string Codigo_Sinonimo { get; set; }
		public virtual decimal Quantidade_Secundaria { get; set; }
		public virtual string Sigla_Unidade_Logistica_Secundaria { get; set; }
		public virtual decimal Quantidade_Primaria { get; set; }
		public virtual string Sigla_Unidade_Logistica_Primaria { get; set; }
		public virtual Int32? Id_Endereco_Estoque { get; set; }
		public virtual Int32? Id_Endereco_Estoque_Destino { get; set; }
		public virtual decimal Valor_Unitario { get; set; }
		public virtual decimal Valor_Total { get; set; }
		public virtual string Numero_Serie { get; set; }
		public virtual string Numero_Lote_Validade { get; set; }
 
        /// <summary>
        /// Sobrescrita propriedade Equals da classe object.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Sobrescrita propriedade GetHashCode da classe object.
        /// </summary>
        public override int GetHashCode()
        {
            // Chave_Documento_Estoque must be non-null or this throws NullReferenceException; its
            // string hash is combined with the sequence by XOR.
            return this.Chave_Documento_Estoque.GetHashCode()^ this.Sequencia_Item.GetHashCode();
        }

	}
}
