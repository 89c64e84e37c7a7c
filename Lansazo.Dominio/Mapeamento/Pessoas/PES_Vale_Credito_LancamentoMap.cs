/*
 * Maps entries against a credit voucher onto table vale_credito_lancamento. Each entry belongs to
 * a required voucher and records time, amount, history text and type, with optional links to a
 * user, finalizer, card operator and bank account.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Vale_Credito_LancamentoMap : ClassMap<PES_Vale_Credito_Lancamento>
    {
        public PES_Vale_Credito_LancamentoMap()
        {
            Table("vale_credito_lancamento");

            Id(x => x.Id_Vale_Entidade_Lancamento, "id_vale_credito_lancamento").GeneratedBy.Native();
            Map(x => x.Data_Hora_Lancamento, "data_hora_lancamento");
            Map(x => x.Valor, "valor").Precision(12).Scale(2);
            Map(x => x.Historico, "historico").Length(100);
            Map(x => x.Tipo_Lancamento, "tipo_lancamento");
            // Finalizador_Operacao_Pdv is mapped as a plain column value, not an association, so
            // NHibernate loads only the stored id and never joins a related row.
            Map(x => x.Finalizador_Operacao_Pdv, "id_finalizador_operacao_pdv");
            Map(x => x.Tipo_Transferencia_Bancaria, "tipo_transferencia_bancaria");

            References(x => x.Vale_Entidade, "id_vale_credito").Not.Nullable();
            References(x => x.Usuario_Lancamento, "id_usuario_lancamento");
            References(x => x.Finalizador_Pdv, "id_finalizador");
            References(x => x.Operadora_Cartao, "id_operadora_cartao");
            References(x => x.Conta_Bancaria, "id_conta_bancaria");
        }
    }
}
