/*
 * Persistent record of a fiscal numbering invalidation: date, year, first and last numbers of the
 * range, justification, plus series, document model and issuer CNPJ as text, and the environment
 * as a short code.
 */
#region

using System;
using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Inutilizacao_Numeracao : IEntidade
	{
		#region Propriedades

		public virtual int Id_Inutilizacao_Numeracao { get; set; }
		public virtual DateTime Data_Inutilizacao { get; set; }
		public virtual short Ano { get; set; }
		public virtual int Numero_Inicial { get; set; }
		public virtual int Numero_Final { get; set; }
		public virtual string Justificativa { get; set; }
		public virtual string Serie { get; set; }
		public virtual string Modelo_Documento { get; set; }
		public virtual short Ambiente { get; set; }
		public virtual string Cnpj_Emitente { get; set; }

		#endregion //Propriedades
	}
}
