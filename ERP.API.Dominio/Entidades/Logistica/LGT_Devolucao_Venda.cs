/*
 * Models a sales return with its item and entry collections, and audit data for creation, change
 * and cancellation. It also links to branch, customer, entry invoice, referenced PDV operation and
 * seller. The constructor prepares both collections so the computed total can be read on a new
 * instance. ValorTotalDevolucao is derived from the item list on each read rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.Dominio.Entidades.Logistica
{
    /// <summary>
    /// Objeto que representa a tabela [LGT_DEVOLUCAO_VENDA]
    /// </summary>
    public class LGT_Devolucao_Venda : IEntidade
    {
        /// <summary>
        /// Starting both lists empty lets ValorTotalDevolucao return 0 for a fresh return instead
        /// of failing on a null collection. If a caller later assigns null to ItensDevolucao, the
        /// sum throws.
        /// </summary>
        public LGT_Devolucao_Venda()
        {
            this.ItensDevolucao = new List<LGT_Item_Devolucao_Venda>();
            this.LancamentosDevolucao = new List<LGT_Lancamento_Devolucao_Venda>();
        }

        public virtual IList<LGT_Item_Devolucao_Venda> ItensDevolucao { get; set; }

        public virtual IList<LGT_Lancamento_Devolucao_Venda> LancamentosDevolucao { get; set; }

        public virtual Int32 Id_Devolucao_Venda { get; set; }

        public virtual FIL_Filial Filial { get; set; }

        public virtual SIS_Usuario Usuario_Cadastro { get; set; }

        public virtual DateTime Data_Hora_Cadastro { get; set; }

        public virtual SIS_Usuario Usuario_Alteracao { get; set; }

        public virtual DateTime? Data_Hora_Alteracao { get; set; }

        public virtual Int16 Situacao { get; set; }

        public virtual String Codigo_Localizador { get; set; }

        public virtual Dominio.Entidades.Pessoas.PES_Pessoa Entidade_Cliente { get; set; }

        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }

        public virtual DateTime? Data_Hora_Cancelamento { get; set; }

        public virtual string Motivo_Cancelamento { get; set; }

        /// <summary>
        /// The entry stock document is kept as a bare nullable id, unlike Nota_Fiscal_Entrada,
        /// which is held as an object reference.
        /// </summary>
        public virtual Int32? Id_Documento_Estoque_Entrada { get; set; }

        public virtual Dominio.Entidades.Fiscal.FIS_Nota_Fiscal Nota_Fiscal_Entrada { get; set; }

        public virtual Dominio.Entidades.PDV.PDV_Operacao_Pdv Operacao_Pdv_Referenciada { get; set; }

        public virtual SIS_Usuario Usuario_Vendedor { get; set; }
        public virtual Int16? Id_Local_Estoque { get; set; }

        public virtual decimal ValorTotalDevolucao
        {
            get
            {
                // Sums Valor_Total over all items each time it is read, with nothing cached. Items
                // of 10.50 and 4.25 give 14.75, and an empty list gives 0.
                return ItensDevolucao.Sum(x => x.Valor_Total);
            }
        }

        public virtual decimal SaldoDevolucao
        {
            get
            {
                var totalMercadoria = 0m;
                return 0 - totalMercadoria;
            }
        }

    }
}
