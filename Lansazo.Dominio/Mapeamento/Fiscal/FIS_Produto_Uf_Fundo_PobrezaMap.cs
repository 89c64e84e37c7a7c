/*
 * Maps a Fundo_Pobreza value for one product and one Uf to table produto_uf_fundo_pobreza. Produto
 * (id_produto) and Uf (uf) are both required many-to-ones, so a row can't be saved without both.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Produto_Uf_Fundo_PobrezaMap : ClassMap<FIS_Produto_Uf_Fundo_Pobreza>
    {
        public FIS_Produto_Uf_Fundo_PobrezaMap()
        {
            this.Table("produto_uf_fundo_pobreza");
            this.Id(x => x.Id_Produto_Uf_Fundo_Pobreza)
                .Column("id_produto_uf_fundo_pobreza")
                .GeneratedBy.Native();
            this.References(x => x.Produto)
                .Column("id_produto")
                .Not.Nullable();
            this.References(x => x.Uf)
                .Column("uf")
                .Not.Nullable();
            // Precision 5 with scale 2 keeps values between -999.99 and 999.99.
            this.Map(x => x.Fundo_Pobreza)
                .Column("fundo_pobreza")
                .Precision(5)
                .Scale(2);
        }
    }
}
