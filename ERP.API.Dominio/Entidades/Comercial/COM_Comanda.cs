/*
 * Holds a comanda record: its client, branch, code, the user and time of registration,
 * finalization and cancellation, its situation, linked goods and service invoices, a stored total
 * and notes, plus its item list. Items should enter through AdicionarItemComanda, which sets each
 * item's back-reference to this comanda before adding it, so both sides of the link agree.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Mapeamento.Comercial;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Linq;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Comanda : IEntidade
    {
        public COM_Comanda()
        {
            // Starts with an empty list so AdicionarItemComanda can call Contains and Add on a new
            // instance.
            ItensComada = new List<COM_Comanda_Produto>();
        }

        public virtual IList<COM_Comanda_Produto> ItensComada { get; set; }

        public virtual int Id_Comanda { get; set; }

        public virtual PES_Pessoa Entidade_Cliente { get; set; }

        public virtual FIL_Filial Filial { get; set; }

        public virtual string Codigo { get; set; }

        public virtual DateTime? Data_Hora_Cadastro { get; set; }

        public virtual SIS_Usuario Usuario_Cadastro { get; set; }

        public virtual DateTime? Data_Hora_Finalizacao { get; set; }

        public virtual SIS_Usuario Usuario_Finalizacao { get; set; }

        public virtual DateTime? Data_Hora_Cancelamento { get; set; }

        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }

        public virtual DateTime Data_Comanda { get; set; }

        public virtual SituacaoComanda Situacao { get; set; }

        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }

        public virtual FIS_Nota_Fiscal_Servico Nota_Fiscal_Servico { get; set; }

        public virtual decimal ValorTotal { get; set; }

        public virtual string Observacoes { get; set; }

        public virtual void AdicionarItemComanda(COM_Comanda_Produto item)
        {
            // An item the list already contains is ignored, and its Comanda reference is left as
            // it was.
            if (!ItensComada.Contains(item))
            {
                item.Comanda = this;
                ItensComada.Add(item);
                return;
            }
        }
    }
}
