/*
 * Maps promocao_pacote_detalhe_item rows, each linking a Promocao_Pacote_Detalhe to one Produto
 * under its own generated id.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_Pacote_Detalhe_ItemMap : ClassMap<COM_Promocao_Pacote_Detalhe_Item>
    {
        public COM_Promocao_Pacote_Detalhe_ItemMap()
        {
            base.Table("promocao_pacote_detalhe_item");
            base.Id(x => x.Id_Promocao_Pacote_Detalhe_Item, "id_promocao_pacote_detalhe_item").GeneratedBy.Native();
            base.References(x => x.Promocao_Pacote_Detalhe, "id_promocao_pacote_detalhe");
            // Neither reference is marked Not.Nullable in this mapping.
            base.References(x => x.Produto, "id_produto");
        }
    }
}
