/*
 * Commission detail linking a batch to a receivable document, a service comanda and the credited
 * person. It stores base and finisher percentages, the gross amounts for each and the service
 * expense.
 */
using System;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Lote_Comissao_Documento_Receber : IEntidade
    {
        public virtual COM_Lote_Comissao Lote_Comissao { get; set; }
        public virtual FIN_Documento_Receber Documento_Receber { get; set; }
        public virtual COM_Comanda_Servicos Comanda_Servico { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual decimal Percentual { get; set; }
        public virtual decimal Percentual_Finalizadores { get; set; }
        public virtual decimal Valor_Bruto_Comissao { get; set; }
        public virtual decimal Valor_Bruto_Comissao_Finalizadores { get; set; }
        public virtual Decimal Valor_Despesa_Servico { get; set; }

        /// <summary>
        /// Equality stays with the base implementation; only the hash is built from key ids.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XORs four key ids, so Lote_Comissao, Documento_Receber, Entidade and Comanda_Servico
            // must all be set before hashing; being XOR, swapping equal ids between fields gives
            // the same hash.
            return Lote_Comissao.Id_Lote_Comissao.GetHashCode() ^ Documento_Receber.Id_Documento_Receber.GetHashCode() ^ Entidade.Id_Entidade.GetHashCode() ^ Comanda_Servico.Id_Comanda_Servico.GetHashCode();
        }
    }
}
