/*
 * Records a fiscal document referenced by an operation, with fields for electronic access keys and
 * for issuer, model, series and number data. Every field except the id and Operacao is nullable or
 * a string, so a row can carry only part of this data.
 */
using System;

namespace ERP.API.Dominio.Entidades.Operacao
{
	/// <summary>
	/// Objeto que representa a tabela [OPR_OPERACAO_NF_REFERENCIADA]
	/// </summary>
	public class OPR_Operacao_Nf_Referenciada : IEntidade
	{
		public OPR_Operacao_Nf_Referenciada()
		{
		}

		public virtual Int32 Id_Operacao_Nf_Referenciada { get; set; }

		public virtual OPR_Operacao Operacao { get; set; }

		public virtual Byte? Tipo_Referenciada { get; set; }

		public virtual String Nfe_Chave_Acesso { get; set; }

		public virtual String Cte_Chave_Acesso { get; set; }

		public virtual Int32? Codigo_Uf_Emitente { get; set; }

		public virtual DateTime? Data_Emissao { get; set; }

		public virtual String Cpf_Cnpj_Emitente { get; set; }

		public virtual String Ie_Emitente { get; set; }

		public virtual String Modelo_Documento { get; set; }

		public virtual Int32? Serie { get; set; }

		public virtual Int32? Numero_Nf { get; set; }

		public virtual Int32? Numero_Ecf { get; set; }

		public virtual Int32? Numero_Coo { get; set; }

    }
}
