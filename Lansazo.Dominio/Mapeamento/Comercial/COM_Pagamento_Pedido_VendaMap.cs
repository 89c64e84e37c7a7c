/*
 * Maps the payments of a sales order to pagamento_pedido_venda. Each row is one payment and
 * carries its payment indicator and method, amount, and optional card, bank, PIX and accounting
 * links. It also stores due date, paid flag, surcharge and invoice discount.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pagamento_Pedido_VendaMap : ClassMap<COM_Pagamento_Pedido_Venda>
    {
        public COM_Pagamento_Pedido_VendaMap()
        {
            Table("pagamento_pedido_venda");
            
            Id(x => x.Id_Pagamento_Pedido_Venda, "id_pagamento_pedido_venda").GeneratedBy.Native();
            // The property Indicador_Forma_Pagamento is stored in the column indicador_pagamento,
            // so the column name does not match the property name.
            Map(x => x.Indicador_Forma_Pagamento, "indicador_pagamento").Not.Nullable();
            Map(x => x.Meio_Pagamento, "meio_pagamento").Not.Nullable();
            Map(x => x.Valor_Pagamento, "valor_pagamento");
            // CustomType with the enum type is the Fluent NHibernate way to persist an enum by its
            // numeric value instead of its name. Nullable allows payments that have no integration
            // type.
            Map(x => x.Tipo_Integracao, "tipo_integracao").CustomType<Lansazo.Dominio.Entidades.Enumerados.TipoIntegracaoPagamento>().Nullable();
            Map(x => x.Cnpj_Credenciadora_Cartao, "cnpj_credenciadora_cartao");
            Map(x => x.Codigo_Autorizacao, "codigo_autorizacao");
            Map(x => x.Gerar_Fatura_Nf, "gerar_fatura_nf");
            Map(x => x.Data_Vencimento, "data_vencimento");
            Map(x => x.Pago, "pago");
            // Precision 15 with scale 2 allows amounts up to 9,999,999,999,999.99.
            Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(15).Scale(2);
            Map(x => x.Tipo_Transferencia_Bancaria, "tipo_transferencia_bancaria").CustomType<Lansazo.Dominio.Entidades.Enumerados.TipoTransferenciaBancaria>().Nullable();
            Map(x => x.Desconto_Fatura, "desconto_fatura").Precision(15).Scale(2);

            // The sales order is the only required reference. The card operator, bank, bank
            // account, accounting account, financial document type and PIX billing configuration
            // are all optional.
            References(x => x.Pedido_Venda, "id_pedido_venda").Not.Nullable();
            References(x => x.Operadora_Cartao, "id_operadora_cartao");
            References(x => x.Banco, "id_banco");
            References(x => x.Conta_Bancaria, "id_conta_bancaria");
            References(x => x.Conta_Contabil, "id_conta_contabil");
            References(x => x.Tipo_Documento_Financeiro, "id_tipo_documento_financeiro");
            References(x => x.Configuracao_Cobranca_Pix, "id_configuracao_cobranca_pix");
        }
    }
}
