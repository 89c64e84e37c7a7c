/*
 * Maps the boleto configuration entity onto the configuracao_boleto table for NHibernate. The
 * constructor only records mapping rules and is read when Fluent NHibernate builds its
 * configuration, not on each query. Each Map call ties one property to one column. The three
 * References calls at the end turn the bank, account and branch properties into foreign-key
 * columns that load as separate entities.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    public class FIN_Configuracao_BoletoMap : ClassMap<FIN_Configuracao_Boleto>
    {
        public FIN_Configuracao_BoletoMap()
        {
            this.Table("configuracao_boleto");

            // Native lets the database dialect pick the key generator, such as an identity column
            // or a sequence, so the id is assigned on insert and not by application code.
            this.Id(x => x.Id_Config_Boleto, "id_config_boleto")
                .GeneratedBy.Native();

            this.Map(x => x.Descricao, "descricao").Length(255);
            this.Map(x => x.Com_Registro, "com_registro");
            this.Map(x => x.Cod_Especie_Doc, "cod_especie_doc");
            this.Map(x => x.Descricao_Esp_Docum, "descricao_esp_docum").Length(255);
            this.Map(x => x.Cod_Carteira, "cod_carteira").Length(255);
            this.Map(x => x.Descricao_Carteira, "descricao_carteira").Length(255);
            this.Map(x => x.Cod_Cedente, "cod_cedente").Length(255);
            this.Map(x => x.Local_Pagamento, "local_pagamento").Length(255);
            this.Map(x => x.Tipo_Cnab, "tipo_cnab");
            this.Map(x => x.Instrucoes, "instrucoes");
            this.Map(x => x.Dias_Para_Protesto, "dias_para_protesto");
            this.Map(x => x.Data_Multa, "data_multa");
            // Precision 12 with scale 2 leaves ten digits before the decimal point, so the largest
            // value that fits is 9999999999.99.
            this.Map(x => x.Juros_Por_Dia, "juros_por_dia").Precision(12).Scale(2);
            this.Map(x => x.Sigla_Carteira, "sigla_carteira").Length(10);
            this.Map(x => x.Num_Convenio, "num_convenio").Length(20);
            this.Map(x => x.Variacao_Carteira, "variacao_carteira").Length(5);
            this.Map(x => x.Sequencia_Nosso_Numero, "sequencia_nosso_numero");
            this.Map(x => x.Percentual_Multa, "percentual_multa");
            // The property and column names differ here, so renaming the property must leave this
            // column string unchanged.
            this.Map(x => x.Taxa_Emissao, "taxa_emissao_boleto");
            this.Map(x => x.Layout_Carne, "layout_carne");
            this.Map(x => x.Versao_Arquivo_Remessa, "versao_arquivo_remessa");
            this.Map(x => x.Versao_Lote_Remessa, "versao_lote_remessa");
            this.Map(x => x.Juros_Fixos, "juros_fixos");
            this.Map(x => x.Dias_Recebimento, "dias_recebimento");
            this.Map(x => x.Ativa, "ativa");
            // CustomType with the enum type replaces Fluent NHibernate's default enum handling,
            // and Nullable lets the column hold no emission type.
            this.Map(x => x.Tipo_Emissao_Boleto, "tipo_emissao_boleto").CustomType<Entidades.Enumerados.TipoEmissaoBoleto>().Nullable();
            this.Map(x => x.Versao_Webservice, "versao_webservice");
            this.Map(x => x.Ambiente, "ambiente");
            // Cliente_Id and Cliente_Secret are stored in client_id and client_secret, so the
            // column strings do not follow the property names.
            this.Map(x => x.Cliente_Id, "client_id");
            this.Map(x => x.Cliente_Secret, "client_secret");
            this.Map(x => x.Url_Arquivo_Crt, "url_arquivo_crt");
            this.Map(x => x.Url_Arquivo_Key, "url_arquivo_key");
            this.Map(x => x.Url_Arquivo_Certificado, "url_arquivo_certificado");
            this.Map(x => x.Senha_Certificado, "senha_certificado");

            // None of these three references is marked Not.Nullable, so a configuration can be
            // saved without a bank, account or branch.
            this.References(x => x.Banco, "id_banco");
            this.References(x => x.Conta, "id_conta");
            this.References(x => x.Filial, "id_filial");
        }

    }
}
