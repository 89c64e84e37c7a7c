/*
 * Maps FIS_NFe_Xml to table nfe_xml, storing the XML together with its model, an optional
 * 44-character key and the XML type.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;
using NHibernate.Type;
using System;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_NFe_XmlMap : ClassMap<FIS_NFe_Xml>
    {
        public FIS_NFe_XmlMap()
        {
            Table("nfe_xml");

            Id(x => x.Id_NFe_Xml, "id_nfe_xml").GeneratedBy.Native();
            Map(x => x.Modelo_NFe).Column("modelo_nfe").Length(3).Not.Nullable();
            Map(x => x.Chave_NFe).Column("chave_nfe").Length(44);
            Map(x => x.Tipo_Xml).Column("tipo_xml").Not.Nullable();
            // XmlDocType converts between an XmlDocument property and the text held in the column.
            Map(x => x.Xml_NFe).Column("xml_nfe").CustomType<XmlDocType>().Not.Nullable();
        }
    }
}
