/*
 * Image record for a product, optionally narrowed to one variation by a nullable Id_Variacao,
 * holding a path string, a byte array and a main-image flag.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Produto_Imagem : IEntidade
	{
		public virtual Int32 Id_Produto_Imagem { get; set; }
		public virtual LGT_Produto Produto { get; set; }
		public virtual Int16? Id_Variacao { get; set; }
		public virtual string Descricao { get; set; }
		public virtual string Caminho_Imagem{ get; set; }
		public virtual Boolean Imagem_Principal { get; set; }
		public virtual Byte[] Imagem_Produto { get; set; }
		public virtual string Codigo_Importacao { get; set; }

	}
}
