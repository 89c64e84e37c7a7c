/*
 * Maps the bank entry entity to lancamento_bancario. The value, reference date, entry timestamp,
 * history text of up to 200 characters and generating branch are required. The user, reversal
 * reference, receivable and payable entry links and PDV finalizer link are explicitly nullable, so
 * an entry can be saved without any of them.
 */
namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    using Lansazo.Dominio.Entidades.Financeiro;
    using Lansazo.Dominio.Entidades.PDV;
    using Lansazo.Dominio.Entidades.Pessoas;
    using Lansazo.Dominio.Entidades.Sistema;

    using FluentNHibernate.Mapping;
    
    public class FIN_Lancamento_BancarioMap : ClassMap<FIN_Lancamento_Bancario>
    {
        public FIN_Lancamento_BancarioMap()
        {
            Table("lancamento_bancario");
            Id(x => x.Id_Lancamento_Bancario, "id_lancamento_bancario").GeneratedBy.Native();
            Map(x => x.Operacao, "operacao");
            // No precision or scale is set, so the column type follows the property type and
            // dialect defaults.
            Map(x => x.Valor, "valor").Not.Nullable();
            Map(x => x.Data_Referencia, "data_referencia").Not.Nullable();
            Map(x => x.Data_Hora_Lancamento, "data_hora_lancamento").Not.Nullable();
            Map(x => x.Historico, "historico").Length(200).Not.Nullable();
            Map(x => x.CheckNum, "checknum").Length(255);
            Map(x => x.FitId, "fitid").Length(255);
            // No nullability is set for the account reference, so the column default applies.
            References(x => x.Conta_Bancaria, "id_conta_bancaria");
            References(x => x.Usuario_Lancamento, "id_usuario_lancamento").Nullable();
            References(x => x.Lancamento_Referencia_Estorno, "id_lancamento_referencia_estorno").Nullable();
            References(x => x.Lancamento_Documento_Receber, "id_lancamento_documento_receber").Nullable();
            References(x => x.Lancamento_Documento_Pagar, "id_lancamento_documento_pagar").Nullable();
            References(x => x.Finalizador_Operacao_Pdv, "id_finalizador_operacao_pdv").Nullable();
            References(x => x.Filial_Geracao, "id_filial_geracao").Not.Nullable();
        }
    }
}
