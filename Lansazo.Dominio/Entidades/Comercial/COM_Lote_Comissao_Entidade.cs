/*
 * Per-person total within a commission batch: gross amounts for base and finishers, the net
 * amount, goal and finisher percentages and a payable document reference.
 */
using System;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Lote_Comissao_Entidade : IEntidade
    {
        public virtual COM_Lote_Comissao Lote_Comissao { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual decimal Valor_Bruto_Comissao { get; set; }
        public virtual decimal Valor_Bruto_Comissao_Finalizadores { get; set; }
        public virtual Decimal Valor_Liquido_Comissao { get; set; }
        public virtual FIN_Documento_Pagar Documento_Pagar { get; set; }
        public virtual decimal Percentual_Meta { get; set; }
        public virtual decimal Percentual_Finalizador { get; set; }

        /// <summary>
        /// Equality stays with the base implementation, while the hash uses batch and entity ids.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Both references must be set. Int32 hashes are the value itself, so batch 7 with
            // entity 7 XORs to 0, as does any pair of equal ids.
            return Lote_Comissao.Id_Lote_Comissao.GetHashCode() ^ Entidade.Id_Entidade.GetHashCode();
        }
    }
}
