/*
 * Flat record of a stock document keyed by a string Chave_Documento_Estoque, with plain numeric
 * ids for filial, user and locations instead of entity references.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Documento_Estoque_Edicao : IEntidade
	{
		public virtual string Chave_Documento_Estoque { get; set; }
		public virtual Int16 Tipo_Documento { get; set; }
		public virtual Int16 Id_Cme { get; set; }
		public virtual Int16 Id_Filial { get; set; }
		/// <summary>
		/// Both source and destination locations are nullable, so either may be absent.
		/// </summary>
		public virtual Int16? Id_Local_Estoque { get; set; }
		public virtual Int16? Id_Local_Estoque_Destino { get; set; }
		public virtual Int16 Id_Usuario_Geracao { get; set; }
		public virtual DateTime Data_Hora_Geracao { get; set; }
		public virtual string Historico { get; set; }
		public virtual string Observacao { get; set; }
	}
}
