/*
 * Maps FIN_Tipo_Lancamento_Financeiro onto tipo_lancamento_financeiro, a lookup of named types
 * with an operacao value and several flag columns; nome, operacao, inativo,
 * gerar_movimento_bancario and altera_valor_documento are required, while the juro, multa and
 * quitacao flags are not.
 */
using Lansazo.Dominio.Entidades.Financeiro;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    public class FIN_Tipo_Lancamento_FinanceiroMap : ClassMap<FIN_Tipo_Lancamento_Financeiro>
    {
        public FIN_Tipo_Lancamento_FinanceiroMap()
        {
            Table("tipo_lancamento_financeiro");
            Id(x => x.Id_Tipo_Lancamento_Financeiro, "id_tipo_lancamento_financeiro").GeneratedBy.Native();

            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Operacao, "operacao").Not.Nullable();
            Map(x => x.Inativo, "inativo").Not.Nullable();
            Map(x => x.Gerar_Movimento_Bancario, "gerar_movimento_bancario").Not.Nullable();
            Map(x => x.Calcula_Juro, "calcula_juro");
            Map(x => x.Calcula_Multa, "calcula_multa");
            Map(x => x.Faz_Quitacao, "faz_quitacao");
            // Default writes a column default of false into generated schema, so inserts that omit
            // this required column still store false.
            Map(x => x.Altera_Valor_Documento, "altera_valor_documento").Not.Nullable().Default("false");
        }
    }
}
