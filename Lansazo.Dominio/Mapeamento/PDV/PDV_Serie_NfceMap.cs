/*
 * Maps NFC-e series onto serie_nfce, tying each series code of up to 3 characters and its
 * sequencia counter to a required ECF.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Serie_NfceMap : ClassMap<PDV_Serie_Nfce>
    {
        public PDV_Serie_NfceMap()
        {
            Table("serie_nfce");

            Id(x => x.Id_Serie_Nfce).Column("id_serie_nfce").GeneratedBy.Native();

            // The Ecf reference through id_ecf and the copied guid_ecf are both not-null, so both
            // must be filled before a series is saved.
            References(x => x.Ecf).Column("id_ecf").Not.Nullable();
            Map(x => x.Guid_Ecf).Column("guid_ecf").Length(100).Not.Nullable();
            Map(x => x.Serie).Column("serie").Length(3).Not.Nullable();
            Map(x => x.Sequencia).Column("sequencia").Not.Nullable();
        }
    }
}
