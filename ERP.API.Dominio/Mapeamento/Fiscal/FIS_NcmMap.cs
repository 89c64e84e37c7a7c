/*
 * Maps FIS_Ncm to table ncm, with a name and an inactive flag.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_NcmMap : ClassMap<FIS_Ncm>
    {
        public FIS_NcmMap()
        {
            Table("ncm");

            // Assigned means the application must set Id_Ncm before saving, because NHibernate
            // does not generate it.
            Id(x => x.Id_Ncm, "id_ncm").GeneratedBy.Assigned();
            Map(x => x.Nome).Column("nome").Length(1024).Not.Nullable();
            Map(x => x.Inativo).Column("inativo");

        }
    }
}
