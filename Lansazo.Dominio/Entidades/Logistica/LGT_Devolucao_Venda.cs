/*
 * Represents a sales return. It holds header data (branch, client, users and timestamps for
 * creation, change and cancellation, status, locator code, entry note, stock references) and two
 * child lists: the returned items and the return postings. ValorTotalDevolucao is worked out from
 * the item list on every read, and no value is cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Devolucao_Venda : IEntidade
    {
        #region Construtores

        public LGT_Devolucao_Venda()
        {
            // Both lists start empty so a new return can be read without null checks. Because
            // ValorTotalDevolucao enumerates ItensDevolucao, setting that list to null through its
            // setter makes the getter throw.
            this.ItensDevolucao = new List<LGT_Item_Devolucao_Venda>();
            this.LancamentosDevolucao = new List<LGT_Lancamento_Devolucao_Venda>();
        }

        #endregion
        #region Propriedades

        public virtual IList<LGT_Item_Devolucao_Venda> ItensDevolucao { get; set; }

        public virtual IList<LGT_Lancamento_Devolucao_Venda> LancamentosDevolucao { get; set; }
        
        public virtual Int32 Id_Devolucao_Venda { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public virtual SIS_Usuario Usuario_Cadastro { get; set; }

        public virtual DateTime Data_Hora_Cadastro { get; set; }

        public virtual SIS_Usuario Usuario_Alteracao { get; set; }

        public virtual DateTime? Data_Hora_Alteracao { get; set; }

        public virtual Int16 Situacao { get; set; }

        public virtual String Codigo_Localizador { get; set; }

        public virtual PES_Entidade Entidade_Cliente { get; set; }

        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }

        public virtual DateTime? Data_Hora_Cancelamento { get; set; }

        public virtual String Motivo_Cancelamento { get; set; }

        public virtual Int32? Id_Documento_Estoque_Entrada { get; set; }

        public virtual FIS_Nota_Fiscal Nota_Fiscal_Entrada { get; set; }

        public virtual Lansazo.Dominio.Entidades.PDV.PDV_Operacao_Pdv Operacao_Pdv_Referenciada { get; set; }

        public virtual SIS_Usuario Usuario_Vendedor { get; set; }

        public virtual Int16? Id_Local_Estoque { get; set; }

        public virtual Decimal ValorTotalDevolucao
        {
            get
            {
                // Sums the stored Valor_Total of each item; for example, items of 10.50 and 4.25
                // give 14.75, and an empty list gives 0.
                return this.ItensDevolucao.Sum(x => x.Valor_Total);
            }
        }

        public virtual Decimal SaldoDevolucao
        {
            get
            {
                var saldo = 0.0m;

                var saldoFinal = 0.0m - saldo;
                return saldoFinal;
            }
        }

        #endregion
    }
}
