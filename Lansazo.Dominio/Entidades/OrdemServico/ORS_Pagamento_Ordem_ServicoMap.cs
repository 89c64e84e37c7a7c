/*
 * FluentNHibernate mapping of ORS_Pagamento_Ordem_Servico onto the table pagamento_ordem_servico.
 * It maps columns for payment indicator, means of payment, value, card and bank-transfer data, due
 * date, surcharge, discount and flags. It also maps many-to-one links to the service order, card
 * operator, bank, bank account, ledger account, document type and Pix configuration.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Pagamento_Ordem_ServicoMap : ClassMap<ORS_Pagamento_Ordem_Servico>
    {
        public ORS_Pagamento_Ordem_ServicoMap()
        {
            Table("pagamento_ordem_servico");
            // Native generation lets the database dialect choose how the key is assigned, for
            // example identity or sequence.
            Id(x => x.Id_Pagamento_Ordem_Servico, "id_pagamento_ordem_servico").GeneratedBy.Native();
            // Only this column and meio_pagamento are declared not-null; every other mapped column
            // and reference accepts null.
            Map(x => x.Indicador_Pagamento, "indicador_pagamento").Not.Nullable();
            Map(x => x.Meio_Pagamento, "meio_pagamento").Not.Nullable();
            // Precision 15 with scale 2 allows 13 integer digits and two decimals, such as
            // 1234567890123.45. The surcharge and discount columns below use the same limits.
            Map(x => x.Valor_Pagamento, "valor_pagamento").Precision(15).Scale(2);
            Map(x => x.Tipo_Integracao, "tipo_integracao");
            // Length 14 fits a CNPJ written as digits only.
            Map(x => x.Cnpj_Credenciadora_Cartao, "cnpj_credenciadora_cartao").Length(14);
            Map(x => x.Codigo_Autorizacao, "codigo_autorizacao").Length(30);
            Map(x => x.Gerar_Fatura_Nf, "gerar_fatura_nf");
            Map(x => x.Pago, "pago");
            Map(x => x.Data_Vencimento, "data_vencimento");
            Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(15).Scale(2);
            Map(x => x.Tipo_Transferencia_Bancaria, "tipo_transferencia_bancaria");
            Map(x => x.Desconto_Fatura, "desconto_fatura").Precision(15).Scale(2);
            References(x => x.Ordem_Servico, "id_ordem_servico");
            References(x => x.Operadora_Cartao, "id_operadora_cartao");
            References(x => x.Banco, "id_banco");
            References(x => x.Conta_Bancaria, "id_conta_bancaria");
            References(x => x.Conta_Contabil, "id_conta_contabil");
            References(x => x.Tipo_Documento_Financeiro, "id_tipo_documento_financeiro");
            References(x => x.Configuracao_Cobranca_Pix, "id_configuracao_cobranca_pix");
        }
    }
}
