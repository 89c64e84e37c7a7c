/*
 * Maps one payment installment of an operation to table operacao_pagamento. Each row belongs to an
 * operation and may optionally point to a card operator, a sales return, a bank and a bank
 * account, depending on the payment means used.
 */
using ERP.API.Dominio.Entidades.Operacao;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Operacao
{
    public class OPR_Operacao_PagamentoMap : ClassMap<OPR_Operacao_Pagamento>
    {
        public OPR_Operacao_PagamentoMap()
        {
            Table("operacao_pagamento");
            Id(x => x.Id_Operacao_Pagamento, "id_operacao_pagamento").GeneratedBy.Native();
            References(ac => ac.Operacao, "id_operacao").Not.Nullable();
            References(ac => ac.Operadora_Cartao, "id_operadora_cartao");
            References(ac => ac.Devolucao_Venda, "id_devolucao_venda");
            References(ac => ac.Banco, "id_banco");
            References(ac => ac.Conta_Bancaria, "id_conta_bancaria");
            // Stored through the enum type, so database values are converted to and from
            // IndicadorFormaPagamento and may be null.
            Map(x => x.Indicador_Pagamento, "indicador_pagamento").Nullable().CustomType(typeof(Enumerados.IndicadorFormaPagamento));
            Map(x => x.Meio_Pagamento, "meio_pagamento");
            Map(x => x.Valor, "valor").Precision(15).Scale(2);
            Map(x => x.Tipo_Integracao, "tipo_integracao").Nullable().CustomType(typeof(Enumerados.TipoIntegracaoPagamento));
            Map(x => x.Codigo_Autorizacao, "codigo_autorizacao").Length(30);
            // Installment number and due date are required, so even a single payment needs both.
            Map(x => x.Parcela, "parcela").Not.Nullable();
            Map(x => x.Data_Vencimento, "data_vencimento").Not.Nullable();
            // The property names mention cheques while the columns are plain agencia and conta,
            // limited to 20 characters.
            Map(x => x.Agencia_Cheque, "agencia").Length(20);
            Map(x => x.Conta_Cheque, "conta").Length(20);
            Map(x => x.Tipo_Transferencia_Bancaria, "tipo_transferencia_bancaria");
        }
    }
}
