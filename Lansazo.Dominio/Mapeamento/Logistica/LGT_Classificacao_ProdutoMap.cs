/*
 * Maps LGT_Classificacao_Produto to the classificacao_produto table with a native key, a required
 * description and the Inativo flag.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Mapeamento da classe LGT_Classificacao_Produto.
    /// </summary>
    public class LGT_Classificacao_ProdutoMap : ClassMap<LGT_Classificacao_Produto>
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LGT_Classificacao_ProdutoMap()
        {
            Table("classificacao_produto");

            Id(x => x.Id_Classificacao, "id_classificacao").GeneratedBy.Native();
            // A null Descricao is refused on save, and the generated column holds at most 255
            // characters.
            Map(x => x.Descricao, "descricao").Length(255).Not.Nullable();
            Map(x => x.Inativo, "inativo");
        }
    }
}
