/*
 * Holds a road-mode MDF-e as persistent data. MDFe flattens the ide, emit, rodo, prodPred, tot and
 * reply sections into one record. Four child classes carry the parts that repeat, and each points
 * upward through a many-to-one property. MDFe keeps no collections, so children are found by
 * querying on their parent. NF-e entries hang off a municipality row, not the MDFe itself, so they
 * reach the manifest through that row. Properties are virtual so NHibernate can build lazy-loading
 * proxies of these types.
 */
using System;
using System.Xml;
using Lansazo.Framework.Util;
using SelreNex.Dominio.Enumerados;

namespace QuariMex.Entidades
{
    /// <summary>
    /// Manifesto Eletrônico de Documentos Fiscais (MDF-e 3.00, modal rodoviário) - Representação do XML
    /// </summary>
    public class MDFe : IEntidade
    {
        /// <summary>
        /// Stays 0 until NHibernate inserts the row and takes the key the database generates.
        /// </summary>
        public virtual int Id_Mdfe { get; set; }

        // Identificação (ide)
        public virtual string Codigo_Uf_Emitente { get; set; }
        /// <summary>
        /// These short codes map to plain numbers with no enum type, so whatever value the caller
        /// sets is stored as given.
        /// </summary>
        public virtual short Ambiente { get; set; }
        public virtual short Tipo_Emitente { get; set; }
        public virtual short Tipo_Transportador { get; set; }
        public virtual string Modelo { get; set; }
        public virtual int Serie { get; set; }
        public virtual int Numero { get; set; }
        public virtual int Codigo_Numerico_Chave { get; set; }
        public virtual int Digito_Verificador { get; set; }
        public virtual short Modalidade { get; set; }
        /// <summary>
        /// Non-nullable, so a manifest that never had it set carries DateTime.MinValue instead of
        /// null, unlike Data_Hora_Autorizacao.
        /// </summary>
        public virtual DateTime Data_Hora_Emissao { get; set; }
        public virtual short Tipo_Emissao { get; set; }
        public virtual short Processo_Emissao { get; set; }
        public virtual string Versao_Processo { get; set; }
        public virtual string Uf_Carregamento { get; set; }
        public virtual string Uf_Descarregamento { get; set; }
        /// <summary>
        /// Stored as set: nothing in this class builds it from Codigo_Uf_Emitente, Serie, Numero,
        /// Codigo_Numerico_Chave or Digito_Verificador, so changing those leaves the key as it was.
        /// </summary>
        public virtual string Chave_Acesso { get; set; }
        public virtual string Qrcode_MDFe { get; set; }

        // Emitente (emit)
        public virtual string Emitente_Cnpj { get; set; }
        public virtual string Emitente_Cpf { get; set; }
        public virtual string Emitente_Ie { get; set; }
        public virtual string Emitente_Nome { get; set; }
        public virtual string Emitente_Fantasia { get; set; }
        public virtual string Emitente_Logradouro { get; set; }
        public virtual string Emitente_Numero { get; set; }
        public virtual string Emitente_Complemento { get; set; }
        public virtual string Emitente_Bairro { get; set; }
        /// <summary>
        /// An int here, while MDFe_Municipio_Carga_Descarga keeps its municipality code as a
        /// seven-character string, so comparing the two needs a conversion.
        /// </summary>
        public virtual int Emitente_Codigo_Municipio { get; set; }
        public virtual string Emitente_Nome_Municipio { get; set; }
        public virtual string Emitente_Cep { get; set; }
        public virtual string Emitente_Uf { get; set; }
        public virtual string Emitente_Fone { get; set; }
        public virtual string Emitente_Email { get; set; }

        // Modal rodoviário (rodo)
        public virtual string Rodo_RNTRC { get; set; }
        public virtual string Rodo_Tracao_Codigo { get; set; }
        /// <summary>
        /// Mapped to 7 characters, which fits a plate with no separator; a dash would make it 8.
        /// </summary>
        public virtual string Rodo_Tracao_Placa { get; set; }
        public virtual string Rodo_Tracao_Renavam { get; set; }
        public virtual int Rodo_Tracao_Tara { get; set; }
        public virtual int Rodo_Tracao_Capacidade_Kg { get; set; }
        public virtual int Rodo_Tracao_Capacidade_M3 { get; set; }
        public virtual short Rodo_Tracao_Tipo_Rodado { get; set; }
        public virtual short Rodo_Tracao_Tipo_Carroceria { get; set; }
        public virtual string Rodo_Tracao_Uf { get; set; }
        public virtual string Rodo_Prop_Cpf { get; set; }
        public virtual string Rodo_Prop_Cnpj { get; set; }
        public virtual string Rodo_Prop_Rntrc { get; set; }
        public virtual string Rodo_Prop_Nome { get; set; }
        public virtual string Rodo_Prop_Ie { get; set; }
        public virtual string Rodo_Prop_Uf { get; set; }
        public virtual short Rodo_Prop_Tipo { get; set; }

        // Produto predominante (prodPred)
        public virtual short Tipo_Carga { get; set; }
        public virtual string Cep_Carga { get; set; }
        public virtual string Cep_Descarga { get; set; }

        // Totais (tot)
        public virtual int Total_Quantidade_CTe { get; set; }
        public virtual int Total_Quantidade_NFe { get; set; }
        /// <summary>
        /// Precision 15 and scale 2 leave 13 digits before the point. Total_Peso_Carga uses scale 4
        /// and keeps 11, so a weight such as 1234.5678 fits exactly.
        /// </summary>
        public virtual decimal Total_Valor_Carga { get; set; }
        public virtual short Total_Unidade_Medida { get; set; }
        public virtual decimal Total_Peso_Carga { get; set; }

        // Informações adicionais e responsável técnico
        public virtual string Info_Fisco { get; set; }
        public virtual string Info_Complementar { get; set; }
        public virtual string Resp_Tec_Cnpj { get; set; }
        public virtual string Resp_Tec_Contato { get; set; }
        public virtual string Resp_Tec_Email { get; set; }
        public virtual string Resp_Tec_Fone { get; set; }

        // Retorno da SEFAZ
        public virtual int Codigo_Motivo { get; set; }
        public virtual string Motivo { get; set; }
        public virtual string Numero_Recibo { get; set; }
        public virtual string Protocolo { get; set; }
        /// <summary>
        /// Nullable, unlike Data_Hora_Emissao, so an unset value is stored as a database null.
        /// </summary>
        public virtual DateTime? Data_Hora_Autorizacao { get; set; }
        /// <summary>
        /// Whole XmlDocument objects, persisted through NHibernate's XmlDocType into an XML column.
        /// </summary>
        public virtual XmlDocument Xml_Envio { get; set; }
        public virtual XmlDocument Xml_Envio_Ret { get; set; }
    }

    /// <summary>
    /// Condutor do veículo de tração (rodo/veicTracao/condutor)
    /// </summary>
    public class MDFe_Condutor : IEntidade
    {
        public virtual int Id_Mdfe_Condutor { get; set; }
        /// <summary>
        /// The mapping makes this reference non-nullable, so a driver row cannot be saved without
        /// its manifest.
        /// </summary>
        public virtual MDFe MDFe { get; set; }
        public virtual string Cpf { get; set; }
        public virtual string Nome { get; set; }
    }

    /// <summary>
    /// Município de carregamento (ide/infMunCarrega) ou de descarregamento (infDoc/infMunDescarga)
    /// </summary>
    public class MDFe_Municipio_Carga_Descarga : IEntidade
    {
        public virtual int Id_Municipio_Carga_Descarga { get; set; }
        public virtual MDFe MDFe { get; set; }
        /// <summary>
        /// Load and unload municipalities share one table, and only this value tells the two kinds
        /// apart when they are read back.
        /// </summary>
        public virtual TipoMunicipio Tipo_Municipio { get; set; }
        public virtual string Codigo_Municipio { get; set; }
        public virtual string Nome_Municipio { get; set; }
    }

    /// <summary>
    /// NF-e entregue no município de descarregamento (infMunDescarga/infNFe)
    /// </summary>
    public class MDFe_Municipio_Descarga_NFe : IEntidade
    {
        public virtual int Id_Mdfe_Municipio_Descarga_Nfe { get; set; }
        /// <summary>
        /// Points to a municipality row, not to MDFe. The manifest is reached through that row's
        /// MDFe property.
        /// </summary>
        public virtual MDFe_Municipio_Carga_Descarga MDFe_Municipio_Carga_Descarga { get; set; }
        public virtual string Chave_Acesso_NFe { get; set; }
        public virtual string Segundo_Codigo_Barras { get; set; }
        public virtual short Indicador_Reentrega { get; set; }
    }

    /// <summary>
    /// UF de percurso (ide/infPercurso)
    /// </summary>
    public class MDFe_Uf_Percurso : IEntidade
    {
        public virtual int Id_Mdfe_Uf_Percurso { get; set; }
        public virtual MDFe MDFe { get; set; }
        public virtual string Sigla_Uf { get; set; }
    }
}
