/*
 * Maps FIS_Cfop to table cfop with a required name of up to 40 characters and a required
 * description of up to 512.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_CfopMap : ClassMap<FIS_Cfop>
    {
        public FIS_CfopMap()
        {
            Table("cfop");

            // Assigned means the code must set Id_Cfop before saving, because no key is generated.
            Id(x => x.Id_Cfop).Column("id_cfop").GeneratedBy.Assigned();

            Map(x => x.Nome).Column("nome").Length(40).Not.Nullable();
            Map(x => x.Descricao).Column("descricao").Length(512).Not.Nullable();
        }
    }
}
