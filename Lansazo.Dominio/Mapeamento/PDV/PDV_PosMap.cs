/*
 * Maps POS terminals onto the pos table with a native key. Descricao is required and limited to
 * 500 characters, serial is required and limited to 100, and the three remaining fields are
 * optional.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;


namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_PosMap : ClassMap<PDV_Pos>
    {
        public PDV_PosMap()
        {
            Table("pos");

            Id(x => x.Id_Pos).Column("id_pos").GeneratedBy.Native();
            
            Map(x => x.Descricao).Column("descricao").Length(500).Not.Nullable();
            Map(x => x.Serial).Column("serial").Length(100).Not.Nullable();
            // Nullable() marks these three columns as accepting null, the opposite of the two
            // columns above.
            Map(x => x.Pos_Padrao).Column("pos_padrao").Nullable();
            Map (x => x.Integrado).Column("integrado").Nullable();
            Map (x => x.Adquirente).Column("adquirente").Nullable();

        }
    }

}
