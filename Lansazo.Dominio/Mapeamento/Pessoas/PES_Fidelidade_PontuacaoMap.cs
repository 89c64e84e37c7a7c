/*
 * Maps loyalty points rows onto table fidelidade_pontuacao. Each row holds an initial value, a
 * final value and a value per point, and is tied to a rule through id_regra_fidelidade.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Fidelidade_PontuacaoMap : ClassMap<PES_Fidelidade_Pontuacao>
    {
        public PES_Fidelidade_PontuacaoMap()
        {
            Table("fidelidade_pontuacao");

            Id(x => x.Id_Fidelidade_Pontuacao, "id_fidelidade_pontuacao").GeneratedBy.Native();
            Map(x => x.Valor_Inicial, "valor_inicial").Precision(12).Scale(2);
            Map(x => x.Valor_Final, "valor_final").Precision(12).Scale(2);
            Map(x => x.Valor_Por_Ponto, "valor_por_ponto").Precision(12).Scale(2);

            References(x => x.Regra_Fidelidade, "id_regra_fidelidade");
        }
    }
}
