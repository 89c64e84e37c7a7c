/*
 * Maps the logistic product registration to table cadastro_logistico_produto, keyed by product and
 * logistic unit code, with a required multiplier and a required measurement unit.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Cadastro_Logistico_ProdutoMap : FluentNHibernate.Mapping.ClassMap<LGT_Cadastro_Logistico_Produto>
    {
        public LGT_Cadastro_Logistico_ProdutoMap()
        {
            Table("cadastro_logistico_produto");
            // Two-column key: NHibernate identifies a row by the product and unit code pair
            // together.
            CompositeId()
                .KeyProperty(x => x.Id_Produto, "id_produto")
                .KeyProperty(x => x.Sigla_Unidade_Logistica, "sigla_unidade_logistica");

            // Precision 12 and scale 3 allow values up to 999999999.999.
            Map(x => x.Multiplicador, "multiplicador").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Inativo, "inativo");

            References(x => x.UnidadeMedida, "id_unidade_medida").Not.Nullable();

        }
    }
}
