using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    /// <summary>
    ///     Mapeamento da tabela de Pedido_Venda_Operacao_Pdv
    /// </summary>
    public class COM_Pedido_Venda_Operacao_PdvMap : ClassMap<COM_Pedido_Venda_Operacao_Pdv>
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public COM_Pedido_Venda_Operacao_PdvMap()
        {
            Table("pedido_venda_operacao_pdv");
            // The key is the pair of references, so an operation links to a given order at most
            // once. NHibernate requires the entity to override Equals and GetHashCode for this
            // key.
            CompositeId().KeyReference(x => x.Operacao, "id_operacao").KeyReference(x => x.Pedido_Venda, "id_pedido_venda");
        }
    }
}
