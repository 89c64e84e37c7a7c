/*
 * Maps LGT_Configuracao_Preco_Produto to the configuracao_preco_produto table. It holds a
 * description, four expression strings (one per price kind) and a margin, and none of them is
 * required.
 */
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Mapeamento da classe LGT_Configuracao_Preco_Produto.
    /// </summary>
    public class LGT_Configuracao_Preco_ProdutoMap : ClassMap<LGT_Configuracao_Preco_Produto>
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LGT_Configuracao_Preco_ProdutoMap()
        {
            Table("configuracao_preco_produto");

            Id(x => x.Id_Configuracao_Preco_Produto, "id_configuracao_preco_produto").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(255);
            // Each expression is stored as text of up to 255 characters; this map only persists it
            // and never evaluates it.
            Map(x => x.Expressao_Preco_Aquisicao, "expressao_preco_aquisicao").Length(255);
            Map(x => x.Expressao_Preco_Custo, "expressao_preco_custo").Length(255);
            Map(x => x.Expressao_Preco_Varejo, "expressao_preco_varejo").Length(255);
            Map(x => x.Expressao_Preco_Atacado, "expressao_preco_atacado").Length(255);
            // Precision 12 with scale 2 leaves ten digits before the point, so the largest margin
            // that fits is 9999999999.99.
            Map(x => x.Margem, "margem").Precision(12).Scale(2);
        }
    }
}
