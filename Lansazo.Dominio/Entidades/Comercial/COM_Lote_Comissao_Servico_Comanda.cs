/*
 * Commission detail for one service on a comanda, keyed by batch, service and credited person. It
 * stores base and finisher percentages, the gross amount for each and the service expense.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Lote_Comissao_Servico_Comanda : IEntidade
    {
        public virtual COM_Lote_Comissao Lote_Comissao { get; set; }
        public virtual COM_Comanda_Servicos Comanda_Servico { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual decimal Percentual { get; set; }
        public virtual decimal Percentual_Finalizadores { get; set; }
        public virtual decimal Valor_Bruto_Comissao { get; set; }
        public virtual decimal Valor_Bruto_Comissao_Finalizadores { get; set; }
        public virtual Decimal Valor_Despesa_Servico { get; set; }

        /// <summary>
        /// Equality stays with the base implementation.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Lote_Comissao, Comanda_Servico and Entidade must all be set before the key ids are
            // XORed.
            return Lote_Comissao.Id_Lote_Comissao.GetHashCode() ^ Comanda_Servico.Id_Comanda_Servico.GetHashCode() ^ Entidade.Id_Entidade.GetHashCode();
        }
    }
}
