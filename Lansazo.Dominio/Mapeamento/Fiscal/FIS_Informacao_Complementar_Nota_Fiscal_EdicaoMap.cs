using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	/// <summary>
	/// Mapeamento de uma informação complementar da Nota Fiscal que será editada.
	/// </summary>
    public class FIS_Informacao_Complementar_Nota_Fiscal_EdicaoMap : ClassMap<FIS_Informacao_Complementar_Nota_Fiscal_Edicao>
    {
		/// <summary>
		/// Construtor do FIS_Informacao_Complementar_Nota_Fiscal_EdicaoMap.
		/// </summary>
        public FIS_Informacao_Complementar_Nota_Fiscal_EdicaoMap()
        {
			Table("informacao_complementar_nota_fiscal_edicao");

			// Ids are generated separately from the non-edit table despite the shared column name.
			Id(x => x.Id_Informacao_Complementar, "id_informacao_complementar").GeneratedBy.Native();

			// The note is identified only by this key string of up to 20 characters, not by a
			// mapped reference, so no link to the note entity is enforced.
			Map(x => x.Chave_Nota_Fiscal, "chave_nota_fiscal").Length(20).Not.Nullable();
			Map(x => x.Texto, "texto").Length(5000).Not.Nullable();
        }
    }
}
