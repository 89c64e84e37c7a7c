using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    /// <summary>
    ///     Mapeamento da tabela de Pedido_Venda_Nota_Fiscal
    /// </summary>
    public class COM_Pedido_Venda_Nota_FiscalMap : ClassMap<COM_Pedido_Venda_Nota_Fiscal>
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public COM_Pedido_Venda_Nota_FiscalMap()
        {
            Table("pedido_venda_nota_fiscal");
            // The key is the pair of references, so a nota fiscal links to a given order at most
            // once. NHibernate requires the entity to override Equals and GetHashCode for this
            // key.
            CompositeId().KeyReference(x => x.Nota_Fiscal, "id_nota_fiscal").KeyReference(x => x.Pedido_Venda, "id_pedido_venda");
        }
    }
}
