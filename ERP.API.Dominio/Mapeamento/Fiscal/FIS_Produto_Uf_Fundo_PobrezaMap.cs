/*
 * Maps the fund value kept per product and state: both product and state are required references,
 * and the value has precision 5 and scale 2, so its range reaches 999.99.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Produto_Uf_Fundo_PobrezaMap : ClassMap<FIS_Produto_Uf_Fundo_Pobreza>
    {
        public FIS_Produto_Uf_Fundo_PobrezaMap()
        {
            Table("produto_uf_fundo_pobreza");

            Id(x => x.Id_Produto_Uf_Fundo_Pobreza, "id_produto_uf_fundo_pobreza").GeneratedBy.Native();

            References(x => x.Produto, "id_produto").Not.Nullable();
            References(x => x.Uf, "uf").Not.Nullable();
            Map(x => x.Fundo_Pobreza, "fundo_pobreza").Precision(5).Scale(2);
        }
    }
}
