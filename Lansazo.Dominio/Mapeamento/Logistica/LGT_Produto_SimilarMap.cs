/*
 * Maps a similar-product link to table produto_similar, joining a parent product to a required
 * child variation with an optional type and observation.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_SimilarMap : FluentNHibernate.Mapping.ClassMap<LGT_Produto_Similar>
    {
        public LGT_Produto_SimilarMap()
        {
            Table("produto_similar");
            Id(x => x.Id_Produto_Similar, "id_produto_similar").GeneratedBy.Native();

            Map(x => x.Tipo_Similaridade, "tipo_similaridade");
            Map(x => x.Observacao, "observacao");

            References(x => x.Produto_Pai, "id_produto_pai");
            // The child variation is addressed by two columns, product and grade, matching the
            // composite identity of the variation entity, in that order.
            References(x => x.Produto_Variacao_Filho)
                .Columns("id_produto_filho", "id_produto_grade_filho")
                .Not.Nullable();
        }
    }
}
