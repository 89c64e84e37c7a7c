/*
 * Fluent NHibernate maps for MDFe and its four child entities, each on its own table with a native
 * database key. Links run only from child to parent. Driver, municipality and percurso rows carry
 * a non-nullable id_mdfe, and NF-e rows carry a non-nullable id_municipio_carga_descarga. MDFeMap
 * itself declares no collections. Column lengths follow the MDF-e field sizes, such as 44 for
 * access keys and 2 for state codes.
 */
using FluentNHibernate.Mapping;
using NHibernate.Type;
using QuariMex.Entidades;
using SelreNex.Dominio.Enumerados;

namespace QuariMex.Mapeamento
{
    public class MDFeMap : ClassMap<MDFe>
    {
        public MDFeMap()
        {
            Table("mdfe");
            Id(x => x.Id_Mdfe).GeneratedBy.Native().Column("id_mdfe");
            Map(x => x.Codigo_Uf_Emitente).Column("codigo_uf_emitente").Length(2);
            // Short codes map to plain numeric columns with no enum type, so values are stored as
            // assigned.
            Map(x => x.Ambiente).Column("ambiente");
            Map(x => x.Tipo_Emitente).Column("tipo_emitente");
            Map(x => x.Tipo_Transportador).Column("tipo_transportador");
            Map(x => x.Modelo).Column("modelo").Length(2);
            Map(x => x.Serie).Column("serie");
            Map(x => x.Numero).Column("numero");
            Map(x => x.Codigo_Numerico_Chave).Column("codigo_numerico_chave");
            Map(x => x.Digito_Verificador).Column("digito_verificador");
            Map(x => x.Modalidade).Column("modalidade");
            Map(x => x.Data_Hora_Emissao).Column("data_hora_emissao");
            Map(x => x.Tipo_Emissao).Column("tipo_emissao");
            Map(x => x.Processo_Emissao).Column("processo_emissao");
            Map(x => x.Versao_Processo).Column("versao_processo").Length(20);
            Map(x => x.Uf_Carregamento).Column("uf_carregamento").Length(2);
            Map(x => x.Uf_Descarregamento).Column("uf_descarregamento").Length(2);
            // Forty-four characters hold exactly one key. A printed key split into eleven groups
            // of four with spaces takes 54 characters and does not fit.
            Map(x => x.Chave_Acesso).Column("chave_acesso").Length(44);
            Map(x => x.Qrcode_MDFe).Column("qrcode_mdfe").Length(255);
            Map(x => x.Emitente_Cnpj).Column("emitente_cnpj").Length(14);
            Map(x => x.Emitente_Cpf).Column("emitente_cpf").Length(11);
            Map(x => x.Emitente_Ie).Column("emitente_ie").Length(14);
            Map(x => x.Emitente_Nome).Column("emitente_nome").Length(60);
            Map(x => x.Emitente_Fantasia).Column("emitente_fantasia").Length(60);
            Map(x => x.Emitente_Logradouro).Column("emitente_logradouro").Length(60);
            Map(x => x.Emitente_Numero).Column("emitente_numero").Length(60);
            Map(x => x.Emitente_Complemento).Column("emitente_complemento").Length(60);
            Map(x => x.Emitente_Bairro).Column("emitente_bairro").Length(60);
            Map(x => x.Emitente_Codigo_Municipio).Column("emitente_codigo_municipio");
            Map(x => x.Emitente_Nome_Municipio).Column("emitente_nome_municipio").Length(60);
            // CEP columns take 8 characters, so a CEP written with its hyphen (9 characters) does
            // not fit.
            Map(x => x.Emitente_Cep).Column("emitente_cep").Length(8);
            Map(x => x.Emitente_Uf).Column("emitente_uf").Length(2);
            // Phone sizes differ: 12 for the issuer here and 14 for the technical contact in
            // resp_tec_fone.
            Map(x => x.Emitente_Fone).Column("emitente_fone").Length(12);
            Map(x => x.Emitente_Email).Column("emitente_email").Length(60);
            Map(x => x.Rodo_RNTRC).Column("rodo_rntrc").Length(8);
            Map(x => x.Rodo_Tracao_Codigo).Column("rodo_tracao_codigo").Length(10);
            Map(x => x.Rodo_Tracao_Placa).Column("rodo_tracao_placa").Length(7);
            Map(x => x.Rodo_Tracao_Renavam).Column("rodo_tracao_renavam").Length(11);
            Map(x => x.Rodo_Tracao_Tara).Column("rodo_tracao_tara");
            Map(x => x.Rodo_Tracao_Capacidade_Kg).Column("rodo_tracao_capacidade_kg");
            Map(x => x.Rodo_Tracao_Capacidade_M3).Column("rodo_tracao_capacidade_m3");
            Map(x => x.Rodo_Tracao_Tipo_Rodado).Column("rodo_tracao_tipo_rodado");
            Map(x => x.Rodo_Tracao_Tipo_Carroceria).Column("rodo_tracao_tipo_carroceria");
            Map(x => x.Rodo_Tracao_Uf).Column("rodo_tracao_uf").Length(2);
            Map(x => x.Rodo_Prop_Cpf).Column("rodo_prop_cpf").Length(11);
            Map(x => x.Rodo_Prop_Cnpj).Column("rodo_prop_cnpj").Length(14);
            Map(x => x.Rodo_Prop_Rntrc).Column("rodo_prop_rntrc").Length(8);
            Map(x => x.Rodo_Prop_Nome).Column("rodo_prop_nome").Length(60);
            Map(x => x.Rodo_Prop_Ie).Column("rodo_prop_ie").Length(14);
            Map(x => x.Rodo_Prop_Uf).Column("rodo_prop_uf").Length(2);
            Map(x => x.Rodo_Prop_Tipo).Column("rodo_prop_tipo");
            Map(x => x.Tipo_Carga).Column("tipo_carga");
            Map(x => x.Cep_Carga).Column("cep_carga").Length(8);
            Map(x => x.Cep_Descarga).Column("cep_descarga").Length(8);
            Map(x => x.Total_Quantidade_CTe).Column("total_quantidade_cte");
            Map(x => x.Total_Quantidade_NFe).Column("total_quantidade_nfe");
            // Value keeps 13 digits before the point. Weight keeps four decimals, so 1234.5678
            // fits total_peso_carga exactly.
            Map(x => x.Total_Valor_Carga).Column("total_valor_carga").Precision(15).Scale(2);
            Map(x => x.Total_Unidade_Medida).Column("total_unidade_medida");
            Map(x => x.Total_Peso_Carga).Column("total_peso_carga").Precision(15).Scale(4);
            Map(x => x.Info_Fisco).Column("info_fisco").Length(2000);
            // The two information fields are the longest text columns, at 2000 and 5000
            // characters.
            Map(x => x.Info_Complementar).Column("info_complementar").Length(5000);
            Map(x => x.Resp_Tec_Cnpj).Column("resp_tec_cnpj").Length(14);
            Map(x => x.Resp_Tec_Contato).Column("resp_tec_contato").Length(60);
            Map(x => x.Resp_Tec_Email).Column("resp_tec_email").Length(60);
            Map(x => x.Resp_Tec_Fone).Column("resp_tec_fone").Length(14);
            Map(x => x.Codigo_Motivo).Column("codigo_motivo");
            Map(x => x.Motivo).Column("motivo").Length(255);
            Map(x => x.Numero_Recibo).Column("numero_recibo").Length(15);
            Map(x => x.Protocolo).Column("protocolo").Length(15);
            Map(x => x.Data_Hora_Autorizacao).Column("data_hora_autorizacao");
            // XmlDocType, from the imported NHibernate.Type namespace, maps the XmlDocument
            // properties to an XML column.
            Map(x => x.Xml_Envio).Column("xml_envio").CustomType<XmlDocType>();
            Map(x => x.Xml_Envio_Ret).Column("xml_envio_ret").CustomType<XmlDocType>();
        }
    }

    public class MDFe_CondutorMap : ClassMap<MDFe_Condutor>
    {
        public MDFe_CondutorMap()
        {
            Table("mdfe_condutor");
            Id(x => x.Id_Mdfe_Condutor).GeneratedBy.Native().Column("id_mdfe_condutor");
            Map(x => x.Cpf).Column("cpf").Length(11);
            Map(x => x.Nome).Column("nome").Length(60);
            // A non-nullable reference with no cascade. The driver's MDFe must already be
            // persistent in the session when this row is flushed, or NHibernate reports an unsaved
            // transient reference.
            References(x => x.MDFe).Column("id_mdfe").Not.Nullable();
        }
    }

    public class MDFe_Municipio_Carga_DescargaMap : ClassMap<MDFe_Municipio_Carga_Descarga>
    {
        public MDFe_Municipio_Carga_DescargaMap()
        {
            Table("mdfe_municipio_carga_descarga");
            Id(x => x.Id_Municipio_Carga_Descarga).GeneratedBy.Native().Column("id_municipio_carga_descarga");
            // Stores TipoMunicipio as its number, which alone splits load and unload rows in this
            // table. Renumbering the enum would reclassify stored rows.
            Map(x => x.Tipo_Municipio).Column("tipo_municipio").CustomType<TipoMunicipio>();
            // Seven characters, while MDFe keeps Emitente_Codigo_Municipio as an int, so matching
            // the two needs a conversion.
            Map(x => x.Codigo_Municipio).Column("codigo_municipio").Length(7);
            Map(x => x.Nome_Municipio).Column("nome_municipio").Length(60);
            References(x => x.MDFe).Column("id_mdfe").Not.Nullable();
        }
    }

    public class MDFe_Municipio_Descarga_NFeMap : ClassMap<MDFe_Municipio_Descarga_NFe>
    {
        public MDFe_Municipio_Descarga_NFeMap()
        {
            Table("mdfe_municipio_descarga_nfe");
            Id(x => x.Id_Mdfe_Municipio_Descarga_Nfe).GeneratedBy.Native().Column("id_mdfe_municipio_descarga_nfe");
            Map(x => x.Chave_Acesso_NFe).Column("chave_acesso_nfe").Length(44);
            // The second barcode is capped at 36 characters, and the re-delivery indicator is a
            // plain numeric column.
            Map(x => x.Segundo_Codigo_Barras).Column("segundo_codigo_barras").Length(36);
            Map(x => x.Indicador_Reentrega).Column("indicador_reentrega");
            // The only parent key is the municipality row, also with no cascade. Listing every
            // NF-e of one manifest means joining through mdfe_municipio_carga_descarga on id_mdfe.
            References(x => x.MDFe_Municipio_Carga_Descarga).Column("id_municipio_carga_descarga").Not.Nullable();
        }
    }

    public class MDFe_Uf_PercursoMap : ClassMap<MDFe_Uf_Percurso>
    {
        public MDFe_Uf_PercursoMap()
        {
            Table("mdfe_uf_percurso");
            Id(x => x.Id_Mdfe_Uf_Percurso).GeneratedBy.Native().Column("id_mdfe_uf_percurso");
            // One row per state crossed. No ordering column is mapped, so reading rows back does
            // not restore the order in which states were added.
            Map(x => x.Sigla_Uf).Column("sigla_uf").Length(2);
            References(x => x.MDFe).Column("id_mdfe").Not.Nullable();
        }
    }
}
