/*
 * Maps the general system settings entity to the parametros_gerais_sistema table so NHibernate can
 * load and save them. The settings cover e-mail server, central server and TEF connection data,
 * synchronization state, scale label rules, sales features, backup options and integration values.
 * Each property maps to one snake_case column named in the second argument. NHibernate reads this
 * mapping when the session factory is configured, so the lambdas must match the entity's property
 * names exactly.
 */
using FluentNHibernate.Mapping;
using System;
using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.Dominio.Mapeamento.Sistema
{
    /// <summary>
    /// Define a classe de mapeamento do banco de dados da SIS_Parametros_Gerais_Sistema
    /// </summary>
    public class SIS_Parametros_Gerais_SistemaMap : ClassMap<SIS_Parametros_Gerais_Sistema>
    {
        public SIS_Parametros_Gerais_SistemaMap()
        {
            Table("parametros_gerais_sistema");
            // Increment makes NHibernate compute the next key in the application as the highest
            // existing chave plus one; for example, with rows 1 and 2 present, the next insert
            // gets 3.
            Id(x => x.Chave, "chave").GeneratedBy.Increment();
            Map(x => x.Host_Servidor_Email, "host_servidor_email").Length(60);
            Map(x => x.Porta_Servidor_Email, "porta_servidor_email");
            Map(x => x.Conta_Autenticacao_Servidor_Email, "conta_autenticacao_servidor_email").Length(80);
            Map(x => x.Senha_Autenticacao_Servidor_Email, "senha_autenticacao_servidor_email").Length(64);
            Map(x => x.Modo_Operacao_Pdv, "modo_operacao_pdv");
            Map(x => x.Host_Servidor_Central, "host_servidor_central").Length(60);
            Map(x => x.Database_Servidor_Central, "database_servidor_central").Length(60);
            Map(x => x.Usuario_Servidor_Central, "usuario_servidor_central").Length(60);
            Map(x => x.Senha_Servidor_Central, "senha_servidor_central").Length(64);
            Map(x => x.Data_Ultima_Sincronizacao, "data_ultima_sincronizacao");
            Map(x => x.Situacao_Sincronizacao, "situacao_sincronizacao");
            Map(x => x.Situacao_Link_Remoto, "situacao_link_remoto");
            Map(x => x.Porta_Servidor_Central, "porta_servidor_central");
            Map(x => x.Caminho_Ixledor_Remoting, "caminho_ixledor_remoting").Length(60);
            Map(x => x.Host_Servidor_Tef, "host_servidor_tef").Length(60);
            Map(x => x.Porta_Servidor_Tef, "porta_servidor_tef");
            Map(x => x.Database_Labeltec, "database_labeltec").Length(60);
            Map(x => x.Usuario_Labeltec, "usuario_labeltec").Length(60);
            Map(x => x.Senha_Labeltec, "senha_labeltec").Length(60);
            Map(x => x.Database_Reportec, "database_reportec").Length(60);
            Map(x => x.Usuario_Reportec, "usuario_reportec").Length(60);
            Map(x => x.Senha_Reportec, "senha_reportec").Length(60);
            // Two columns hold the start and end of the range for reduced product codes; the
            // mapping stores them independently and does not relate one to the other.
            Map(x => x.Range_Produtos_Reduzidos_Inicial, "range_produtos_reduzidos_inicial");
            Map(x => x.Range_Produtos_Reduzidos_Final, "range_produtos_reduzidos_final");
            Map(x => x.Data_Ultima_Sincronizacao_Multiloja, "data_ultima_sincronizacao_multiloja");
            Map(x => x.Situacao_Sincronizacao_Multiloja, "situacao_sincronizacao_multiloja");
            Map(x => x.Operacao_Multiloja, "operacao_multiloja");
            Map(x => x.Autenticacao_Segura_Email, "autenticacao_segura_email");
            // These three scale-related columns have no length or nullability rule, so their
            // column types follow the property types.
            Map(x => x.Identificador_Produto_Pesavel, "identificador_produto_pesavel");
            Map(x => x.Caracteres_Codigo_Produto_Balanca, "caracteres_codigo_produto_balanca");
            Map(x => x.Tipo_Informacao_Etiqueta_Balanca, "tipo_informacao_etiqueta_balanca");
            // This is the only non-key column here marked not null; a length of 32 fits an MD5
            // digest written as hexadecimal (16 bytes, 2 characters each).
            Map(x => x.Hash_Md5_Paf_Ecf, "hash_md5_paf_ecf").Length(32).Not.Nullable();
            Map(x => x.Pre_Venda_Ativo, "pre_venda_ativo");
            Map(x => x.Pedido_Venda_Ativo, "pedido_venda_ativo");
            Map(x => x.Porta_Imporessora_Etiqueta, "porta_imporessora_etiqueta").Length(20);
            // Int32.MaxValue asks for the largest possible length, so the label layout is not cut
            // at a fixed size and the dialect can choose a large text type.
            Map(x => x.Lauoyt_Etiqueta_Padrao, "lauoyt_etiqueta_padrao").Length(Int32.MaxValue);
            Map(x => x.Data_Validade_Sistema, "data_validade_sistema");
            Map(x => x.Contrasenha_Portal, "contrasenha_portal").Length(60);
            Map(x => x.Integra_Modamix, "integra_modamix");
            // Default only adds a DEFAULT clause to generated DDL; an insert through NHibernate
            // still writes the entity's current property value.
            Map(x => x.Solicitar_Backup_Ao_Fechar, "solicitar_backup_ao_fechar").Default("True");
            Map(x => x.Caminho_Padrao_Backup, "caminho_padrao_backup").Length(500);
            // These last three columns set no Length, so their column sizes come from NHibernate
            // defaults for the property types.
            Map(x => x.IntegracaoLojaVirtualMacro, "integracao_loja_virtual_macro");
            Map(x => x.ApiKey, "api_key");
            Map(x => x.URL_Macro, "url_macro");
        }
    }

}
