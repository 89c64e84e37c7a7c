/*
 * Maps FIS_Item_Nota_Fiscal_Rastro to table item_nota_fiscal_rastro with a database-generated key;
 * every column except codigo_agregacao is required.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Item_Nota_Fiscal_RastroMap : ClassMap<FIS_Item_Nota_Fiscal_Rastro>
    {
        public FIS_Item_Nota_Fiscal_RastroMap()
        {
            Table("item_nota_fiscal_rastro");

            Id(x => x.Id_Item_Nota_Fiscal_Rastro, "id_item_nota_fiscal_rastro").GeneratedBy.Native();
            // The item's id spans two columns, so this foreign key uses both of them, in the order
            // of that composite id.
            References(x => x.Item_Nota_Fiscal).Columns("id_nota_fiscal", "sequencia_item_nota_fiscal").Not.Nullable();
            Map(x => x.Numero_Lote).Column("numero_lote").Not.Nullable();
            // Decimal(11,3) allows at most 8 integer digits and 3 decimals, for example
            // 12345678.125.
            Map(x => x.Quantidade_Lote).Column("quantidade_lote").Precision(11).Scale(3).Not.Nullable();
            Map(x => x.Data_Fabricacao).Column("data_fabricacao").Not.Nullable();
            Map(x => x.Data_Validade).Column("data_validade").Not.Nullable();
            Map(x => x.Codigo_Agregacao).Column("codigo_agregacao");
        }
    }
}
