/*
 * Maps variation tables onto tabela_variacao, holding a database-generated key and a required name
 * of at most 40 characters.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
	public class COM_Tabela_VariacaoMap : ClassMap<COM_Tabela_Variacao>
	{
		public COM_Tabela_VariacaoMap()
		{
			Table("tabela_variacao");

			Id(x => x.Id_Tabela_Variacao, "id_tabela_variacao").GeneratedBy.Native();
			Map(x => x.Nome, "nome").Length(40).Not.Nullable();
		}
	}
}
