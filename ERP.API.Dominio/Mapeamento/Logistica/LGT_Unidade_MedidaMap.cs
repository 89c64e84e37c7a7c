/*
 * Maps LGT_Unidade_Medida to unidade_medida with a generated id and four required columns: a sigla
 * of up to 3 characters, a name of up to 40, Casas_Decimais and Unidade_Primaria.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Unidade_MedidaMap : ClassMap<LGT_Unidade_Medida>
    {
        public LGT_Unidade_MedidaMap()
        {
            Table("unidade_medida");

            Id(x => x.Id_Unidade_Medida).Column("id_unidade_medida")
                .GeneratedBy.Native();

            Map(x => x.Sigla).Column("sigla").Length(3)
                .Not.Nullable();

            Map(x => x.Nome).Column("nome").Length(40)
                .Not.Nullable();

            Map(x => x.Casas_Decimais).Column("casas_decimais")
                .Not.Nullable();

            Map(x => x.Unidade_Primaria).Column("unidade_primaria")
                .Not.Nullable();
        }
    }
}
