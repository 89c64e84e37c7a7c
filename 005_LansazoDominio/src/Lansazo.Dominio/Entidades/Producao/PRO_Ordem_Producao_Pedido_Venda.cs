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
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.Ordem_Producao.Id_Ordem_Producao.GetHashCode() ^
                this.Pedido_Venda.Id_Pedido_Venda.GetHashCode();
        }
    }
}
