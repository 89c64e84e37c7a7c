/*
 * Fluent NHibernate mapping for FIN_Configuracao_Cobranca_Pix onto configuracao_cobranca_pix. It
 * stores a description, an active flag, the interest and fine modes with their percentages, a note
 * and the days allowed after the due date. Each row references a branch and a bank account.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    public class FIN_Configuracao_Cobranca_PixMap : ClassMap<FIN_Configuracao_Cobranca_Pix>
    {
        public FIN_Configuracao_Cobranca_PixMap()
        {
            //:= Attributes
            Table("configuracao_cobranca_pix");
            Id(x => x.Id_Configuracao_Cobranca_Pix, "id_configuracao_cobranca_pix").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(300);
            Map(x => x.Ativa, "ativa");
            Map(x => x.Modalidade_Juros, "modalidade_juros");
            // Precision 7 with scale 4 holds rates up to 999.9999. This is finer than the scale 2
            // used for the rate columns in the cobranca_pix mapping, so copied values can lose
            // decimals.
            Map(x => x.Percentual_Juros, "percentual_juros").Precision(7).Scale(4);
            Map(x => x.Modalidade_Multa, "modalidade_multa");
            Map(x => x.Percentual_Multa, "percentual_multa").Precision(7).Scale(4);
            Map(x => x.Observacao, "observacao").Length(500);
            // No column name is given, so the column name comes from the property by convention.
            Map(x => x.Dias_Pagamento_Apos_Vencimento);

            //:= References
            References(x => x.Filial, "id_filial");
            References(x => x.Conta_Bancaria, "id_conta_bancaria");
        }
    }
}
