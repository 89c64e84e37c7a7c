/*
 * Maps COM_Lote_Comissao_Item_Nota_Fiscal to lote_comissao_item_nota_fiscal. Rows are keyed by
 * Entidade, Lote_Comissao, Nota_Fiscal and item sequence, with a required percentage and gross
 * amount.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Lote_Comissao_Item_Nota_FiscalMap : ClassMap<COM_Lote_Comissao_Item_Nota_Fiscal>
    {
        public COM_Lote_Comissao_Item_Nota_FiscalMap()
        {
            this.Table("lote_comissao_item_nota_fiscal");
            // The sequence is a plain value inside the key, so a single Nota_Fiscal gives one row
            // per item and per Entidade within a batch.
            this.CompositeId()
                .KeyReference(x => x.Entidade, "id_entidade")
                .KeyReference(x => x.Lote_Comissao, "id_lote_comissao")
                .KeyReference(x => x.Nota_Fiscal, "id_nota_fiscal")
                .KeyProperty(x => x.Sequencia_Item_Nota_Fiscal, "sequencia_item_nota_fiscal");
            this.Map(x => x.Percentual, "percentual").Precision(5).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Bruto_Comissao, "valor_bruto_comissao").Precision(12).Scale(2).Not.Nullable();
        }
    }
}
