/*
 * Holds a consignment sale with its client, stock location, price table, situation, audit stamps
 * and edit-lock fields, plus the COM_Consignacao_Venda_Item list read by the derived totals.
 * ValorTotal and ValorTotalBrutoConsignacao sum the items on each read. The name and id helpers
 * fall back to empty text or -1 when the client or stock location is missing.
 * AdicionarItemConsignacao sets each item's back-reference, which both lookup methods later read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Logistica;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Consignacao_Venda : IEntidade
    {
        public COM_Consignacao_Venda()
        {
            // An empty list from the start makes both totals return 0 and lets the add and remove
            // methods run on a new instance without null checks.
            ItensConsignacao = new List<COM_Consignacao_Venda_Item>();
        }

        public virtual IList<COM_Consignacao_Venda_Item> ItensConsignacao { get; set; }

        public virtual Int32 Id_Consignacao_Venda { get; set; }
        public virtual PES_Entidade Entidade_Cliente { get; set; }
        public virtual LGT_Local_Estoque Local_Estoque { get; set; }
        public virtual Enumerados.SituacaoConsignacaoVenda Situacao { get; set; }
        public virtual String Codigo_Consignacao { get; set; }
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        public virtual DateTime? Data_Hora_Cadastro { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }
        public virtual DateTime? Data_Previsao_Devolucao { get; set; }
        public virtual DateTime? Data_Hora_Finalizacao { get; set; }
        public virtual SIS_Usuario Usuario_Vendedor { get; set; }
        public virtual Int32? Id_Documento_Estoque { get; set; }
        public virtual String Observacao { get; set; }
        public virtual Int32 Id_Pedido_Venda { get; set; }
        public virtual Boolean Cliente_Consumidor_Final { get; set; }
        public virtual COM_Representante Representante { get; set; }
        public virtual DateTime? Data_Retirada { get; set; }
        public virtual Boolean Bloqueio_Edicao { get; set; }
        public virtual SIS_Usuario Usuario_Bloqueio_Edicao { get; set; }
        public virtual String Nome_Computador_Bloqueio_Edicao { get; set; }
        public virtual Int32 Id_Pedido_Venda_Englobado { get; set; }
        public virtual String Observacao_Interna { get; set; }

        //Atributos que calculam 1 informação a partir de outras
        public virtual Decimal ValorTotal
        {
            get
            {
                // Recomputed on every read from each item's stored Valor_Total_Liquido: items of
                // 30.00 and 12.50 give 42.50, and an empty list gives 0.
                return ItensConsignacao.Sum(x => x.Valor_Total_Liquido);
            }
        }

        public virtual Decimal ValorTotalBrutoConsignacao
        {
            get
            {
                // The same summing as ValorTotal, but over each item's Valor_Total_Bruto.
                return ItensConsignacao.Sum(x => x.Valor_Total_Bruto);
            }
        }

        public virtual String NomeEntidade
        {
            get
            {
                string ret = string.Empty;
                // Returns empty text rather than null when no client is set, so the result can be
                // shown or joined directly.
                if (Entidade_Cliente != null)
                    ret = Entidade_Cliente.Nome;
                return ret;
            }
        }

        public virtual String NomeIdEntidade
        {
            get
            {
                string ret = string.Empty;
                // Joins id and name with " - ": a client with Id_Entidade 42 gives "42 - "
                // followed by its name.
                if (Entidade_Cliente != null)
                    ret = string.Format("{0} - {1}", Entidade_Cliente.Id_Entidade, Entidade_Cliente.Nome);
                return ret;
            }
        }

        public virtual Int32 IdEntidade
        {
            get
            {
                // -1 stands for "no client", so callers must test for -1 rather than 0.
                Int32 ret = -1;
                if (Entidade_Cliente != null)
                    ret = Entidade_Cliente.Id_Entidade;
                return ret;
            }
        }

        public virtual Int16 IdFilial
        {
            get
            {
                // The branch is read from the stock location, not from a field of the consignment,
                // and is -1 when Local_Estoque is null.
                Int16 ret = -1;
                if (Local_Estoque != null)
                    ret = Local_Estoque.Id_Filial;
                return ret;
            }
        }

        public virtual String SituacaoDescricao
        {
            get
            {
                // Each of the seven listed situations is passed to EnumHelper along with the enum
                // type; any other value falls to default and yields empty text.
                switch (Situacao)
                {
                    case Enumerados.SituacaoConsignacaoVenda.Cancelada: return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.SituacaoConsignacaoVenda.Cancelada, typeof(Enumerados.SituacaoConsignacaoVenda));
                    case Enumerados.SituacaoConsignacaoVenda.EnviadaCliente: return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.SituacaoConsignacaoVenda.EnviadaCliente, typeof(Enumerados.SituacaoConsignacaoVenda));
                    case Enumerados.SituacaoConsignacaoVenda.RetornoCliente: return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.SituacaoConsignacaoVenda.RetornoCliente, typeof(Enumerados.SituacaoConsignacaoVenda));
                    case Enumerados.SituacaoConsignacaoVenda.Finalizada: return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.SituacaoConsignacaoVenda.Finalizada, typeof(Enumerados.SituacaoConsignacaoVenda));
                    case Enumerados.SituacaoConsignacaoVenda.Liberada: return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.SituacaoConsignacaoVenda.Liberada, typeof(Enumerados.SituacaoConsignacaoVenda));
                    case Enumerados.SituacaoConsignacaoVenda.AguardandoFinalizacao: return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.SituacaoConsignacaoVenda.AguardandoFinalizacao, typeof(Enumerados.SituacaoConsignacaoVenda));
                    case Enumerados.SituacaoConsignacaoVenda.Pedido: return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.SituacaoConsignacaoVenda.Pedido, typeof(Enumerados.SituacaoConsignacaoVenda));
                    default: return string.Empty;
                }
            }
        }

        public virtual Boolean Selecao { get; set; }

        /// <summary>
        /// Adds an item unless the list already holds one with the same consignment id and
        /// Sequencia_Item, and ties the added item to this consignment.
        /// </summary>
        public virtual void AdicionarItemConsignacao(COM_Consignacao_Venda_Item item)
        {
          // An item with no consignment yet is compared as if it belonged to this one: on a new
          // consignment with Id 0, an unassigned item with Sequencia_Item 3 is ignored when an
          // item with sequence 3 is already listed. Each listed item is read through its
          // Consignacao_Venda, so a listed item with that reference null makes the lookup throw.
          var iLoc = ItensConsignacao.Where(x => x.Consignacao_Venda.Id_Consignacao_Venda == (item.Consignacao_Venda ?? this).Id_Consignacao_Venda 
                                                  && x.Sequencia_Item == item.Sequencia_Item
                                                ).FirstOrDefault();

          if (iLoc != null)
            return;

          // The back-reference is set only after the duplicate check, so a rejected item keeps
          // whatever consignment it had.
          item.Consignacao_Venda = this;
          ItensConsignacao.Add(item);
        }
        
        public virtual void RemoverItemConsignacao(COM_Consignacao_Venda_Item item)
        {
          // The match reads only the consignment id, and item.Consignacao_Venda must be non-null
          // or this throws.
          var iLoc = ItensConsignacao.Where(x => x.Consignacao_Venda.Id_Consignacao_Venda == item.Consignacao_Venda.Id_Consignacao_Venda
                                                ).FirstOrDefault();

          // COM_Consignacao_Venda_Item keeps object equality, so Remove drops only that exact
          // instance and does nothing when it is absent.
          if (iLoc != null)
            ItensConsignacao.Remove(item);
        }
    }
}
