/*
 * Plain record with no behaviour: an integer identifier, text fields describing an Ecf by serial
 * number, type, brand and model, a Mf_Adicional text, two nullable dates and a Hash_Md5 string.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Documento_Atualizacao_Estoque : IEntidade
	{
		public virtual Int32 Id_Documento_Atualizacao_Estoque { get; set; }
		public virtual string Numero_Serie_Ecf { get; set; }
		public virtual DateTime? Data_Atualizacao_Estoque { get; set; }
		public virtual string Tipo_Ecf { get; set; }
		public virtual string Marca_Ecf { get; set; }
		public virtual string Modelo_Ecf { get; set; }
		public virtual string Mf_Adicional { get; set; }
		public virtual DateTime? Data_Registro { get; set; }
		public virtual string Hash_Md5 { get; set; }
	}
}
