/*
 * Maps per-product entries of a price table onto tabela_preco_produto, holding a discount, a
 * discount type and retail and wholesale prices.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
	public class COM_Tabela_Preco_ProdutoMap : ClassMap<COM_Tabela_Preco_Produto>
	{
		public COM_Tabela_Preco_ProdutoMap()
		{
			Table("tabela_preco_produto");

			// Product and price table together form the key, so a product has at most one row per
			// table.
			CompositeId()
				.KeyReference(x => x.Produto, "id_produto")
				.KeyReference(x => x.Tabela_Preco, "id_tabela_preco");

			Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(5).Scale(2).Not.Nullable();
			Map(x => x.Tipo_Desconto_Tabela, "tipo_desconto_tabela");
            Map(x => x.Preco_Varejo, "preco_varejo").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Preco_Atacado, "preco_atacado").Precision(12).Scale(3).Not.Nullable();
		}
	}
}
