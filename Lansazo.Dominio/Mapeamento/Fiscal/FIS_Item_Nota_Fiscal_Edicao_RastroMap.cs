/*
 * Maps item_nota_fiscal_edicao_rastro to FIS_Item_Nota_Fiscal_Edicao_Rastro, a lot-tracking row
 * for an edicao invoice item. The row refers to the item through the composite chave_nota_fiscal
 * and sequencia_item_nota_fiscal key.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Item_Nota_Fiscal_Edicao_RastroMap
          : ClassMap<FIS_Item_Nota_Fiscal_Edicao_Rastro>
    {
        public FIS_Item_Nota_Fiscal_Edicao_RastroMap()
        {
            Table("item_nota_fiscal_edicao_rastro");
            Id(x => x.Id_Item_Nota_Fiscal_Edicao_Rastro, "id_item_nota_fiscal_edicao_rastro").GeneratedBy.Native();
            References(x => x.Item_Nota_Fiscal_Edicao).Columns("chave_nota_fiscal", "sequencia_item_nota_fiscal").Not.Nullable();
            Map(x => x.Numero_Lote, "numero_lote").Not.Nullable();
            // Precision 11 with scale 3 allows eight integer digits and three decimals, for
            // example 12345678.125.
            Map(x => x.Quantidade_Lote, "quantidade_lote").Precision(11).Scale(3).Not.Nullable();
            Map(x => x.Data_Fabricacao, "data_fabricacao").Not.Nullable();
            Map(x => x.Data_Validade, "data_validade").Not.Nullable();
            // Codigo_Agregacao is the only optional column; every other column is Not.Nullable.
            Map(x => x.Codigo_Agregacao, "codigo_agregacao");
        }
    }
}
