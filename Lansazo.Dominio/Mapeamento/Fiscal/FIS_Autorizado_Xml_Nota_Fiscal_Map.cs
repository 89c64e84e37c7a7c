/*
 * Maps the authorized-XML entity to table autorizado_xml_nota_fiscal with a native identity key;
 * unlike the edition mapping, it links to the issued note by id_nota_fiscal.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;

    using Lansazo.Dominio.Entidades.Fiscal;

    public class FIS_Autorizado_Xml_Nota_FiscalMap : ClassMap<FIS_Autorizado_Xml_Nota_Fiscal>
    {
        public FIS_Autorizado_Xml_Nota_FiscalMap()
        {
            Table("autorizado_xml_nota_fiscal");
            Id(x => x.Id_Autorizado_Xml_Nota_Fiscal, "id_autorizado_xml_nota_fiscal").GeneratedBy.Native();

            References(x => x.Nota_Fiscal, "id_nota_fiscal");

            // CNPJ and CPF lengths match the unpunctuated digit counts, 14 and 11.
            Map(x => x.CNPJ, "cnpj").Length(14);
            Map(x => x.CPF, "cpf").Length(11);
        }
    }
}
