/*
 * Maps FIS_NFe_Xml to the nfe_xml table. The document itself is stored in xml_nfe through
 * NHibernate's XmlDocType, which converts between an XmlDocument property and the column. Rows
 * keep their own delivery flags and external ids as plain columns, with no references to other
 * entities.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;
using NHibernate.Type;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_NFe_XmlMap : ClassMap<FIS_NFe_Xml>
    {
        public FIS_NFe_XmlMap()
        {
            Table("nfe_xml");
            Id(x => x.Id_NFe_Xml, "id_nfe_xml").GeneratedBy.Native();
            Map(x => x.Modelo_NFe, "modelo_nfe").Length(3).Not.Nullable();
            Map(x => x.Chave_NFe, "chave_nfe").Length(44);
            Map(x => x.Tipo_Xml, "tipo_xml").Not.Nullable();
            Map(x => x.Xml_NFe, "xml_nfe").CustomType<XmlDocType>();
            Map(x => x.Enviado_Sac_Fiscal, "enviado_sac_fiscal");
            Map(x => x.Situacao_Envio_Sac_Fiscal, "situacao_envio_sac_fiscal");
            // These defaults are literal text placed in generated DDL, so rows inserted without
            // these columns start as false.
            Map(x => x.Enviado_Dominio, "enviado_dominio").Not.Nullable().Default("false");
            Map(x => x.Processado_Dominio, "processado_dominio").Not.Nullable().Default("false");
            Map(x => x.Id_Xml_Dominio, "id_xml_dominio");
            Map(x => x.Caminho_Arquivo, "caminho_arquivo");
           
        }
    }
}
