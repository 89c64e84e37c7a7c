/*
 * Links a production order to a sales order without an id of its own. Equality and the hash come
 * from the two referenced ids, so two instances linking the same pair compare equal.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Entidades.Producao
{
    public class PRO_Ordem_Producao_Pedido_Venda : IEntidade
    {
        public virtual PRO_Ordem_Producao Ordem_Producao { get; set; }
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var other = obj as PRO_Ordem_Producao_Pedido_Venda;
            if (other == null) return false;
            // Both references are dereferenced, so a null order on either side throws
            // NullReferenceException.
            return Equals(this.Ordem_Producao.Id_Ordem_Producao, other.Ordem_Producao.Id_Ordem_Producao) &&
                Equals(this.Pedido_Venda.Id_Pedido_Venda, other.Pedido_Venda.Id_Pedido_Venda);
        }

        public override int GetHashCode()
        {
            return this.Ordem_Producao.Id_Ordem_Producao.GetHashCode() ^
                this.Pedido_Venda.Id_Pedido_Venda.GetHashCode();
        }
    }
}
