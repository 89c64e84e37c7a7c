/*
 * Maps each link between a promotion and a virtual store onto the promocao_loja_virtual table,
 * with both foreign keys and the store's code required.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_Loja_VirtualMap : ClassMap<COM_Promocao_Loja_Virtual>
    {
        public COM_Promocao_Loja_VirtualMap()
        {
            Table("promocao_loja_virtual");

            // The database assigns the key on insert, so it stays unset until the entity is saved.
            Id(x => x.Id_Promocao_Loja_Virtual, "id_promocao_loja_virtual").GeneratedBy.Native();
            References(x => x.Promocao, "id_promocao").Not.Nullable();
            References(x => x.Loja_Virtual, "id_loja_virtual").Not.Nullable();
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual").Not.Nullable();
        }
    }
}
