/*
 * Maps the PDV_Dravator_Finalizador_Operacao_Pdv entity onto table
 * dravator_finalizador_operacao_pdv using only scalar properties. Id_Operacao, Id_Operadora_Cartao
 * and Id_Configuracao_Cobranca_Pix are plain column values rather than References. Loading a row
 * therefore fetches no related entity, and callers look those rows up by id themselves.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Finalizador_Operacao_PdvMap : ClassMap<PDV_Dravator_Finalizador_Operacao_Pdv>
    {
        public PDV_Dravator_Finalizador_Operacao_PdvMap()
        {
            Table("dravator_finalizador_operacao_pdv");
            Id(x => x.Id_Finalizador_Operacao_Pdv).Column("id_finalizador_operacao_pdv").GeneratedBy.Native();
            Map(x => x.Id_Operacao).Column("id_operacao").Not.Nullable();
            Map(x => x.Id_Finalizador).Column("id_finalizador").Not.Nullable();
            Map(x => x.Parcela).Column("parcela").Not.Nullable();
            Map(x => x.Valor).Column("valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Documento).Column("documento").Length(20).Not.Nullable();
            Map(x => x.Data_Vencimento).Column("data_vencimento").Not.Nullable();
            // This column is nullable, as are every Tef_ column and the Coo and Cro columns, so a
            // row can be stored with these fields left empty.
            Map(x => x.Id_Operadora_Cartao).Column("id_operadora_cartao");
            Map(x => x.Tef_Nsu).Column("tef_nsu");
            Map(x => x.Tef_Nome_Rede).Column("tef_nome_rede").Length(20);
            Map(x => x.Tef_Tipo_Transacao).Column("tef_tipo_transacao");
            Map(x => x.Tef_Autorizacao).Column("tef_autorizacao");
            Map(x => x.Tef_Tipo_Financiamento).Column("tef_tipo_financiamento");
            // numero_fabricacao_ecf, coo and cro may be null here, unlike in dravator_dav_emitido,
            // where the same columns are declared not-null.
            Map(x => x.Numero_Fabricacao_Ecf).Column("numero_fabricacao_ecf").Length(20);
            Map(x => x.Coo).Column("coo");
            Map(x => x.Cro).Column("cro");
            Map(x => x.Hash_Md5).Column("hash_md5").Length(32).Not.Nullable();
            Map(x => x.Id_Devolucao_Venda).Column("id_devolucao_venda");
            // The property names AgenciaCheque and ContaCheque differ from their columns agencia
            // and conta. HQL and criteria queries must use the property names.
            Map(x => x.AgenciaCheque).Column("agencia").Length(20);
            Map(x => x.ContaCheque).Column("conta").Length(20);
            Map(x => x.IdEntidade).Column("id_entidade");
            // IdPagamentoPedido is stored in id_pagamento_pedido_venda, the same column name that
            // PDV_Finalizador_Operacao_PdvMap uses.
            Map(x => x.IdPagamentoPedido).Column("id_pagamento_pedido_venda");
            Map(x => x.Codigo_Autorizacao).Column("codigo_autorizacao");
            Map(x => x.Tef_Numero_Parcelas).Column("tef_numero_parcelas");
            Map(x => x.Id_Configuracao_Cobranca_Pix).Column("id_configuracao_cobranca_pix");
            Map(x => x.Identificador_Pix_Cobranca).Column("identificador_pix_cobranca");
            Map(x => x.Texto_Qrcode_Pix_Cobranca).Column("texto_qrcode_pix_cobranca");
            Map(x => x.TxId_Pix_Cobranca).Column("txId_pix_cobranca");
        }
    }
}
