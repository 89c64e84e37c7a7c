/*
 * Maps NCM codes and their names to the ncm table.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_NcmMap : ClassMap<LGT_Ncm>
    {
        public LGT_NcmMap()
        {
            Table("ncm");
            // Assigned ids are never generated, so callers must set Id_Ncm before saving each row.
            Id(x => x.Id_Ncm, "id_ncm").GeneratedBy.Assigned();
            Map(x => x.Nome, "nome").Length(1024).Not.Nullable();
        }
    }
}
