/*
 * Attaches free observation text to an OPR_Operacao through its Operacao reference.
 */
using System;

namespace ERP.API.Dominio.Entidades.Operacao
{
	/// <summary>
	/// Objeto que representa a tabela [OPR_OPERACAO_INFORMACAO_ADICIONAL]
	/// </summary>
	public class OPR_Operacao_Informacao_Adicional : IEntidade
	{
		public OPR_Operacao_Informacao_Adicional()
		{
		}

		public virtual Int32 Id_Operacao_Informacao_Adicional { get; set; }

		public virtual OPR_Operacao Operacao { get; set; }

		public virtual String Texto_Observacao { get; set; }

    }
}
