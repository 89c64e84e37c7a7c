/*
 * Maps GER_Configuracao_Multiloja onto configuracao_multiloja with a database-generated key, a
 * many-to-one Filial reference and a Tipo_Banco_Dados column.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Configuracao_MultilojaMap : ClassMap<GER_Configuracao_Multiloja>

    {
        public GER_Configuracao_MultilojaMap()
        {
            this.Table("configuracao_multiloja");
            this.Id(x => x.Id_Configuracao_Multiloja, "id_configuracao_multiloja").GeneratedBy.Native();
            // Without Not.Nullable, Filial may be left null.
            this.References(x => x.Filial, "id_filial");
            this.Map(x => x.Tipo_Banco_Dados, "tipo_banco_dados");

        }
    }
}
