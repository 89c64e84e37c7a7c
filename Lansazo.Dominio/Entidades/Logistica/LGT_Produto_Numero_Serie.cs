/*
 * Records one serial number of a product variation with its stock address, the entry and exit
 * FIS_Nota_Fiscal references, an Inativo flag, a registration time and an Id_NFe integer.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using Lansazo.Dominio.Entidades.Fiscal;
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Produto_Numero_Serie : IEntidade
	{
		public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
		public virtual string Numero_Serie { get; set; }
		public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
		public virtual FIS_Nota_Fiscal Nota_Fiscal_Entrada { get; set; }
		public virtual FIS_Nota_Fiscal Nota_Fiscal_Saida { get; set; }
		public virtual Boolean Inativo { get; set; }
		public virtual DateTime Data_Hora_Cadastro { get; set; }
		public virtual Int32 Id_NFe { get; set; }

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
            // Walks through Produto_Variacao.Produto, so both references and Numero_Serie must be
            // non-null; product id, variation id and the serial string are combined with XOR.
            return this.Produto_Variacao.Produto.Id_Produto.GetHashCode() ^ this.Produto_Variacao.Id_Variacao.GetHashCode() ^ this.Numero_Serie.GetHashCode();
        }
	}
}
