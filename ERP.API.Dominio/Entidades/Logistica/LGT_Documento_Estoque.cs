/*
 * Represents a stock document: its movement type, location, generation and reversal audit data,
 * reversal and counterpart documents kept as ids, and its item list. AdicionarItemDocumentoEstoque
 * adds items. It skips an item when one with the same document id and Sequencia_Item is already
 * present, and otherwise sets the new item's back-reference to this document.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.Dominio.Entidades.Logistica
{
	/// <summary>
	/// Objeto que representa a tabela [LGT_DOCUMENTO_ESTOQUE]
	/// </summary>
	public class LGT_Documento_Estoque : IEntidade
	{
		public LGT_Documento_Estoque()
		{
            ItensDocumentoEstoque = new List<LGT_Item_Documento_Estoque>();
		}

		public virtual Int32 Id_Documento_Estoque { get; set; }

		public virtual LGT_Cme Cme { get; set; }

		public virtual Int16? Id_Local_Estoque_Origem { get; set; }

		public virtual LGT_Local_Estoque Local_Estoque { get; set; }

		public virtual SIS_Usuario Usuario_Geracao { get; set; }

		public virtual DateTime Data_Hora_Geracao { get; set; }

		public virtual Boolean Estornado { get; set; }

		public virtual SIS_Usuario Usuario_Estorno { get; set; }

		public virtual DateTime? Data_Hora_Estorno { get; set; }

		public virtual String Historico { get; set; }

        public virtual string Observacao { get; set; }

		public virtual Enumerados.OperacaoDocumentoEstoque Operacao { get; set; }

		/// <summary>
		/// Reversal and counterpart documents are nullable ids, not object references, so reaching
		/// them needs a separate lookup by id.
		/// </summary>
		public virtual Int32? Id_Documento_Estoque_Estorno { get; set; }

		public virtual Int32? Id_Documento_Estoque_Contrapartida { get; set; }

		public virtual String Motivo_Estorno { get; set; }

		public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }

		public virtual Int16? Id_Local_Estoque_Contrapartida { get; set; }

		public virtual IList<LGT_Item_Documento_Estoque> ItensDocumentoEstoque { get; set; }

		public virtual Int16 Situacao { get; set; }

        /// <summary>
        /// The duplicate check reads Documento_Estoque on every item already in the list, so an
        /// item placed there directly without that reference makes this call throw. Example: the
        /// list holds sequence 1 of document 7, and a sequence-1 item with a null document is
        /// passed. The check compares 7 with this document's id 7 and returns without adding. A
        /// sequence-2 item is added.
        /// </summary>
        public virtual void AdicionarItemDocumentoEstoque(LGT_Item_Documento_Estoque item)
        {
            var itemLista = ItensDocumentoEstoque.Where(x => x.Documento_Estoque.Id_Documento_Estoque == (item.Documento_Estoque ?? this).Id_Documento_Estoque && x.Sequencia_Item == item.Sequencia_Item).FirstOrDefault();
            if (itemLista != null)
            {
                return;
            }

            // The back-reference is set before adding, so later duplicate checks, which
            // dereference Documento_Estoque, can read this item.
            item.Documento_Estoque = this;
            ItensDocumentoEstoque.Add(item);
        }
    }
}
