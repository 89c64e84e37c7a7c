/*
 * Maps the LGT_Atributo_Item_Loja_Virtual entity onto the atributo_item_loja_virtual table for
 * NHibernate, tying each item row to one parent attribute row.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Mapemento da classe LGT_Atributo_Item_Loja_Virtual.
    /// </summary>
    public class LGT_Atributo_Item_Loja_VirtualMap : ClassMap<LGT_Atributo_Item_Loja_Virtual>
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LGT_Atributo_Item_Loja_VirtualMap()
        {
            Table("atributo_item_loja_virtual");

            // Native generation lets the database dialect choose identity or sequence, so the key
            // is known only after the insert.
            Id(x => x.Id_Atributo_Item_Loja_Virtual, "id_atributo_item_loja_virtual").GeneratedBy.Native();
            // This is a many-to-one join on id_atributo_loja_virtual, and NHibernate refuses to
            // save an item whose Atributo_Loja_Virtual is null.
            References(x => x.Atributo_Loja_Virtual, "id_atributo_loja_virtual").Not.Nullable();
            Map(x => x.Id_Origem, "id_origem").Not.Nullable();
            Map(x => x.Nome, "nome");
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual").Not.Nullable();
            Map(x => x.Situacao_Loja_Virtual, "situacao_loja_virtual").Not.Nullable();
        }
    }
}
