/*
 * Holds a comanda with its client, branch, code, register, finalization and cancellation stamps
 * and users, situation, fiscal notes, total and notes, plus its list of COM_Comanda_Produto items.
 * Items go in through AdicionarItemComanda, which links each item back to this comanda and skips
 * an instance already in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Comanda : IEntidade
    {
        public COM_Comanda()
        {
            // An empty list from the start lets AdicionarItemComanda call Contains and Add on a
            // new instance without a null check.
            ItensComada = new List<COM_Comanda_Produto>();
        }

        public virtual IList<COM_Comanda_Produto> ItensComada { get; set; }
        
        public virtual Int32 Id_Comanda { get; set; }
        public virtual PES_Entidade Entidade_Cliente { get; set; }
        public virtual PES_Filial Filial { get; set; }        
        public virtual String Codigo { get; set; }
        public virtual DateTime? Data_Hora_Cadastro { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime? Data_Hora_Finalizacao { get; set; }
        public virtual SIS_Usuario Usuario_Finalizacao { get; set; }
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }
        public virtual DateTime Data_Comanda { get; set; }
        public virtual Enumerados.SituacaoComanda Situacao { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual FIS_Nota_Fiscal_Servico Nota_Fiscal_Servico { get; set; }        
        public virtual Decimal ValorTotal { get; set; }
        public virtual String Observacoes { get; set; }

        public virtual void AdicionarItemComanda(COM_Comanda_Produto item)
        {
          // COM_Comanda_Produto keeps object equality, so Contains matches only the same instance:
          // adding it twice is a no-op, while a separate item with equal values is still added.
          if (ItensComada.Contains(item))
            return;                      
          // The back-reference is set before the add, so every item added here points to this
          // comanda.
          item.Comanda = this;
          ItensComada.Add(item);
        }

    }
}
