/*
 * Maps LGT_Estoque_Critico to the estoque_critico table, which holds minimum and maximum stock
 * quantities for a Produto_Variacao at a Filial.
 */
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Mapeamento da classe LGT_Estoque_Critico
    /// </summary>
    public class LGT_Estoque_CriticoMap : ClassMap<LGT_Estoque_Critico>
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LGT_Estoque_CriticoMap()
        {
            Table("estoque_critico");

            Id(x => x.Id_Estoque_Critico, "id_estoque_critico").GeneratedBy.Native();
            // Scale 3 keeps three decimals and precision 15 allows twelve digits before the point,
            // so a value like 12.345 round-trips exactly.
            Map(x => x.Quantidade_Estoque_Minimo, "quantidade_estoque_minimo").Precision(15).Scale(3);
            Map(x => x.Quantidade_Estoque_Maximo, "quantidade_estoque_maximo").Precision(15).Scale(3);
            // This is a two-column foreign key, and its column order must match the key order of
            // the referenced Produto_Variacao mapping.
            References(x => x.Produto_Variacao).Columns("id_produto", "id_variacao");
            References(x => x.Filial, "id_filial");
        }
    }
}
