/*
 * Maps the FIS_Nota_Fiscal entity onto the nota_fiscal table through FluentNHibernate's ClassMap,
 * so NHibernate knows how to load and save a note. The constructor declares the database-generated
 * key, the scalar columns with their null, length and decimal limits, the many-to-one foreign
 * keys, and six child collections that belong to the note. When a note is saved or deleted, the
 * cascade rules on those collections carry the same operation to each child.
 */
using System;
using FluentNHibernate.Mapping;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Nota_FiscalMap : ClassMap<FIS_Nota_Fiscal>
    {
        public FIS_Nota_FiscalMap()
        {
            Table("nota_fiscal");

            // Native hands key generation to the database (identity or sequence, as the configured
            // dialect chooses), so a new note has no id until NHibernate inserts its row.
            Id(x => x.Id_Nota_Fiscal).Column("id_nota_fiscal").GeneratedBy.Native();

            // Not.Nullable marks the column NOT NULL in any schema built from this map, and
            // NHibernate refuses to flush a note whose property is null here; for value-type
            // properties, which cannot be null, it only affects the schema.
            Map(x => x.Operacao).Column("operacao").Not.Nullable();
            Map(x => x.Indicacao_Emitente).Column("indicacao_emitente").Not.Nullable();
            Map(x => x.Id_Situacao_Documento_Fiscal).Column("id_situacao_documento_fiscal").Not.Nullable();
            Map(x => x.Numero_Documento_Fiscal).Column("numero_documento_fiscal").Not.Nullable();
            Map(x => x.Data_Hora_Emissao).Column("data_hora_emissao").Not.Nullable();
            Map(x => x.Data_Entrada_Saida).Column("data_entrada_saida");
            Map(x => x.Data_Hora_Lancamento).Column("data_hora_lancamento");
            // Money totals use Precision(12).Scale(2): ten digits before the point and two after,
            // so the largest value is 9999999999.99.
            Map(x => x.Valor_Total).Column("valor_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total_Desconto).Column("valor_total_desconto").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total_Itens).Column("valor_total_itens").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Tipo_Frete).Column("tipo_frete").Not.Nullable();
            Map(x => x.Valor_Frete).Column("valor_frete").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Seguro).Column("valor_seguro").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Despesas_Acessorias).Column("valor_despesas_acessorias").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Icms).Column("valor_base_calculo_icms").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Icms).Column("valor_icms").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Icms_St).Column("valor_base_calculo_icms_st").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Icms_St).Column("valor_icms_st").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Ipi).Column("valor_ipi").Precision(12).Scale(2).Not.Nullable();
            // Precision 15 with scale 2 allows thirteen integer digits, which is wider than the
            // totals above, and without Not.Nullable the column may hold null.
            Map(x => x.Valor_Icms_Desonerado).Column("valor_icms_desonerado").Precision(15).Scale(2);
            Map(x => x.Data_Hora_Cancelamento).Column("data_hora_cancelamento").Nullable();
            Map(x => x.Nsu).Column("nsu");
            // Length only sets the string column size in generated schema; the map itself does not
            // shorten longer text before it is sent.
            Map(x => x.DescricaoNOP).Column("descricao_nop").Length(60);
            Map(x => x.Logradouro).Column("logradouro").Length(80);
            Map(x => x.Numero_Endereco).Column("numero_endereco").Length(60);
            Map(x => x.Complemento).Column("complemento").Length(60);
            Map(x => x.Bairro).Column("bairro").Length(80);
            Map(x => x.Cep).Column("cep").Length(8);
            // Id_Cidade, like the other Id_ properties mapped with Map, is a plain key value
            // rather than a References, so no related row is joined or loaded through it.
            Map(x => x.Id_Cidade).Column("id_cidade");
            Map(x => x.Fone_Ddd).Column("fone_ddd").Length(3);
            Map(x => x.Fone_Numero).Column("fone_numero").Length(10);
            Map(x => x.Quantidade).Column("quantidade").Not.Nullable();
            Map(x => x.Especie).Column("especie").Length(60);
            Map(x => x.Marca).Column("marca").Length(60);
            Map(x => x.Numero).Column("numero").Length(60);
            // Weights keep three decimals with twelve integer digits, e.g. 1234.567.
            Map(x => x.Peso_Bruto).Column("peso_bruto").Precision(15).Scale(3).Not.Nullable();
            Map(x => x.Peso_Liquido).Column("peso_liquido").Precision(15).Scale(3).Not.Nullable();
            Map(x => x.Placa_Veiculo).Column("placa_veiculo").Length(8);
            Map(x => x.Uf_Placa_Veiculo).Column("uf_placa_veiculo").Length(2);
            Map(x => x.Id_Local_Estoque).Column("id_local_estoque").Not.Nullable();
            Map(x => x.Id_Nfe_Unife).Column("id_nfe_unife");
            Map(x => x.Id_Lote_Unife).Column("id_lote_unife");
            Map(x => x.Protocolo_Autorizacao_Nfe).Column("protocolo_autorizacao_nfe").Length(15);
            Map(x => x.Protocolo_Cancelamento_Nfe).Column("protocolo_cancelamento_nfe").Length(15);
            Map(x => x.Status_Nfe).Column("status_nfe");
            Map(x => x.Motivo_Cancelamento).Column("motivo_cancelamento").Length(40);
            // Series and subseries for third-party documents are required strings; a note without
            // them cannot be flushed.
            Map(x => x.Serie_Documento_Fiscal_Terceiros).Column("serie_documento_fiscal_terceiros").Length(4).Not.Nullable();
            Map(x => x.Subserie_Documento_Fiscal_Terceiros).Column("subserie_documento_fiscal_terceiros").Length(3).Not.Nullable();
            Map(x => x.Id_Nop_Cabecalho).Column("id_nop_cabecalho");
            Map(x => x.Id_Situacao_Tributaria_Icms_Cabecalho).Column("id_situacao_tributaria_icms_cabecalho");
            Map(x => x.Chave_Documento_Fiscal).Column("chave_documento_fiscal").Length(47).Not.Nullable();
            Map(x => x.Tipo_Conhecimento_Transporte).Column("tipo_conhecimento_transporte");
            Map(x => x.Tipo_Pagamento).Column("tipo_pagamento").Not.Nullable();
            Map(x => x.Situacao_Registro).Column("situacao_registro");
            Map(x => x.Situacao_Replicacao_Multiloja).Column("situacao_replicacao_multiloja").Not.Nullable();
            Map(x => x.Tipo_Emissao).Column("tipo_emissao").Not.Nullable();
            Map(x => x.NFe_Cod_Motivo).Column("nfe_cod_motivo").Length(50);
            Map(x => x.NFe_Motivo).Column("nfe_motivo").Length(255);
            Map(x => x.Id_SELRENEX).Column("id_selrenex");
            Map(x => x.Texto_Carta_Correcao).Column("texto_carta_correcao").Length(1000);
            Map(x => x.Id_Operacao_PDV).Column("id_operacao_pdv");
            Map(x => x.Id_Pedido_Venda).Column("id_pedido_venda");
            Map(x => x.Id_Devolucao_Venda).Column("id_devolucao_venda");
            Map(x => x.Id_Ordem_Servico).Column("id_ordem_servico");
            Map(x => x.Id_Comanda).Column("id_comanda");
            Map(x => x.Id_Consignacao_Venda).Column("id_consignacao_venda");
            Map(x => x.ConsumidorFinal).Column("consumidor_final");
            Map(x => x.Tipo_Origem_Emissao).Column("tipo_origem_emissao");
            Map(x => x.Gerar_Integracao_Financeiro).Column("gerar_integracao_financeiro");
            Map(x => x.Hash_Md5).Column("hash_md5");
            Map(x => x.Indicador_Presenca).Column("indicador_presenca");
            // CustomType with the enum itself stores the enum's numeric value instead of Fluent's
            // default mapping by name, and Nullable lets notes with no type keep the column empty.
            Map(x => x.Tipo_Nota_Fiscal).Column("tipo_nota_fiscal").CustomType<TipoOperacaoNotaFiscal>().Nullable();
			Map(x => x.Registro_Excluido).Column("registro_excluido");
            Map(x => x.Valor_Troco).Column("valor_troco").Precision(15).Scale(2);
            // Nullable<Boolean> gives three states: null, true or false, so "not informed" stays
            // distinct from false.
            Map(x => x.Nota_Avulsa).Column("nota_avulsa").CustomType<Nullable<Boolean>>().Nullable();
            Map(x => x.Serie_Nota_Pdv).Column("serie_nota_pdv");
            Map(x => x.Nota_Transferencia).Column("nota_transferencia");
            Map(x => x.Email_Enviado).Column("email_enviado");
            Map(x => x.UF_Despacho).Column("uf_despacho_exportacao");
            Map(x => x.Local_Exportacao).Column("local_exportacao");
            Map(x => x.Local_Despacho).Column("local_despacho_exportacao");
            Map(x => x.Food_Valor_Couvert).Column("food_valor_couvert").Precision(15).Scale(2);
            Map(x => x.Food_Valor_Frete_Entregador).Column("food_valor_frete_entregador").Precision(15).Scale(2);
            Map(x => x.Reajustar_Precos).Column("reajustar_precos");
            Map(x => x.Chave_Documento_Fiscal_Referencia).Column("chave_documento_fiscal_referencia");
            Map(x => x.Enviar_Data_Entrada_Saida).Column("enviar_data_entrada_saida");
            // References maps a many-to-one relationship: the named column holds the related row's
            // foreign key, and the property is exposed as that entity rather than as a raw id.
            References(x => x.Serie_Documento_Fiscal).Column("id_serie_documento_fiscal");
            // The issuing user is mandatory, so each note must carry one before it is saved.
            References(x => x.Usuario_Emissao).Column("id_usuario_emissao").Not.Nullable();
            References(x => x.Usuario_Vendedor).Column("id_usuario_vendedor");
            References(x => x.Usuario_Cancelamento).Column("id_usuario_cancelamento");

            // Branch and fiscal document model are the other required references.
            References(x => x.Filial).Column("id_filial").Not.Nullable();
            References(x => x.Entidade).Column("id_entidade");
            References(x => x.Entidade_Transportadora).Column("id_entidade_transportadora");
            References(x => x.Tabela_Preco).Column("id_tabela_preco");
            References(x => x.Modelo_Documento_Fiscal).Column("id_modelo_documento_fiscal").Not.Nullable();
            References(x => x.Intermediador_Nota).Column("id_intermediador");
            References(x => x.Endereco_Entrega).Column("id_endereco_entrega");
            References(x => x.Veiculo).Column("id_veiculo");

            // Items are stored in their own table and linked by id_nota_fiscal. AllDeleteOrphan
            // saves, updates and deletes them together with the note, and deletes an item that is
            // removed from the collection. Inverse makes the child's own mapping write the key
            // column, so an item added here must also point back to this note, or its link is not
            // stored from this side.
            HasMany(x => x.ItensNotaFiscal)
                .KeyColumn("id_nota_fiscal")
                .Cascade.AllDeleteOrphan()
                .Inverse();

            // Payments follow the same ownership rules as the items: they are saved and deleted
            // with the note and must reference it themselves.
            HasMany(x => x.PagamentosNotaFiscal)
                .KeyColumn("id_nota_fiscal")
                .Cascade.AllDeleteOrphan()
                .Inverse();

            // Invoices likewise live and die with the note.
            HasMany(x => x.FaturasNotaFiscal)
                .KeyColumn("id_nota_fiscal")
                .Cascade.AllDeleteOrphan()
                .Inverse();

            // Complementary information lines are owned the same way.
            HasMany(x => x.InformacoesComplementares)
                .KeyColumn("id_nota_fiscal")
                .Cascade.AllDeleteOrphan()
                .Inverse();

            // AutorizadosXml rows are owned by the note in the same way as the collections above.
            HasMany(x => x.AutorizadosXml)
                .KeyColumn("id_nota_fiscal")
                .Cascade.AllDeleteOrphan()
                .Inverse();

            // Referenced-document rows complete the six owned collections, all keyed by
            // id_nota_fiscal; deleting the note cascades the delete to each of them.
            HasMany(x => x.Referenciadas)
                .KeyColumn("id_nota_fiscal")
                .Cascade.AllDeleteOrphan()
                .Inverse();
        }
    }
}
