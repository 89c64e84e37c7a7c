/*
 * Maps the PDV_Finalizador_Operacao_Pdv entity onto table finalizador_operacao_pdv. It combines
 * scalar columns with many-to-one References to Operacao, Banco, Conta_Bancaria, Operadora_Cartao
 * and Configuracao_Cobranca_Pix. Unlike the Dravator map, these foreign-key columns are exposed as
 * associated objects. NHibernate loads the related rows when they are accessed, which is lazy by
 * default.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.PDV;
using NHibernate.Type;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Finalizador_Operacao_PdvMap : ClassMap<PDV_Finalizador_Operacao_Pdv>
    {
        public PDV_Finalizador_Operacao_PdvMap()
        {
            Table("finalizador_operacao_pdv");
            Id(x => x.Id_Finalizador_Operacao_Pdv).Column("id_finalizador_operacao_pdv").GeneratedBy.Native();
            Map(x => x.Id_Finalizador).Column("id_finalizador").Not.Nullable();
            Map(x => x.Parcela).Column("parcela").Not.Nullable();
            Map(x => x.Valor).Column("valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Documento).Column("documento").Length(20).Not.Nullable();
            Map(x => x.Data_Vencimento).Column("data_vencimento").Not.Nullable();
            Map(x => x.Id_Documento_Receber).Column("id_documento_receber");
            Map(x => x.Tef_Nsu).Column("tef_nsu");
            Map(x => x.Tef_Nome_Rede).Column("tef_nome_rede");
            Map(x => x.Tef_Tipo_Transacao).Column("tef_tipo_transacao");
            Map(x => x.Tef_Autorizacao).Column("tef_autorizacao");
            Map(x => x.Tef_Tipo_Financiamento).Column("tef_tipo_financiamento");
            Map(x => x.Id_Devolucao_Venda).Column("id_devolucao_venda");
            Map(x => x.AgenciaCheque).Column("agencia").Length(20);
            Map(x => x.ContaCheque).Column("conta").Length(20);
            Map(x => x.IdEntidade).Column("id_entidade");
            Map(x => x.IdValeCredito).Column("id_vale_credito");
            Map(x => x.Tipo_Transferencia_Bancaria).Column("tipo_transferencia_bancaria");
            Map(x => x.IdPagamentoPedido).Column("id_pagamento_pedido_venda");
            Map(x => x.Codigo_Autorizacao).Column("codigo_autorizacao");
            Map(x => x.Id_Pix).Column("id_pix");
            // Precision 15 with scale 2 allows up to 13 integer digits, for example
            // 1234567890123.45. Nullable() only restates the default.
            Map(x => x.Valor_Taxa_Cartao).Column("valor_taxa_cartao").Nullable().Precision(15).Scale(2);
            // Scale 4 keeps four decimal places and leaves three integer digits, so values go up
            // to 999.9999. For example, 2.5 is stored as 2.5000.
            Map(x => x.Percentual_Taxa_Cartao).Column("percentual_taxa_cartao").Nullable().Precision(7).Scale(4);
            Map(x => x.Desconto_Fatura).Column("desconto_fatura").Precision(15).Scale(2);
            Map(x => x.Tef_Numero_Parcelas).Column("tef_numero_parcelas");
            Map(x => x.Identificador_Pix_Cobranca).Column("identificador_pix_cobranca");
            // BinaryBlobType stores the property's byte array as a binary large object instead of
            // a length-limited binary column.
            Map(x => x.Qrcode_Pix_Cobranca).Column("qrcode_pix_cobranca").CustomType<BinaryBlobType>();
            Map(x => x.Texto_Qrcode_Pix_Cobranca).Column("texto_qrcode_pix_cobranca");
            Map(x => x.TxId_Pix_Cobranca).Column("txId_pix_cobranca");
            // This reference is required, so saving a line whose Operacao is null fails. The
            // id_operacao written is the referenced object's identifier, so that object must
            // already be saved or be saved in the same flush.
            References(x => x.Operacao).Column("id_operacao").Not.Nullable();
            References(x => x.Banco).Column("id_banco");
            References(x => x.Conta_Bancaria).Column("id_conta_bancaria");
            References(x => x.Operadora_Cartao).Column("id_operadora_cartao");
            References(x => x.Configuracao_Cobranca_Pix).Column("id_configuracao_cobranca_pix");
        }
    }
}
