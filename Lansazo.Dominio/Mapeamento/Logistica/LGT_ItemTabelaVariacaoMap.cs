/*
 * Maps variation table items to item_tabela_variacao, each with a required name and a required
 * parent variation table.
 */
using FluentNHibernate.Mapping;
#region Using Entidades
using Lansazo.Dominio.Entidades.Logistica;
#endregion

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Item_Tabela_VariacaoMap : ClassMap<LGT_Item_Tabela_Variacao>
    {
        public LGT_Item_Tabela_VariacaoMap()
        {
            Table("item_tabela_variacao");
            Id(x => x.Id_Item_Tabela_Variacao, "id_item_tabela_variacao").GeneratedBy.Native();
            // Not.Nullable means an item cannot be saved without its Tabela_Variacao set.
            References(x => x.Tabela_Variacao, "id_tabela_variacao").Not.Nullable();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
        }
    }
}
