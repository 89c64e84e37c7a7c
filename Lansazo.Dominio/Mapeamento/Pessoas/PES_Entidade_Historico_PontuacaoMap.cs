/*
 * Maps the points history entity onto table entidade_historico_pontuacao. Each row records one
 * points movement for an entity, with optional links to a PDV operation and an invoice.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Entidade_Historico_PontuacaoMap : ClassMap<PES_Entidade_Historico_Pontuacao>
    {
        public PES_Entidade_Historico_PontuacaoMap()
        {
            Table("entidade_historico_pontuacao");

            Id(x => x.Id_Entidade_Historico_Pontuacao, "id_entidade_historico_pontuacao").GeneratedBy.Native();
            Map(x => x.Tipo_Uso, "tipo_uso");
            Map(x => x.Data_Hora_Emissao, "data_hora_emissao");
            // Precision 12 with scale 2 holds ten integer digits and two decimals, up to
            // 9999999999.99. The same sizing repeats for the other amounts and point counts below.
            Map(x => x.Valor_Operacao, "valor_operacao").Precision(12).Scale(2);
            Map(x => x.Pontos_Operacao, "pontos_operacao").Precision(12).Scale(2);
            Map(x => x.Valor_Pontuacao, "valor_pontuacao").Precision(12).Scale(2);
            // Property Valor_Sobra_Acumulado is stored in column valor_sobra_operacao, so raw SQL
            // must use the column name.
            Map(x => x.Valor_Sobra_Acumulado, "valor_sobra_operacao").Precision(12).Scale(2);
            Map(x => x.Observacao, "observacao").Length(200);
            Map(x => x.Pontos_Inicial, "pontos_inicial").Precision(12).Scale(2);
            Map(x => x.Pontos_Final, "pontos_final").Precision(12).Scale(2);
            References(x => x.Entidade, "id_entidade");
            References(x => x.Operacao_Pdv, "id_operacao_pdv");
            References(x => x.Nota_Fiscal, "id_nota_fiscal");
        }
    }
}
