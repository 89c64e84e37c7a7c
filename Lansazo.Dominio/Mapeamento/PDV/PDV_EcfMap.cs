/*
 * Maps ECF registrations onto the ecf table with a native key. Model, numero_serie, numero_caixa,
 * the encrypted serial and situacao are required, while tipo_ecf, the SEFAZ accreditation number
 * and guid may be null.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;


namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_EcfMap : ClassMap<PDV_Ecf>
    {
        public PDV_EcfMap()
        {
            Table("ecf");

            Id(x => x.Id_Ecf).Column("id_ecf").GeneratedBy.Native();

            Map(x => x.Modelo).Column("modelo").Length(20).Not.Nullable();
            Map(x => x.Numero_Serie).Column("numero_serie").Length(20).Not.Nullable();
            Map(x => x.Numero_Caixa).Column("numero_caixa").Not.Nullable();
            Map(x => x.Numero_Serie_Criptografado).Column("numero_serie_criptografado").Length(32).Not.Nullable();
            Map(x => x.Situacao).Column("situacao").Not.Nullable();
            Map(x => x.Tipo_Ecf).Column("tipo_ecf");
            Map(x => x.Numero_Credenciamento_Sefaz).Column("numero_credenciamento_sefaz").Length(20);
            // The guid is text of up to 100 characters, and PDV_Serie_NfceMap keeps a copy of it
            // in guid_ecf next to its id_ecf reference.
            Map(x => x.Guid).Column("guid").Length(100);
        }
    }
}
