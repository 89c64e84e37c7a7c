/*
 * Maps the service invoice entity to the nota_fiscal_servico table with Fluent NHibernate. The
 * constructor names the table, the key and each column, using many-to-one references for related
 * rows and lengths or decimal sizes where they are given. Besides referencing the tomador entity,
 * the map stores the tomador's name, documents, contact and address in this table's own tom_
 * columns. Totals and withholdings are kept as two-place decimals.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Nota_Fiscal_ServicoMap : ClassMap<FIS_Nota_Fiscal_Servico>
    {
        public FIS_Nota_Fiscal_ServicoMap()
        {
            Table("nota_fiscal_servico");

            // Native lets the database dialect pick the generator, such as an identity column or a
            // sequence, so callers leave the id unset and NHibernate obtains it when the row is
            // saved.
            Id(x => x.Id_Nota_Fiscal_Servico, "id_nota_fiscal_servico").GeneratedBy.Native();

            Map(x => x.Versao_Layout, "versao_layout").Length(5);
            // References maps a many-to-one: the column holds the related row's foreign key, and
            // the property exposes the related object, not the raw id.
            References(x => x.Modelo_Documento_Fiscal, "id_modelo_documento_fiscal");
            References(x => x.Serie_Documento_Fiscal, "id_serie_documento_fiscal");
            Map(x => x.Numero_Protocolo, "numero_protocolo").Length(50);
            Map(x => x.Data_Hora_Emissao, "data_hora_emissao");
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro");
            Map(x => x.Operacao, "operacao");
            Map(x => x.Chave_Documento_Fiscal, "chave_documento_fiscal").Length(124);
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            Map(x => x.Motivo_Cancelamento, "motivo_cancelamento").Length(40);
            Map(x => x.Numero_Protocolo_Cancelamento, "numero_protocolo_cancelamento").Length(50);
            References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");
            Map(x => x.Numero_Rps, "numero_rps");
            Map(x => x.Serie_Rps, "serie_rps").Length(50);
            Map(x => x.Data_Hora_Emissao_Rps, "data_hora_emissao_rps");
            Map(x => x.Ambiente, "ambiente");

            References(x => x.Filial_Prestador, "id_filial_prestador");

            // The tomador is referenced through id_entidade_tomador and also copied into the tom_
            // columns below. Those columns do not follow the referenced row, so changing one does
            // not change the other through this mapping.
            References(x => x.Entidade_Tomador, "id_entidade_tomador");
            Map(x => x.Tom_Nome, "tom_nome").Length(100);
            // Lengths 11 and 14 hold the digits of a CPF and a CNPJ without punctuation. A masked
            // CPF such as 000.000.000-00 takes 14 characters and would not fit in 11.
            Map(x => x.Tom_Cpf, "tom_cpf").Length(11);
            Map(x => x.Tom_Cnpj, "tom_cnpj").Length(14);
            Map(x => x.Tom_Email, "tom_email").Length(120);
            Map(x => x.Tom_Ie, "tom_ie").Length(15);
            Map(x => x.Tom_Im, "tom_im").Length(15);
            Map(x => x.Tom_Fone_Ddd, "tom_fone_ddd").Length(3);
            Map(x => x.Tom_Fone_Numero, "tom_fone_numero").Length(18);
            Map(x => x.Tom_Logradouro, "tom_logradouro").Length(100);
            Map(x => x.Tom_Numero, "tom_numero").Length(6);
            Map(x => x.Tom_Complemento, "tom_complemento").Length(100);
            Map(x => x.Tom_Bairro, "tom_bairro").Length(100);
            // The city appears three ways: a reference through tom_id_cidade, an IBGE code and a
            // description, each in its own column.
            References(x => x.Tom_Cidade, "tom_id_cidade");
            Map(x => x.Tom_Cod_Ibge_Cidade, "tom_cod_ibge_cidade");
            Map(x => x.Tom_Desc_Cidade, "tom_desc_cidade").Length(100);
            Map(x => x.Tom_Cep, "tom_cep").Length(8);
            Map(x => x.Tom_Cod_Ibge_Uf, "tom_cod_ibge_uf");
            Map(x => x.Tom_Sigla_Uf, "tom_sigla_uf").Length(10);
            Map(x => x.Tom_Cod_Ibge_Pais, "tom_cod_ibge_pais").Length(10);
            Map(x => x.Tom_Desc_Pais, "tom_desc_pais").Length(100);

            References(x => x.Entidade_Transportadora, "id_entidade_transportadora");

            // Precision 13 and scale 2 allow 11 digits before the point and 2 after, so the
            // largest value is 99999999999.99. Each total and withholding below uses the same
            // size.
            Map(x => x.Tot_Valor_Servico, "tot_valor_servico").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Reducao_Bc_Contrucao_Civil, "tot_valor_reducao_bc_contrucao_civil").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Desconto, "tot_valor_desconto").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Total_Nota, "tot_valor_total_nota").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Total_Liquido, "tot_valor_total_liquido").Precision(13).Scale(2);
            Map(x => x.Tot_Total_Aprox_Tributos, "tot_total_aprox_tributos").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Liq_Faturas, "tot_valor_liq_faturas").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Bc_Iss, "tot_valor_bc_iss").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Iss, "tot_valor_iss").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Bc_St_Iss, "tot_valor_bc_st_iss").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_St_Iss, "tot_valor_st_iss").Precision(13).Scale(2);

            Map(x => x.Ret_Ir, "ret_ir").Precision(13).Scale(2);
            Map(x => x.Ret_Pispasep, "ret_pispasep").Precision(13).Scale(2);
            Map(x => x.Ret_Cofins, "ret_cofins").Precision(13).Scale(2);
            Map(x => x.Ret_Csll, "ret_csll").Precision(13).Scale(2);
            Map(x => x.Ret_Inss, "ret_inss").Precision(13).Scale(2);

            Map(x => x.Prest_Regime_Trib, "prest_regime_trib").Length(2);
            Map(x => x.Modelo_Documento, "modelo_documento").Length(3);
            Map(x => x.Serie_Documento, "serie_documento").Length(3);
            Map(x => x.Numero_Nfse, "numero_nfse");
            // CustomSqlType declares the column as SQL text instead of a sized string, so no
            // Length is set for it.
            Map(x => x.Informacoes_Adicionais, "informacoes_adicionais").CustomSqlType("text");
            Map(x => x.Cod_Motivo, "cod_motivo").Length(100);
            Map(x => x.Motivo, "motivo").Length(255);
            Map(x => x.Numero_Lote, "numero_lote").Length(100);
            References(x => x.Configuracao_Filial_Cnae, "id_configuracao_filial_cnae");
            Map(x => x.Codigo_NOP, "codigo_nop");
            Map(x => x.Status_Nfse, "status_nfse");
            Map(x => x.Situacao_Transmissao_Nota, "situacao_transmissao_nota");
            // Mapped as a plain value, not a reference, so no related object is loaded through it.
            Map(x => x.Id_GRS_NFSe, "id_grs_nfse");
        }
    }
}
