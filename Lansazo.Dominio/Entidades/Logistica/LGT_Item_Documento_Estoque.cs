/*
 * One line of a stock document, identified by its parent document and Sequencia_Item, holding
 * product and variation, two quantities each with its unit, a stock address and its counterpart,
 * unit and total values, and serial or lot text.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Item_Documento_Estoque : IEntidade
	{
		public virtual LGT_Documento_Estoque Documento_Estoque { get; set; }
		public virtual Int32 Sequencia_Item { get; set; }
		public virtual LGT_Produto Produto { get; set; }
		public virtual Int32 Id_Variacao { get; set; }
		public virtual string Codigo_Sinonimo { get; set; }
		public virtual decimal Quantidade_Secundaria { get; set; }
		public virtual string Sigla_Unidade_Logistica_Secundaria { get; set; }
		public virtual decimal Quantidade_Primaria { get; set; }
		public virtual string Sigla_Unidade_Logistica { get; set; }
		public virtual int? Id_Endereco_Estoque { get; set; }
		public virtual decimal Valor_Unitario { get; set; }
		public virtual decimal Valor_Total { get; set; }
		public virtual string Numero_Serie { get; set; }
		public virtual int? Id_Endereco_Estoque_Contrapartida { get; set; }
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
            // Reads the parent's id, so Documento_Estoque must be set first or this throws. The
            // XOR lets equal values cancel: document 7 with sequence 7 hashes to 0.
            return this.Documento_Estoque.Id_Documento_Estoque.GetHashCode() ^ this.Sequencia_Item.GetHashCode();
        }
	}
}
