/*
 * Maps COM_Lote_Comissao_Item_Operacao_Pdv to lote_comissao_item_operacao_pdv, keyed by
 * Lote_Comissao, Item_Operacao_Pdv and Entidade together, with a required percentage and gross
 * amount.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Lote_Comissao_Item_Operacao_PdvMap : ClassMap<COM_Lote_Comissao_Item_Operacao_Pdv>
    {
        public COM_Lote_Comissao_Item_Operacao_PdvMap()
        {
            this.Table("lote_comissao_item_operacao_pdv");
            this.CompositeId()
                .KeyReference(x => x.Lote_Comissao, "id_lote_comissao")
                .KeyReference(x => x.Item_Operacao_Pdv, "id_item_operacao_pdv")
                .KeyReference(x => x.Entidade, "id_entidade");
            // At decimal 5,2 Percentual reaches 999.99, while the 12,2 gross amount reaches
            // 9,999,999,999.99.
            this.Map(x => x.Percentual, "percentual").Precision(5).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Bruto_Comissao, "valor_bruto_comissao").Precision(12).Scale(2).Not.Nullable();
        }
    }
}
