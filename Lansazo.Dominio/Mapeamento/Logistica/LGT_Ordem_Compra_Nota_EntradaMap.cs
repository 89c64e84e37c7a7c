/*
 * Maps the ordem_compra_nota_entrada link table, which pairs a purchase order with a fiscal note.
 * An order can therefore relate to several notes, and a note to several orders.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;


namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Ordem_Compra_Nota_EntradaMap : ClassMap<LGT_Ordem_Compra_Nota_Entrada>
    {
        public LGT_Ordem_Compra_Nota_EntradaMap()
        {
            Table("ordem_compra_nota_entrada");
            Id(x => x.Id_Ordem_Compra_Nota_Entrada, "id_ordem_compra_nota_entrada").GeneratedBy.Native();

            References(x => x.Ordem_Compra, "id_ordem_compra");
            // Neither reference is marked Not.Nullable.
            References(x => x.Nota_Fiscal, "id_nota_fiscal");
        }
    }

}
