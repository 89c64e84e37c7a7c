/*
 * Maps price configuration rows in configuracao_preco_produto: a native key, a description, three
 * price expressions kept as text of up to 255 characters, and a margin. No column besides the key
 * is marked not-null, so any of them may be stored empty.
 */
namespace ERP.API.Dominio.Mapeamento.Logistica
{
    using ERP.API.Dominio.Entidades.Logistica;
    using FluentNHibernate.Mapping;

    public class LGT_Configuracao_Preco_ProdutoMap : ClassMap<LGT_Configuracao_Preco_Produto>
    {
        public LGT_Configuracao_Preco_ProdutoMap()
        {
            this.Table("configuracao_preco_produto");

            this.Id(x => x.Id_Configuracao_Preco_Produto, "id_configuracao_preco_produto").GeneratedBy.Native();

            this.Map(x => x.Descricao, "descricao")
                .Length(255);

            this.Map(x => x.Expressao_Preco_Custo, "expressao_preco_custo")
                .Length(255);

            this.Map(x => x.Expressao_Preco_Varejo, "expressao_preco_varejo")
                .Length(255);

            this.Map(x => x.Expressao_Preco_Atacado, "expressao_preco_atacado")
                .Length(255);

            // Precision 12 and scale 2 leave room for ten digits before the point and two after,
            // e.g. 1234567890.12.
            this.Map(x => x.Margem, "margem")
                .Precision(12)
                .Scale(2);
        }
    }
}
