/*
 * Maps the link between production orders and sales orders onto ordem_producao_pedido_venda, whose
 * primary key is the pair of foreign keys.
 */
using Lansazo.Dominio.Entidades.Producao;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Producao
{
    public class PRO_Ordem_Producao_Pedido_VendaMap : ClassMap<PRO_Ordem_Producao_Pedido_Venda>
    {

        public PRO_Ordem_Producao_Pedido_VendaMap()
        {
            Table("ordem_producao_pedido_venda");

            // NHibernate requires an entity with a composite id to override Equals and
            // GetHashCode, so that two instances with the same pair of keys compare as equal.
            CompositeId()
              .KeyReference(x => x.Ordem_Producao, "id_ordem_producao")
              .KeyReference(x => x.Pedido_Venda, "id_pedido_venda");

        }
    }
}
