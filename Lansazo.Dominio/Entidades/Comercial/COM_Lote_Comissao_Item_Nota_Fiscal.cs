/*
 * Commission detail for one fiscal note line, keyed by batch, note, item sequence and credited
 * person, with the percentage and gross commission amount.
 */
using System;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Lote_Comissao_Item_Nota_Fiscal : IEntidade
    {
        public virtual COM_Lote_Comissao Lote_Comissao { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual Int16 Sequencia_Item_Nota_Fiscal { get; set; }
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
            // All three references must be set before hashing; the Int16 sequence is hashed
            // through its own GetHashCode before the XOR.
            return Lote_Comissao.Id_Lote_Comissao.GetHashCode() ^ Nota_Fiscal.Id_Nota_Fiscal.GetHashCode() ^ Entidade.Id_Entidade.GetHashCode() ^ Sequencia_Item_Nota_Fiscal.GetHashCode();
        }
    }
}
