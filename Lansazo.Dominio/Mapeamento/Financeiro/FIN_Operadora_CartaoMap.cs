/*
 * Fluent NHibernate mapping that binds FIN_Operadora_Cartao to operadora_cartao, naming each
 * column and setting lengths and nullability; the computed NomeTipoTransacao is left unmapped.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    public class FIN_Operadora_CartaoMap : ClassMap<FIN_Operadora_Cartao>
    {
        public FIN_Operadora_CartaoMap()
        {
            Table("operadora_cartao");
            Id(x => x.Id_Operadora_Cartao, "id_operadora_cartao").GeneratedBy.Native();
            // Name and network name are both required, capped at 30 and 20 characters
            // respectively.
            Map(x => x.Nome, "nome").Length(30).Not.Nullable();
            Map(x => x.Nome_Rede, "nome_rede").Length(20).Not.Nullable();
            Map(x => x.Tipo_Transacao, "tipo_transacao").Not.Nullable();
            Map(x => x.Quantidade_Dias_Primeiro_Venc, "quantidade_dias_primeiro_venc");
            // The rate is kept as a decimal with 12 digits in total, 2 of them after the point.
            Map(x => x.Taxa_Adm_Operadora, "taxa_adm_operadora").Precision(12).Scale(2);
            Map(x => x.Tipo_Utilizacao, "tipo_utilizacao").CustomType<Entidades.Enumerados.TipoUtilizacaoOperadoraCartao>().Nullable();
            Map(x => x.Codigo_Nota_Fiscal, "codigo_nota_fiscal");
            Map(x => x.Ativa, "ativa");
            Map(x => x.Padrao, "padrao");
            Map(x => x.Antecipar_Credito, "antecipar_credito");
            Map(x => x.Dias_Credito_Valor, "dias_credito_valor");

            // Neither the entity reference nor the bank account reference is marked Not.Nullable,
            // so either foreign key may be left null.
            References(x => x.Entidade, "id_entidade");
            References(x => x.Conta_Bancaria, "id_conta_bancaria");
        }
    }
}
