/*
 * Maps comanda product lines to the comanda_produto table, with a generated key, quantity and
 * money columns, and many-to-one links to the comanda, product variation, stock address and
 * seller. Of these links, only the product variation is required.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Comercial;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Comanda_ProdutoMap : ClassMap<COM_Comanda_Produto>
    {
        public COM_Comanda_ProdutoMap()
        {
            Table("comanda_produto");

            //PK
            Id(x => x.Id_Comanda_Produto, "id_comanda_produto").GeneratedBy.Native();

            //Atributos
            Map(x => x.Codigo_Barras, "codigo_barras").Length(50);
            // Quantity keeps three decimals while the money columns keep two; numeric(12,3) allows
            // values up to 999999999.999.
            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3);
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(12).Scale(2);
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2);
            Map(x => x.Valor_Desconto_Total, "valor_desconto_total").Precision(12).Scale(2);
            Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(12).Scale(2);
            Map(x => x.Observacao, "observacao").Length(500);

            //fks
            References(x => x.Comanda, "id_comanda");
            // The product variation has a two-part key, so this link spans id_produto and
            // id_variacao, and both columns must be filled because the link is not nullable.
            References(x => x.Produto_Variacao).Columns(new string[] { "id_produto", "id_variacao" }).Not.Nullable();
            References(x => x.Endereco_Estoque, "id_endereco_estoque");
            References(x => x.Entidade_Vendedor, "id_entidade_vendedor");
        }
    }
}
