/*
 * Maps units of measure to table unidade_medida with a database-generated id; abbreviation up to
 * 20 characters, name up to 40, decimal places and the primary-unit flag are all required columns.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Unidade_MedidaMap : ClassMap<LGT_Unidade_Medida>
    {
        public LGT_Unidade_MedidaMap()
        {
            Table("unidade_medida");
            Id(x => x.Id_Unidade_Medida, "id_unidade_medida").GeneratedBy.Native();
            Map(x => x.Sigla, "sigla").Length(20).Not.Nullable();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Casas_Decimais, "casas_decimais").Not.Nullable();
            Map(x => x.Unidade_Primaria, "unidade_primaria").Not.Nullable();
        }
    }
}
