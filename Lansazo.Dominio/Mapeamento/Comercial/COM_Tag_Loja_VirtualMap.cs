/*
 * Maps virtual-store tags onto tag_loja_virtual; each tag needs a store and a store code, while
 * its name has no length or not-null rule.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Tag_Loja_VirtualMap : ClassMap<COM_Tag_Loja_Virtual>
    {
        public COM_Tag_Loja_VirtualMap() 
        {
            Table("tag_loja_virtual");

            Id(x => x.Id_Tag_Loja_Virtual, "id_tag_loja_virtual").GeneratedBy.Native();
            References(x => x.Loja_Virtual, "id_loja_virtual").Not.Nullable();
            Map(x => x.Nome, "nome");
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual").Not.Nullable();
        }
    }
}
