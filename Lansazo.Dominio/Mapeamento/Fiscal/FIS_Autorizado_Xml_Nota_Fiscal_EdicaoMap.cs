/*
 * Maps the edition-side authorized-XML entity to table autorizado_xml_nota_fiscal_edicao with
 * FluentNHibernate, keyed by a database-native identity and linked to its note edition through
 * chave_nota_fiscal.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;

    using Lansazo.Dominio.Entidades.Fiscal;

	public class FIS_Autorizado_Xml_Nota_Fiscal_EdicaoMap : ClassMap<FIS_Autorizado_Xml_Nota_Fiscal_Edicao>
	{
		public FIS_Autorizado_Xml_Nota_Fiscal_EdicaoMap()
		{
			Table("autorizado_xml_nota_fiscal_edicao");
			Id(x => x.Id_Autorizado_Xml_Nota_Fiscal_Edicao, "id_autorizado_xml_nota_fiscal_edicao").GeneratedBy.Native();

			References(x => x.Nota_Fiscal_Edicao, "chave_nota_fiscal");

			// The 14 and 11 limits fit unformatted CNPJ and CPF numbers; a punctuated CPF such as
			// 000.000.000-00 is 14 characters and would not fit.
			Map(x => x.CNPJ, "cnpj").Length(14);
			Map(x => x.CPF, "cpf").Length(11);
		}
	}
}
