/*
 * Maps the daily finalizer total entity to table totalizador_finalizador_diario using
 * FluentNHibernate. The mapping has a database-generated key, the movement date, and an optional
 * amount with precision 12 and scale 2. It also maps an optional document type through a custom
 * enum type and an optional finalizer reference stored in id_finalizador.
 */
using ERP.API.Dominio.Entidades.PDV;
using FluentNHibernate.Mapping;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Mapeamento.PDV
{
    public class PDV_Totalizador_Finalizador_DiarioMap : ClassMap<PDV_Totalizador_Finalizador_Diario>
    {
        public PDV_Totalizador_Finalizador_DiarioMap()
        {
            Table("totalizador_finalizador_diario");
            Id(x => x.Id_Totalizador_Finalizador_Diario).GeneratedBy.Native().Column("id_totalizador_finalizador_diario");
            Map(x => x.Data_Movimento).Column("data_movimento");
            Map(x => x.Valor_Diario).Column("valor_diario").Precision(12).Scale(2).Nullable();
            Map(x => x.Tipo_Documento).Column("tipo_documento").CustomType<TipoDocumento>().Nullable();

            References(x => x.Finalizador).Column("id_finalizador").Nullable();
        }
    }
}
