/*
 * Maps the consignacao_venda_nota_fiscal link table, where each row has its own native id and
 * joins one consignment to one Nota_Fiscal.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial {
    public class COM_Consignacao_Venda_Nota_FiscalMap : ClassMap<COM_Consignacao_Venda_Nota_Fiscal> {
        public COM_Consignacao_Venda_Nota_FiscalMap() {
            Table("consignacao_venda_nota_fiscal");
            Id(x => x.Id_Consignacao_Venda_Nota_Fiscal, "id_consignacao_venda_nota_fiscal").GeneratedBy.Native();

            // Neither reference is marked not-null.
            References(x => x.Consignacao_Venda, "id_consignacao_venda");
            References(x => x.Nota_Fiscal, "id_nota_fiscal");

        }
    }
}
