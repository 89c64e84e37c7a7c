/*
 * Maps LGT_Tabela_Variacao to tabela_variacao, with a database-generated id and a required name of
 * up to 40 characters.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Tabela_VariacaoMap : ClassMap<LGT_Tabela_Variacao>
    {
        public LGT_Tabela_VariacaoMap()
        {
            Table("tabela_variacao");

            Id(x => x.Id_Tabela_Variacao).Column("id_tabela_variacao")
                .GeneratedBy.Native();

            Map(x => x.Nome).Column("nome").Length(40)
                .Not.Nullable();
        }
    }
}
