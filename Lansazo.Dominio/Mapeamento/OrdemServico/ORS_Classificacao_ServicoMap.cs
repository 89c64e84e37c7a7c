/*
 * Maps ORS_Classificacao_Servico to table classificacao_servico with a natively generated key; the
 * code and level columns are required, while the name may be null.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;


namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Classificacao_ServicoMap : ClassMap<ORS_Classificacao_Servico>
    {
        public ORS_Classificacao_ServicoMap()
        {
            Table("classificacao_servico");
            Id(x => x.Id_Classificacao_Servico, "id_classificacao_servico").GeneratedBy.Native();

            // Length(50) sets the column size used in the generated schema and for string
            // parameters.
            Map(x => x.Codigo_Classificacao_Servico, "codigo_classificacao_servico").Length(50).Not.Nullable();
            Map(x => x.Nome, "nome").Length(500);
            Map(x => x.Nivel, "nivel").Not.Nullable();
        }
    }
}
