/*
 * Maps FIL_Configuracao_Filial to the configuracao_filial table for FluentNHibernate: its key,
 * each scalar property with its column, size and type handling, and the many-to-one links to other
 * entities. The constructor only records declarations, which NHibernate reads when the session
 * factory is built. Enum-valued settings use CustomType with Nullable, so those columns may stay
 * empty. Referenced entities are resolved by NHibernate from their foreign-key columns.
 */
using System;

using FluentNHibernate;
using FluentNHibernate.Mapping;

using FluentNHibernate.Mapping.Providers;
using FluentNHibernate.MappingModel.ClassBased;
using NHibernate;
using NHibernate.Type;
using ERP.API.Dominio.Entidades.Geral.Filial;

namespace ERP.API.Dominio.Mapeamento.Geral.Filial
{
    public class FIL_Configuracao_FilialMap : ClassMap<FIL_Configuracao_Filial>
    {
        public FIL_Configuracao_FilialMap()
        {            
            Table("configuracao_filial");

            // Assigned means NHibernate never creates this key, so the caller must set Id_Filial
            // before the first save. The column has the same name as the key column of the filial
            // table.
            Id(x => x.Id_Filial, "id_filial").GeneratedBy.Assigned();

            // CustomType with the enum type sets how the value is converted to and from the
            // column, and Nullable lets the column stay empty.
            Map(x => x.Tipo_Preco_Venda, "tipo_preco_venda").CustomType<Enumerados.TipoPrecoVenda>().Nullable();
            Map(x => x.Codigo_Regime_Tributario, "codigo_regime_tributario").CustomType<Enumerados.CodigoRegimeTributario>().Nullable();

            // Precision 5 with scale 2 allows three digits before the point and two after. For
            // example, 1.65 fits, while any value of 1000 or more does not.
            Map(x => x.Aliquota_Pis, "aliquota_pis").Precision(5).Scale(2);

            Map(x => x.Aliquota_Cofins, "aliquota_cofins").Precision(5).Scale(2);

            Map(x => x.Alterna_Preco_Varejo_Atacado, "alterna_preco_varejo_atacado");

            Map(x => x.Horario_Verao_Ativado, "horario_verao_ativado");

            Map(x => x.Mensagem_Cupom_Fiscal, "mensagem_cupom_fiscal").Length(80);

            Map(x => x.Aliquota_Icms_Simples_Nacional, "aliquota_icms_simples_nacional").Precision(5).Scale(2);

            Map(x => x.Tipo_Tef, "tipo_tef");
            Map(x => x.Cupom_Mania_Ativo, "cupom_mania_ativo");
            Map(x => x.Forcar_Identificacao_Cliente_Pdv, "forcar_identificacao_cliente_pdv");
            Map(x => x.Minas_Legal_Ativo, "minas_legal_ativo");
            Map(x => x.Cod_Regra_Inc_Tributaria, "cod_regra_inc_tributaria").CustomType<Enumerados.RegimeIncidenciaTributaria>().Nullable();
            Map(x => x.Cod_Metodo_Apropr_Credito, "cod_metodo_apropr_credito").CustomType<Enumerados.MetodoApropriacaoCreditos>().Nullable();
            Map(x => x.Cod_Tipo_Contrib_Apurada, "cod_tipo_contrib_apurada").CustomType<Enumerados.TipoContribuicaoApurada>().Nullable();
            Map(x => x.Cod_Criterio_Escrituracao, "cod_criterio_escrituracao").CustomType<Enumerados.CriterioEscrituracaoApuracao>().Nullable();

            Map(x => x.Usar_Campo_Observacao, "usar_campo_observacao");
            Map(x => x.Texto_Campo_Observacao, "texto_campo_observacao").Length(500);
            Map(x => x.Tipo_Mensagem_Promocional, "tipo_mensagem_promocional");
            Map(x => x.ConcessaoCreditoDF, "ConcessaoCreditoDF");
            Map(x => x.Formato_Impressao, "formato_impressao").CustomType<Enumerados.FormatoImpressao>().Nullable();

            //NFE
            Map(x => x.Ambiente, "ambiente").CustomType<Enumerados.AmbienteNFe>().Nullable();
            Map(x => x.Arquivo_Certificado_Digital, "arquivo_certificado_digital").Length(255);
            Map(x => x.Senha_Certificado_Digital, "senha_certificado_digital").Length(80);
            // BinaryBlobType keeps the property's byte array in a binary large-object column.
            Map(x => x.Certificado_Digital, "certificado_digital").CustomType<NHibernate.Type.BinaryBlobType>();
            // The property and column names differ here, so raw SQL has to use the column name
            // versao.
            Map(x => x.Versao_Layout_NFe, "versao").CustomType<Enumerados.VersaoLayoutNfe>().Nullable();
            Map(x => x.Imagem_Logo, "imagem_logo").CustomType<NHibernate.Type.BinaryBlobType>();

            // Default only sets the column default in generated DDL. NHibernate inserts whatever
            // the entity holds, so a new entity has to set the property itself.
            Map(x => x.Email_Automatico_NFe, "email_nfe_automatico").Default("True");
            // CustomSqlType declares a text column instead of a sized string, with an empty string
            // as the schema default.
            Map(x => x.Mensagem_Padrao_Email_NFe, "texto_padrao_email_nfe").Default(string.Empty).CustomSqlType("text");

            Map(x => x.Texto_Observacao_Item_Icms_St, "texto_observacao_item_icms_st").Length(500);
            Map(x => x.Ambiente_Servico, "ambiente_servico").CustomType<Enumerados.AmbienteNFe>().Nullable();

            // The column is declared NOT NULL, and true is the database default for inserts that
            // omit it.
            Map(x => x.Consultar_Num_Serie_PDV, "consultar_num_serie_pdv").Not.Nullable().Default("true");

            Map(x => x.Enquadramento_Simples_Nacional, "enquadramento_simples_nacional").CustomType<Enumerados.EnquadramentoSimplesNacional>().Nullable();
            Map(x => x.Aliquota_Servico, "aliquota_servico").Precision(5).Scale(2);

            Map(x => x.URL_N49, "url_n49");
            Map(x => x.Merchant_ID, "merchant_id");
            // The column token does not match the property name Token_Api_Ibpt, so queries written
            // in SQL must use the column name.
            Map(x => x.Token_Api_Ibpt, "token");
            Map(x => x.Ultimo_NSU_NFe_Destinada, "ultimo_nsu_nfe_destinada");

            Map(x => x.Token_Api_Umovme, "token_api_umovme").Length(200);
            Map(x => x.Url_Api_Umovme, "url_api_umovme ").Length(200);
            Map(x => x.Integrar_Forca_Vendas, "integrar_forca_vendas ").Length(200);
            Map(x => x.Controlar_Estoque_PDV, "").Not.Nullable().Default("True");

            Map(x => x.Login_Inicial, "").Not.Nullable().Default("False");
            Map(x => x.Habilitar_Controle_Mesas, "").Not.Nullable().Default("False");

            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");

            Map(x => x.Permitir_Fechamento_Cego_Pdv, "permitir_fechamento_cego_pdv");

            //Estoque
            Map(x => x.Id_Local_Estoque_Consignacao, "id_local_estoque_consignacao").Nullable();
            Map(x => x.Id_Local_Estoque_Loja_Virtual, "id_local_estoque_loja_virtual").Nullable();
            Map(x => x.Id_Local_Estoque_Pedido_Venda, "id_local_estoque_pedido_venda").Nullable();
            Map(x => x.Id_Local_Estoque_Ordem_Servico, "id_local_ordem_servico").Nullable();

            //Outros
            Map(x => x.Codigo_Receita_UF, "codigo_receita_uf");

            // Each References call declares a many-to-one link: NHibernate reads the foreign-key
            // column and resolves it to the related entity, and Nullable allows the link to be
            // absent.
            References(x => x.ModeloDocumentoServico, "id_modelo_documento_servico").Nullable();
            References(x => x.Endereco_Estoque_Vendas, "id_endereco_estoque_vendas").Nullable();
            References(x => x.Situacao_Tributaria_Pis, "situacao_tributaria_pis").Nullable();
            References(x => x.Situacao_Tributaria_Cofins, "situacao_tributaria_cofins").Nullable();
            References(x => x.Regra_Tributacao, "id_regra_tributacao").Nullable();
            References(x => x.Situacao_Tributaria_Simples_Nacional, "id_situacao_tributaria_simples_nacional").Nullable();

            // Unlike the references above, these Nop links carry no nullability setting. Each
            // column holds the key of the entity loaded into that property.
            References(x => x.Nop_Venda_Geral, "id_nop_venda_geral");
            References(x => x.Nop_Devolucao_Compra, "id_nop_devolucao_compra");
            References(x => x.Nop_Venda_Ecf, "id_nop_venda_ecf");
            References(x => x.Nop_Saida_Consignacao, "id_nop_saida_consignacao");
            References(x => x.Nop_Saida_Transferencia, "id_nop_saida_transferencia");
            References(x => x.Nop_Compra_Geral, "id_nop_compra_geral");
            References(x => x.Nop_Devolucao_Venda, "id_nop_devolucao_venda");
            References(x => x.Nop_Entrada_Consignacao, "id_nop_entrada_consignacao");
            References(x => x.Nop_Entrada_Transferencia, "id_nop_entrada_transferencia");
            References(x => x.Nop_Saida_Remessa, "id_nop_saida_remessa");
            References(x => x.Nop_Entrada_Remessa, "id_nop_entrada_remessa");
            References(x => x.Nop_Entrada_Desdobramento, "id_nop_entrada_desdobramento");
            References(x => x.Nop_Saida_Desdobramento, "id_nop_saida_desdobramento");
            References(x => x.Nop_Saida_Perda_Desdobramento, "id_nop_saida_perda_desdobramento");
        }
    }
}
