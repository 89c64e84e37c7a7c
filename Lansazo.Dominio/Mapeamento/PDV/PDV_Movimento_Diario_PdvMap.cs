/*
 * Maps the daily PDV movement onto movimento_diario_pdv, with one row per date, Filial and user.
 * The closing user, closing time, situacao and Scanntech integration flag are plain columns.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;
using System;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Movimento_Diario_PdvMap : ClassMap<PDV_Movimento_Diario_Pdv>
    {
        public PDV_Movimento_Diario_PdvMap()
        {
            Table("movimento_diario_pdv");

            // The three-part key has no generator, so data_movimento, Filial and Id_Usuario must
            // all be set before saving. NHibernate also requires an entity with a composite key to
            // override Equals and GetHashCode.
            CompositeId()
                .KeyProperty(x => x.Data_Movimento, "data_movimento")
                .KeyReference(x => x.Filial, "id_filial")
                .KeyProperty(x => x.Id_Usuario, "id_usuario");

            Map(x => x.Id_Usuario_Fechamento) .Column("id_usuario_fechamento");
            Map(x => x.Data_Hora_Fechamento)  .Column("data_hora_fechamento");
            Map(x => x.Situacao)              .Column("situacao").Not.Nullable();
            Map(x => x.Integrado_Scanntech)   .Column("integrado_scanntech");
        }
    }
}
