/*
 * Maps daily totals per finalizer onto totalizador_finalizador_diario. Each row holds a movement
 * date, an optional amount, an optional document type, a hash and an optional link to the
 * Finalizador entity.
 */
using FluentNHibernate.Mapping;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.PDV;
using System;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Totalizador_Finalizador_DiarioMap : ClassMap<PDV_Totalizador_Finalizador_Diario>
    {
        public PDV_Totalizador_Finalizador_DiarioMap()
        {
            Table("totalizador_finalizador_diario");
            Id(x => x.Id_Totalizador_Finalizador_Diario).Column("id_totalizador_finalizador_diario").GeneratedBy.Native();
            Map(x => x.Data_Movimento).Column("data_movimento");
            Map(x => x.Valor_Diario).Column("valor_diario").Precision(12).Scale(2).Nullable();
            // CustomType with the enum type makes Fluent NHibernate store the enum's numeric value
            // instead of its name, which is the default for enums.
            Map(x => x.Tipo_Documento).Column("tipo_documento").CustomType<TipoDocumentoTotalizadorDiario>().Nullable();
            // The column is hashMD5 rather than the snake case used elsewhere, and the mapping
            // must match the table exactly as written.
            Map(x => x.Hash_Md5).Column("hashMD5");
            References(x => x.Finalizador).Column("id_finalizador").Nullable();
        }
    }
}
