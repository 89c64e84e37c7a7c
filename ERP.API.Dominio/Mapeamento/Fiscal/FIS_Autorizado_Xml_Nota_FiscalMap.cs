/*
 * Maps FIS_Autorizado_Xml_Nota_Fiscal to autorizado_xml_nota_fiscal, each row holding a CNPJ or
 * CPF and pointing to one FIS_Nota_Fiscal through id_nota_fiscal.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Autorizado_Xml_Nota_FiscalMap : ClassMap<FIS_Autorizado_Xml_Nota_Fiscal>
    {
        public FIS_Autorizado_Xml_Nota_FiscalMap()
        {
            Table("autorizado_xml_nota_fiscal");

            Id(x => x.Id_Autorizado_Xml_Nota_Fiscal).Column("id_autorizado_xml_nota_fiscal").GeneratedBy.Native();
            // Lengths 14 and 11 match the digit counts of a CNPJ and a CPF, which leaves no room
            // for punctuation.
            Map(x => x.CNPJ).Column("cnpj").Length(14);
            Map(x => x.CPF).Column("cpf").Length(11);

            References<FIS_Nota_Fiscal>(x => x.Nota_Fiscal).Column("id_nota_fiscal");
        }
    }
}
