/*
 * Maps service classifications to classificacao_servico: a required code of up to 50 characters,
 * an optional name of up to 500 characters and a required level.
 */
using ERP.API.Dominio.Entidades.OrdemServico;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Classificacao_ServicoMap : ClassMap<ORS_Classificacao_Servico>
    {
        public ORS_Classificacao_ServicoMap()
        {
            Table("classificacao_servico");

            Id(x => x.Id_Classificacao_Servico).GeneratedBy.Native().Column("id_classificacao_servico");

            Map(x => x.Codigo_Classificacao_Servico).Column("codigo_classificacao_servico").Length(50).Not.Nullable();
            // Without Not.Nullable this column accepts null.
            Map(x => x.Nome).Column("nome").Length(500);
            Map(x => x.Nivel).Column("nivel").Not.Nullable();
        }
    }
}
