/*
 * Holds a tuple of note id, item sequence, product id and variation id. It is hashed by XOR of
 * Id_Nfe and Sequencia_Item, while Equals stays reference equality.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Item_Nota_Fiscal_Importacao_Xml : IEntidade
    {
        public virtual int Id_Nfe { get; set; }
        public virtual short Sequencia_Item { get; set; }
        public virtual int Id_Produto { get; set; }
        public virtual short Id_Variacao { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // An int's hash is the value itself, so Id_Nfe 10 with Sequencia_Item 3 gives 10 ^ 3 =
            // 9, the same result as Id_Nfe 9 with sequence 0.
            return this.Id_Nfe.GetHashCode() ^ this.Sequencia_Item;
        }
    }
}
