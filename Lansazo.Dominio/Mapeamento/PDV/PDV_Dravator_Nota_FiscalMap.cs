/*
 * Tells NHibernate, through FluentNHibernate's ClassMap, how each property of
 * PDV_Dravator_Nota_Fiscal is stored in the dravator_nota_fiscal table. All the work happens in
 * the constructor, which FluentNHibernate runs when the mappings are loaded; nothing here runs
 * queries. Column names are given explicitly, so renaming a property leaves its column unchanged,
 * while each column string has to match the real column in the database.
 */
using Lansazo.Dominio.Entidades.PDV;


namespace Lansazo.Dominio.Mapeamento.PDV
{

    /// <summary>
    /// Classe de mapeamento do FluentNhibernate utilizada para <see cref="PDV_Dravator_Nota_Fiscal"/>.
    /// </summary>
    public class PDV_Dravator_Nota_FiscalMap : FluentNHibernate.Mapping.ClassMap<PDV_Dravator_Nota_Fiscal>
    {

        /// <summary>
        ///  Construtor
        /// </summary>
        public PDV_Dravator_Nota_FiscalMap()
        {
            // Every Id and Map call below refers to a column of this table, so this name has to
            // match the database table.
            Table("dravator_nota_fiscal");

            // Native lets NHibernate choose identity, sequence or hilo according to the configured
            // dialect, so the key is produced on insert and callers should not set it for new
            // rows.
            Id(x => x.Id_Nota_Fiscal, "id_nota_fiscal").GeneratedBy.Native();
            // Not.Nullable marks the column not-null. NHibernate uses this for schema generation
            // and, with its nullability check on, rejects a null property before insert or update,
            // so strings and nullable types mapped this way must be filled.
            Map(x => x.Id_Filial, "id_filial").Not.Nullable();
            Map(x => x.Operacao, "operacao").Not.Nullable();
            Map(x => x.Indicacao_Emitente, "indicacao_emitente").Not.Nullable();
            // Without Not.Nullable the column accepts null, so this reference may be left empty.
            Map(x => x.Id_Entidade, "id_entidade");
            Map(x => x.Id_Modelo_Documento_Fiscal, "id_modelo_documento_fiscal").Not.Nullable();
            Map(x => x.Id_Situacao_Documento_Fiscal, "id_situacao_documento_fiscal").Not.Nullable();
            Map(x => x.Id_Serie_Documento_Fiscal, "id_serie_documento_fiscal");
            Map(x => x.Numero_Documento_Fiscal, "numero_documento_fiscal").Not.Nullable();
            Map(x => x.Data_Hora_Emissao, "data_hora_emissao").Not.Nullable();
            Map(x => x.Data_Entrada_Saida, "data_entrada_saida").Not.Nullable();
            // Precision 12 and scale 2 allow ten digits before the decimal point and two after, so
            // the largest value is 9999999999.99. These settings shape generated schema and
            // decimal parameters, and the other monetary columns use the same pair.
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total_Desconto, "valor_total_desconto").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total_Itens, "valor_total_itens").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Tipo_Frete, "tipo_frete").Not.Nullable();
            Map(x => x.Id_Entidade_Transportadora, "id_entidade_transportadora");
            Map(x => x.Valor_Frete, "valor_frete").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Seguro, "valor_seguro").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Despesas_Acessorias, "valor_despesas_acessorias").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Icms, "valor_base_calculo_icms").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Icms, "valor_icms").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Icms_St, "valor_base_calculo_icms_st").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Icms_St, "valor_icms_st").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Ipi, "valor_ipi").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Id_Usuario_Cancelamento, "id_usuario_cancelamento");
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            Map(x => x.Nsu, "nsu");
            // Length sets the column size used in generated schema and string parameters. It is 80
            // characters here, and each text column below declares its own size.
            Map(x => x.Logradouro, "logradouro").Length(80);
            Map(x => x.Numero_Endereco, "numero_endereco").Length(7);
            Map(x => x.Bairro, "bairro").Length(80);
            Map(x => x.Cep, "cep").Length(8);
            Map(x => x.Id_Cidade, "id_cidade");
            Map(x => x.Fone_Ddd, "fone_ddd").Length(3);
            Map(x => x.Fone_Numero, "fone_numero").Length(10);
            Map(x => x.Quantidade, "quantidade").Not.Nullable();
            Map(x => x.Especie, "especie").Length(60);
            Map(x => x.Marca, "marca").Length(10).Not.Nullable();
            Map(x => x.Numero, "numero").Length(10).Not.Nullable();
            // Weights use precision 9 and scale 3, which leaves six integer digits: 123456.789
            // fits, while 1234567.0 does not.
            Map(x => x.Peso_Bruto, "peso_bruto").Precision(9).Scale(3).Not.Nullable();
            Map(x => x.Peso_Liquido, "peso_liquido").Precision(9).Scale(3).Not.Nullable();
            Map(x => x.Placa_Veiculo, "placa_veiculo").Length(7).Not.Nullable();
            Map(x => x.Uf_Placa_Veiculo, "uf_placa_veiculo").Length(2);
            Map(x => x.Id_Usuario_Emissao, "id_usuario_emissao").Not.Nullable();
            Map(x => x.Id_Local_Estoque, "id_local_estoque").Not.Nullable();
            Map(x => x.Id_Nfe_Unife, "id_nfe_unife");
            Map(x => x.Id_Lote_Unife, "id_lote_unife");
            Map(x => x.Protocolo_Autorizacao_Nfe, "protocolo_autorizacao_nfe").Length(15);
            Map(x => x.Protocolo_Cancelamento_Nfe, "protocolo_cancelamento_nfe").Length(15);
            Map(x => x.Status_Nfe, "status_nfe");
            Map(x => x.Motivo_Cancelamento, "motivo_cancelamento").Length(40);
            Map(x => x.Serie_Documento_Fiscal_Terceiros, "serie_documento_fiscal_terceiros").Length(4).Not.Nullable();
            Map(x => x.Subserie_Documento_Fiscal_Terceiros, "subserie_documento_fiscal_terceiros").Length(3).Not.Nullable();
            Map(x => x.Id_Nop_Cabecalho, "id_nop_cabecalho");
            Map(x => x.Id_Situacao_Tributaria_Icms_Cabecalho, "id_situacao_tributaria_icms_cabecalho");
            // Both 44-character key columns are not-null, so a row without a key still needs a
            // non-null string rather than null.
            Map(x => x.Chave_Documento_Fiscal, "chave_documento_fiscal").Length(44).Not.Nullable();
            Map(x => x.Chave_Documento_Fiscal_Referencia, "chave_documento_fiscal_referencia").Length(44).Not.Nullable();
            Map(x => x.Tipo_Conhecimento_Transporte, "tipo_conhecimento_transporte");
            Map(x => x.Tipo_Pagamento, "tipo_pagamento").Not.Nullable();
            Map(x => x.Situacao_Registro, "situacao_registro");
            Map(x => x.Situacao_Replicacao_Multiloja, "situacao_replicacao_multiloja").Not.Nullable();
            Map(x => x.Tipo_Emissao, "tipo_emissao").Not.Nullable();
            Map(x => x.Situacao_Replicacao, "situacao_replicacao");
            Map(x => x.Nfe_Cod_Motivo, "nfe_cod_motivo").Length(50);
            Map(x => x.Nfe_Motivo, "nfe_motivo").Length(255);
            Map(x => x.Registro_Excluido, "registro_excluido");
            Map(x => x.Id_Tabela_Preco, "id_tabela_preco");
            // With no Length or Not.Nullable, this column takes NHibernate's defaults for its type
            // and accepts null.
            Map(x => x.Serie_Nota_Pdv, "serie_nota_pdv");
        }
    }
}
