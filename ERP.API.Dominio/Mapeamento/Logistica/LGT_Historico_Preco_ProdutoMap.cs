/*
 * Maps price history rows in historico_preco_produto, each recording cost, acquisition, sale and
 * wholesale prices with their matching updated values, a timestamp, the product and the user;
 * every column except the wholesale pair is required.
 */
namespace ERP.API.Dominio.Mapeamento.Logistica
{
    using ERP.API.Dominio.Entidades.Logistica;
    using FluentNHibernate.Mapping;

    public class LGT_Historico_Preco_ProdutoMap : ClassMap<LGT_Historico_Preco_Produto>
    {
        public LGT_Historico_Preco_ProdutoMap()
        {
            this.Table("historico_preco_produto");
            this.Id(x => x.Id_Historico_Preco_Produto, "id_historico_preco_produto").GeneratedBy.Native();

            // DECIMAIS
            this.Map(x => x.Preco_Custo, "preco_custo").Precision(13).Scale(3).Not.Nullable();
            this.Map(x => x.Preco_Custo_Atualizado, "preco_custo_atualizado").Not.Nullable();
            // Cost and acquisition keep three decimals (precision 13, e.g. 1234567890.123), while
            // sale prices keep two (precision 12, e.g. 1234567890.12).
            this.Map(x => x.Preco_Aquisicao, "preco_aquisicao").Precision(13).Scale(3).Not.Nullable();
            this.Map(x => x.Preco_Aquisicao_Atualizado, "preco_aquisicao_atualizado").Not.Nullable();
            this.Map(x => x.Preco_Venda, "preco_venda").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Preco_Venda_Atualizado, "preco_venda_atualizado").Not.Nullable();

            // DATA HORA
            this.Map(x => x.Data_Hora_Historico, "data_hora_historico").Not.Nullable();

            // Wholesale price and its updated value are nullable, so a history row may leave both
            // empty.
            this.Map(x => x.Preco_Venda_Atacado, "preco_venda_atacado").Precision(12).Scale(2);
            this.Map(x => x.Preco_Venda_Atacado_Atualizado, "preco_venda_atacado_atualizado");

            // REFERÊNCIA PARA TABELAS ESTRANGEIRAS
            this.References(x => x.Produto, "id_produto").Not.Nullable();
            this.References(x => x.Usuario_Historico, "id_usuario_historico").Not.Nullable(); ;
        }
    }
}
