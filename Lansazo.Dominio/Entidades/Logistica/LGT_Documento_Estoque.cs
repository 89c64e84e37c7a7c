/*
 * Models a stock document that owns a list of item lines and keeps both ends of each link pointing
 * at each other. Items should enter through AdicionarItemDocumentoEstoque, which skips a line
 * already present and otherwise sets the item's back-reference before adding it. ValorTotal and
 * QuantidadeTotal then sum over whatever the list holds.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System.Linq;
	using Lansazo.Dominio.Entidades.Sistema;
	using System;
	using System.Collections.Generic;
	using Lansazo.Framework.Util;

	public class LGT_Documento_Estoque : IEntidade
	{
		public LGT_Documento_Estoque()
		{
			// Starting with an empty list lets callers add items at once without a null check.
			ItensDocumentoEstoque = new List<LGT_Item_Documento_Estoque>();
		}

		public virtual Int32 Id_Documento_Estoque { get; set; }
		public virtual Int16 Id_Cme { get; set; }
		public virtual Int16 Id_Filial { get; set; }
		public virtual Int16 Id_Local_Estoque { get; set; }
		public virtual SIS_Usuario Usuario_Geracao { get; set; }
		public virtual DateTime Data_Hora_Geracao { get; set; }
		public virtual Boolean Estornado { get; set; }
		public virtual SIS_Usuario Usuario_Estorno { get; set; }
		public virtual DateTime? Data_Hora_Estorno { get; set; }
		public virtual string Historico { get; set; }
		public virtual string Observacao { get; set; }
		public virtual Enumerados.TipoDocumentoEstoque Operacao { get; set; }
		public virtual int? Id_Documento_Estoque_Estorno { get; set; }
		public virtual int? Id_Documento_Estoque_Contrapartida { get; set; }
		public virtual string Motivo_Estorno { get; set; }
		public virtual short Situacao_Replicacao_Multiloja { get; set; }
		public virtual short? Id_Local_Estoque_Contrapartida { get; set; }


		public virtual IList<LGT_Item_Documento_Estoque> ItensDocumentoEstoque { get; set; }

		public virtual void AdicionarItemDocumentoEstoque(LGT_Item_Documento_Estoque item)
		{

			// A line counts as a duplicate when both its Sequencia_Item and its document id match;
			// an item with no document yet is compared against this document's id. Example: adding
			// a second item with Sequencia_Item 3 is silently ignored, with no error.
			if (this.ItensDocumentoEstoque.Where(x => x.Documento_Estoque.
					Id_Documento_Estoque == (item.Documento_Estoque ?? this).Id_Documento_Estoque && x.Sequencia_Item == item.Sequencia_Item).FirstOrDefault() != null)
			{
				return;
			}

			// Setting the back-reference before adding keeps the later duplicate checks and the
			// item's GetHashCode working.
			item.Documento_Estoque = this;
			this.ItensDocumentoEstoque.Add(item);
		}
		public virtual decimal ValorTotal
		{
			get
			{
				// An empty list sums to 0.
				return this.ItensDocumentoEstoque.Sum(x => x.Valor_Total);
			}
		}
		public virtual decimal QuantidadeTotal
		{
			get
			{
				// Only the primary quantity is summed; Quantidade_Secundaria is not included.
				return this.ItensDocumentoEstoque.Sum(x => x.Quantidade_Primaria);
			}
		}
	}
}
