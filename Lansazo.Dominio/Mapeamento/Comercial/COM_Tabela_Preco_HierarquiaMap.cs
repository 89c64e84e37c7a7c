/*
 * Maps a price table's discount for a product hierarchy onto tabela_preco_hierarquia.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
	public class COM_Tabela_Preco_HierarquiaMap : ClassMap<COM_Tabela_Preco_Hierarquia>
	{
		public COM_Tabela_Preco_HierarquiaMap()
		{
			Table("tabela_preco_hierarquia");

			// The key is the pair of both references, so each hierarchy appears at most once per
			// price table.
			CompositeId()
				.KeyReference(x => x.Hierarquia_Produto, "id_hierarquia_produto")
				.KeyReference(x => x.Tabela_Preco, "id_tabela_preco");

			Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(5).Scale(2).Not.Nullable();

		}
	}
}
