/*
 * Maps the loyalty rule onto table fidelidade_regra. The rule owns four child collections
 * (clients, products, branches and points rows), each joined on id_regra_fidelidade.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Fidelidade_RegraMap : ClassMap<PES_Fidelidade_Regra>
    {
        public PES_Fidelidade_RegraMap()
        {
            Table("fidelidade_regra");

            Id(x => x.Id_Regra_Fidelidade, "id_regra_fidelidade").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(255);
            Map(x => x.Ativa, "ativa").Not.Nullable();
            Map(x => x.Data_Inicial, "data_inicial");
            Map(x => x.Data_Final, "data_final");
            // Porntuacao_Minima_Resgate is stored in column pontuacao_minima_resgate.
            Map(x => x.Porntuacao_Minima_Resgate, "pontuacao_minima_resgate").Precision(12).Scale(2);
            Map(x => x.Percentual_Maximo_Utilizacao, "percentual_maximo_utilizacao").Precision(12)
                .Scale(2);
            Map(x => x.Quantidade_Pontos_Conversao, "quantidade_pontos_conversao").Precision(12).Scale(2);
            Map(x => x.Valor_Pontos_Convertidos, "valor_pontos_convertidos").Precision(12).Scale(2);
            // Length int.MaxValue asks for an unbounded text column rather than a sized one.
            Map(x => x.Observacoes, "observacoes").Length(int.MaxValue);
            Map(x => x.Data_Expiracao_Pontos, "data_expiracao_pontos");

            // Inverse leaves the foreign key to each child's own reference, so a child must point
            // back at the rule before flush. AllDeleteOrphan saves and deletes children together
            // with the rule, and deletes any child removed from the collection.
            HasMany(x => x.ClientesRegra).KeyColumn("id_regra_fidelidade").Cascade.AllDeleteOrphan().Inverse();
            HasMany(x => x.ProdutosRegra).KeyColumn("id_regra_fidelidade").Cascade.AllDeleteOrphan().Inverse();
            HasMany(x => x.FiliaisRegra).KeyColumn("id_regra_fidelidade").Cascade.AllDeleteOrphan().Inverse();
            HasMany(x => x.PontuacaoRegra).KeyColumn("id_regra_fidelidade").Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
