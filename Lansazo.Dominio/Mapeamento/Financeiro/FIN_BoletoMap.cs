/*
 * Maps the boleto entity to the boleto table. The mapped values cover identifiers, dates, money
 * amounts, and billing and remittance settings, plus foreign keys to the payer, receivable
 * document, bank, account, boleto configuration and issuing branch. No property is marked
 * not-null, so any of these columns may be left empty when a row is saved. Money amounts use scale
 * 2, while the interest, IOF, fine and issue-fee values use scale 5.
 */
namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    using Lansazo.Dominio.Entidades.Financeiro;
    using Lansazo.Dominio.Entidades.Pessoas;

    using FluentNHibernate.Mapping;

    public class FIN_BoletoMap : ClassMap<FIN_Boleto>
    {
        public FIN_BoletoMap()
        {
            Table("boleto");
            // Native lets the database dialect choose how the key is produced, so the id comes
            // from the database and is not set in code.
            Id(x => x.Id_Boleto, "id_boleto").GeneratedBy.Native();
            Map(x => x.Nosso_Numero, "nosso_numero").Length(100);
            // Length 1 limits the check digit column to a single character.
            Map(x => x.Digito_Nosso_Numero, "digito_nosso_numero").Length(1);
            Map(x => x.Com_Registro, "com_registro");
            Map(x => x.Quitado, "quitado");
            Map(x => x.Carteira, "carteira").Length(50);
            Map(x => x.Sigla_Carteira, "sigla_carteira").Length(10);
            Map(x => x.Especie_Doc, "especie_doc").Length(255);
            Map(x => x.Data_Vencimento, "data_vencimento");
            Map(x => x.Data_Documento, "data_documento");
            Map(x => x.Data_Processamento_Boleto, "data_processamento_boleto");
            Map(x => x.Numero_Parcela, "numero_parcela");
            // Precision 12 with scale 2 leaves ten digits before the decimal point, so the largest
            // amount the column can hold is 9999999999.99.
            Map(x => x.Valor_Boleto, "valor_boleto").Precision(12).Scale(2);
            Map(x => x.Valor_Cobrado, "valor_cobrado").Precision(12).Scale(2);
            Map(x => x.Local_Pagamento, "local_pagamento").Length(255);
            Map(x => x.Quantidade_Moeda, "quantidade_moeda");
            Map(x => x.Valor_Moeda, "valor_moeda").Length(255);
            Map(x => x.Especie_Moeda, "especie_moeda").Length(255);
            Map(x => x.Moeda, "moeda");
            Map(x => x.Aceite, "aceite").Length(1);
            Map(x => x.Numero_Documento, "numero_documento").Length(100);
            Map(x => x.Valor_Desconto, "valor_desconto").Precision(12).Scale(2);
            // Scale 5 keeps five decimal places and leaves seven integer digits, so 1.23456 fits
            // but 12345678 does not.
            Map(x => x.Juros_Mora, "juros_mora").Precision(12).Scale(5);
            Map(x => x.Iof, "iof").Precision(12).Scale(5);
            Map(x => x.Abatimento, "abatimento").Precision(12).Scale(2);
            Map(x => x.Percentual_Multa, "percentual_multa").Precision(12).Scale(5);
            Map(x => x.Valor_Multa, "valor_multa").Precision(12).Scale(5);
            Map(x => x.Outros_Acrescimos, "outros_acrescimos").Precision(12).Scale(2);
            Map(x => x.Outros_Descontos, "outros_descontos").Precision(12).Scale(2);
            Map(x => x.Data_Juro_Mora, "data_juro_mora");
            Map(x => x.Data_Desconto, "data_desconto");
            Map(x => x.Data_Outros_Acrescimos, "data_outros_acrescimos");
            Map(x => x.Data_Outros_Descontos, "data_outros_descontos");
            Map(x => x.Instrucoes, "instrucoes");
            Map(x => x.Tem_Remessa, "tem_remessa");
            Map(x => x.Cod_Cedente, "cod_cedente").Length(50);
            // The property and column names differ here, as they also do for Taxa_Emissao, so SQL
            // written against the table must use dias_protesto.
            Map(x => x.Dias_Para_Protesto, "dias_protesto");
            Map(x => x.Data_Multa, "data_multa");
            Map(x => x.Ultimo_Num_Arq_Remessa, "ultimo_num_arq_remessa");
            Map(x => x.Num_Convenio, "num_convenio").Length(20);
            Map(x => x.Variacao_Carteira, "variacao_carteira").Length(5);
            Map(x => x.Codigo_Ocorrencia, "codigo_ocorrencia");
            Map(x => x.Dias_Multa, "dias_multa");
            Map(x => x.Taxa_Emissao, "taxa_emissao_boleto").Precision(12).Scale(5);
            Map(x => x.Data_Emissao, "data_emissao");
            Map(x => x.Juros_Fixos, "juros_fixos");
            Map(x => x.Url_Pdf, "url_pdf").Length(400);
            Map(x => x.Codigo_Integracao, "codigo_integracao").Length(80);
            Map(x => x.Situacao_Moderbank, "situacao_moderbank");
            Map(x => x.Dias_Recebimento, "dias_recebimento");
            Map(x => x.Caminho_Arquivo_Boleto, "caminho_arquivo_boleto");
            // Each reference is a many-to-one foreign key column, and none is marked not-null, so
            // a boleto can be saved without a payer, bank or account.
            References(x => x.Sacado, "id_sacado");
            References(x => x.Documento_Receber, "id_documento_receber");
            References(x => x.Banco, "id_banco");
            References(x => x.Conta, "id_conta");
            References(x => x.Config_Boleto, "id_config_boleto");
            References(x => x.Filial_Cedente, "id_cedente");
        }
    }
}
