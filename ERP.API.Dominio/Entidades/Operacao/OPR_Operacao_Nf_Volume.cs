/*
 * Describes one volume entry of an operation's invoice: a count, species, brand, number, and
 * optional gross and net weights.
 */
using System;

namespace ERP.API.Dominio.Entidades.Operacao
{
	/// <summary>
	/// Objeto que representa a tabela [OPR_OPERACAO_NF_VOLUME]
	/// </summary>
	public class OPR_Operacao_Nf_Volume : IEntidade
	{
		public OPR_Operacao_Nf_Volume()
		{
		}

		public virtual Int32 Id_Operacao_Nf_Volume { get; set; }

		public virtual OPR_Operacao Operacao { get; set; }

		public virtual Int16? Quantidade { get; set; }

		public virtual String Especie { get; set; }

		public virtual String Marca { get; set; }

		public virtual String Numero { get; set; }

		public virtual Decimal? Peso_Bruto { get; set; }

		public virtual Decimal? Peso_Liquido { get; set; }

    }
}
