/*
 * Maps the FIS_Nota_Fiscal entity to the nota_fiscal table with FluentNHibernate. The constructor
 * declares, in order, the generated key, the scalar columns with their nullability, lengths and
 * decimal sizes, the many-to-one foreign keys, and three child collections joined on
 * id_nota_fiscal. NHibernate reads and writes rows from these declarations, so each column name
 * and constraint here has to agree with the real table.
 */
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Nota_FiscalMap : ClassMap<FIS_Nota_Fiscal>
    {
        public FIS_Nota_FiscalMap()
        {
            Table("nota_fiscal");
            // Native generation leaves the key to the database's own strategy, so Id_Nota_Fiscal
            // is filled in when the row is inserted rather than by the application.
            Id(x => x.Id_Nota_Fiscal, "id_nota_fiscal").GeneratedBy.Native();
            Map(x => x.Operacao, "operacao").Not.Nullable();
            Map(x => x.Indicacao_Emitente, "indicacao_emitente").Not.Nullable();
            Map(x => x.Situacao_Documento_Fiscal, "id_situacao_documento_fiscal").Not.Nullable();
            Map(x => x.Numero_Documento_Fiscal, "numero_documento_fiscal").Not.Nullable();
            Map(x => x.Data_Hora_Emissao, "data_hora_emissao").Not.Nullable();
            Map(x => x.Data_Entrada_Saida, "data_entrada_saida").Not.Nullable();
            // Precision 12 with scale 2 allows 12 digits in total, 2 of them after the point, so
            // the largest value is 9,999,999,999.99. The monetary columns that follow use the same
            // size.
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total_Desconto, "valor_total_desconto").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total_Itens, "valor_total_itens").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Tipo_Frete, "tipo_frete").Not.Nullable();
            Map(x => x.Valor_Frete, "valor_frete").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Seguro, "valor_seguro").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Despesas_Acessorias, "valor_despesas_acessorias").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Icms, "valor_base_calculo_icms").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Icms, "valor_icms").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Icms_St, "valor_base_calculo_icms_st").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Icms_St, "valor_icms_st").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Ipi, "valor_ipi").Precision(12).Scale(2).Not.Nullable();
            // This is the only scalar marked Nullable explicitly. The other dates above reject
            // null.
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento").Nullable();
            // Columns mapped without Length or Nullable settings take NHibernate's defaults for
            // the property type.
            Map(x => x.Nsu, "nsu");
            Map(x => x.DescricaoNOP, "descricao_nop").Length(60);
            Map(x => x.Logradouro, "logradouro").Length(80);
            Map(x => x.Numero_Endereco, "numero_endereco").Length(60);
            Map(x => x.Complemento, "complemento").Length(60);
            Map(x => x.Bairro, "bairro").Length(80);
            Map(x => x.Cep, "cep").Length(8);
            Map(x => x.Fone_Ddd, "fone_ddd").Length(3);
            Map(x => x.Fone_Numero, "fone_numero").Length(10);
            Map(x => x.Quantidade, "quantidade").Not.Nullable();
            Map(x => x.Especie, "especie").Length(60);
            Map(x => x.Marca, "marca").Length(60);
            Map(x => x.Numero, "numero").Length(60);
            // Precision 9 with scale 3 keeps weights to three decimals, up to 999,999.999.
            Map(x => x.Peso_Bruto, "peso_bruto").Precision(9).Scale(3).Not.Nullable();
            Map(x => x.Peso_Liquido, "peso_liquido").Precision(9).Scale(3).Not.Nullable();
            Map(x => x.Placa_Veiculo, "placa_veiculo").Length(8);
            Map(x => x.Id_Local_Estoque, "id_local_estoque").Not.Nullable();
            Map(x => x.Id_Nfe_Unife, "id_nfe_unife");
            Map(x => x.Id_Lote_Unife, "id_lote_unife");
            Map(x => x.Protocolo_Autorizacao_Nfe, "protocolo_autorizacao_nfe").Length(15);
            Map(x => x.Protocolo_Cancelamento_Nfe, "protocolo_cancelamento_nfe").Length(15);
            Map(x => x.Status_Nfe, "status_nfe");
            Map(x => x.Motivo_Cancelamento, "motivo_cancelamento").Length(40);
            // Both third-party series fields are required strings, and their lengths of 4 and 3
            // cap what can be stored.
            Map(x => x.Serie_Documento_Fiscal_Terceiros, "serie_documento_fiscal_terceiros").Length(4).Not.Nullable();
            Map(x => x.Subserie_Documento_Fiscal_Terceiros, "subserie_documento_fiscal_terceiros").Length(3).Not.Nullable();
            // The required key column holds at most 47 characters.
            Map(x => x.Chave_Documento_Fiscal, "chave_documento_fiscal").Length(47).Not.Nullable();
            Map(x => x.Tipo_Conhecimento_Transporte, "tipo_conhecimento_transporte");
            Map(x => x.Tipo_Pagamento, "tipo_pagamento").Not.Nullable();
            Map(x => x.Situacao_Registro, "situacao_registro");
            Map(x => x.Situacao_Replicacao_Multiloja, "situacao_replicacao_multiloja").Not.Nullable();
            Map(x => x.Tipo_Emissao, "tipo_emissao").Not.Nullable();
            Map(x => x.NFe_Cod_Motivo, "nfe_cod_motivo").Length(50);
            Map(x => x.NFe_Motivo, "nfe_motivo").Length(255);
            Map(x => x.Id_SELRENEX, "id_selrenex");
            Map(x => x.Texto_Carta_Correcao, "texto_carta_correcao").Length(1000);
            Map(x => x.Id_Operacao_PDV, "id_operacao_pdv");
            Map(x => x.Id_Pedido_Venda, "id_pedido_venda");
            Map(x => x.Id_Devolucao_Venda, "id_devolucao_venda");
            Map(x => x.Id_Ordem_Servico, "id_ordem_servico");
            Map(x => x.Id_Comanda, "id_comanda");
            Map(x => x.Id_Consignacao_Venda, "id_consignacao_venda");
            Map(x => x.ConsumidorFinal, "consumidor_final");
            Map(x => x.Tipo_Origem_Emissao, "tipo_origem_emissao");
            Map(x => x.Gerar_Integracao_Financeiro, "gerar_integracao_financeiro");
            Map(x => x.Hash_Md5, "hash_md5");
            Map(x => x.Indicador_Presenca, "indicador_presenca");
            // With CustomType on an enum type from the statically imported Enumerados,
            // FluentNHibernate stores the enum's numeric value rather than its name. Nullable lets
            // rows leave this column empty.
            Map(x => x.Tipo_Nota_Fiscal, "tipo_nota_fiscal").CustomType<TipoOperacaoNotaFiscal>().Nullable();
            // Each References call maps a many-to-one link whose named column holds the referenced
            // entity's key.
            References(x => x.Serie_Documento_Fiscal, "id_serie_documento_fiscal");
            // With Not.Nullable on a reference, the foreign key column must hold a value, so the
            // referenced object has to be set before saving.
            References(x => x.Modelo_Documento_Fiscal, "id_modelo_documento_fiscal").Not.Nullable();
            References(x => x.Nop_Cabecalho, "id_nop_cabecalho").Nullable();
            References(x => x.Situacao_Tributaria_Icms_Cabecalho, "id_situacao_tributaria_icms_cabecalho").Nullable();
            References(x => x.Usuario_Emissao, "id_usuario_emissao").Not.Nullable();
            References(x => x.Usuario_Vendedor, "id_usuario_vendedor");
            References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Pessoa, "id_entidade");
            References(x => x.Cidade, "id_cidade").Nullable();
            References(x => x.Uf_Placa_Veiculo, "uf_placa_veiculo").Nullable();
            References(x => x.Entidade_Transportadora, "id_entidade_transportadora");
            References(x => x.Tabela_Preco, "id_tabela_preco");

            // Inverse makes the child side own id_nota_fiscal, so each child must point back to
            // this nota fiscal or its key is not written. AllDeleteOrphan saves, updates and
            // deletes children along with the parent, and it also deletes any child removed from
            // the collection.
            HasMany(x => x.ItensNotaFiscal).KeyColumn("id_nota_fiscal").Cascade.AllDeleteOrphan().Inverse();
            // The same inverse and orphan-delete rules apply to the invoice entries.
            HasMany(x => x.FaturasNotaFiscal).KeyColumn("id_nota_fiscal").Cascade.AllDeleteOrphan().Inverse();
            // The same rules apply to the complementary information, so removing an entry from
            // InformacoesComplementares deletes its row.
            HasMany(x => x.InformacoesComplementares).KeyColumn("id_nota_fiscal").Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
