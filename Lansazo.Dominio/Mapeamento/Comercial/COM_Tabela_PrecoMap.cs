/*
 * Maps price tables onto the tabela_preco table, including audit fields for who created and last
 * changed each row and when.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
	public class COM_Tabela_PrecoMap : ClassMap<COM_Tabela_Preco>
	{
		public COM_Tabela_PrecoMap()
		{
			Table("tabela_preco");

			Id(x => x.Id_Tabela_Preco, "id_tabela_preco").GeneratedBy.Native();
			Map(x => x.Nome, "nome").Length(40).Not.Nullable();
			Map(x => x.Codigo_Importacao, "codigo_importacao").Length(100);
			// Precision 5 and scale 2 allow values up to 999.99, such as 12.50.
			Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(5).Scale(2).Not.Nullable();
			Map(x => x.Ativo, "ativo").Not.Nullable();
			Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
			Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
			References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
			References(x => x.Usuario_Alteracao, "id_usuario_alteracao");
			// The string is used as the column default when NHibernate generates the schema; the
			// entity's own value is still written on insert.
			Map(x => x.Tipo_Acrescimo, "tipo_acrescimo").Not.Nullable().Default("false");
            Map(x => x.Tipo_Tabela_Preco, "tipo_tabela_preco");
		}
	}
}
