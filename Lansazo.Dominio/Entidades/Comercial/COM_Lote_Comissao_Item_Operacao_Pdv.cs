/*
 * Commission detail for one point-of-sale operation item, keyed by batch, item and credited
 * person, with the percentage and gross commission amount.
 */
using System;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Lote_Comissao_Item_Operacao_Pdv : IEntidade
    {
        public virtual COM_Lote_Comissao Lote_Comissao { get; set; }
        public virtual PDV_Item_Operacao_Pdv Item_Operacao_Pdv { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual decimal Percentual { get; set; }
        public virtual decimal Valor_Bruto_Comissao { get; set; }

        /// <summary>
        /// Equality stays with the base implementation.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Lote_Comissao, Item_Operacao_Pdv and Entidade must all be set, or hashing
            // dereferences null.
            return Lote_Comissao.Id_Lote_Comissao.GetHashCode() ^ Item_Operacao_Pdv.Id_Item_Operacao_Pdv.GetHashCode() ^ Entidade.Id_Entidade.GetHashCode();
        }
    }
}
