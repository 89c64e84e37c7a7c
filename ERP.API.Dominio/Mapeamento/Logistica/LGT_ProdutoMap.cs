/*
 * Maps the product entity onto the produto table with Fluent NHibernate. Each call sets the column
 * NHibernate reads and writes and how that column is declared when the schema is built from these
 * mappings. Properties chained with Not.Nullable must hold a value on save, and the rest accept
 * null. Scalar columns come first, then the fields in the Campos Criados region, then the
 * many-to-one links, and last the synonym collection.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    internal class LGT_ProdutoMap: ClassMap<LGT_Produto>
    {
        public LGT_ProdutoMap()
        {
            Table("produto");

            // Assigned means NHibernate never generates Id_Produto, so the caller must set it
            // before saving.
            Id(x => x.Id_Produto)
                .Column("id_produto")
                .GeneratedBy.Assigned();

            // Length only sizes the declared column, so nome becomes a 60-character column and
            // referencia_interna_produto below a 20-character one.
            Map(x => x.Nome).Column("nome").Length(60).Not.Nullable();
            Map(x => x.Situacao).Column("situacao").Not.Nullable();
            Map(x => x.Tipo_Variacao).Column("tipo_variacao").Not.Nullable();
            Map(x => x.Referencia_Interna_Produto).Column("referencia_interna_produto").Length(20).Not.Nullable();
            // Precision is the total number of digits and Scale the decimals. The cost and
            // acquisition prices therefore take up to 9999999999.999, and the sale prices below
            // keep two decimals with the same 10 integer digits (12 - 2).
            Map(x => x.Preco_Custo).Column("preco_custo").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Preco_Aquisicao).Column("preco_aquisicao").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Preco_Venda).Column("preco_venda").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Preco_Venda_Atacado).Column("preco_venda_atacado").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Cod_Mercadoria).Column("cod_mercadoria");
            Map(x => x.Tributacao_Pis_Diferenciada).Column("tributacao_pis_diferenciada").Not.Nullable();
            // The PIS, COFINS and IPI rates use precision 5 and scale 2, so the largest value they
            // can hold is 999.99.
            Map(x => x.Aliquota_Pis).Column("aliquota_pis").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Tributacao_Cofins_Diferenciada).Column("tributacao_cofins_diferenciada").Not.Nullable();
            Map(x => x.Aliquota_Cofins).Column("aliquota_cofins").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Aliquota_Ipi).Column("aliquota_ipi").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Origem_Produto).Column("origem_produto").Not.Nullable();

            Map(x => x.Tipo_Item).Column("tipo_item").Not.Nullable();

            // In the nutrition fields, quantities use scale 1 (up to 9999.9) and each _Percentual
            // column uses scale 2 (up to 999.99). All of them are required.
            Map(x => x.Descricao_Porcao).Column("descricao_porcao").Length(35).Not.Nullable();
            Map(x => x.Valor_Energetico).Column("valor_energetico").Not.Nullable();
            Map(x => x.Valor_Energetico_Percentual).Column("valor_energetico_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Carboidratos).Column("quantidade_carboidratos").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Carboidratos_Percentual).Column("quantidade_carboidratos_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Proteinas).Column("quantidade_proteinas").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Proteinas_Percentual).Column("quantidade_proteinas_percentual").Precision(5).Scale(2).Not.Nullable();

            Map(x => x.Quantidade_Gorduras_Totais).Column("quantidade_gorduras_totais").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Totais_Percentual).Column("quantidade_gorduras_totais_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Saturadas).Column("quantidade_gorduras_saturadas").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Saturadas_Percentual).Column("quantidade_gorduras_saturadas_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Trans).Column("quantidade_gorduras_trans").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Trans_Percentual).Column("quantidade_gorduras_trans_percentual").Precision(5).Scale(2).Not.Nullable();

            Map(x => x.Quantidade_Fibra_Alimentar).Column("quantidade_fibra_alimentar").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Fibra_Alimentar_Percentual).Column("quantidade_fibra_alimentar_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Sodio).Column("quantidade_sodio").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Sodio_Percentual).Column("quantidade_sodio_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Dias_Validade).Column("dias_validade").Not.Nullable();
            Map(x => x.Receita).Column("receita").Length(250).Not.Nullable();
            Map(x => x.Informacao_Adicional).Column("informacao_adicional").Length(1024).Not.Nullable();

            // Data_Hora_Cadastro is required, while Data_Hora_Alteracao may stay null, as
            // Usuario_Alteracao may further down.
            Map(x => x.Data_Hora_Cadastro).Column("data_hora_cadastro").Not.Nullable();
            Map(x => x.Data_Hora_Alteracao).Column("data_hora_alteracao");
            Map(x => x.Codigo_Importacao).Column("codigo_importacao").Length(200);




            // true.ToString() yields "True", which becomes the column default only in the declared
            // schema. NHibernate's own inserts still send the property's value.
            Map(x => x.Integrar_Tablet)
                .Column("integrar_tablet")
                .Not.Nullable()
                .Default(true.ToString());

            #region Campos Criados

            // No mapping in this region marks a column as required. Column names do not always
            // match the property: perc_red_bc_icms, peso_volume, tipo_peso_volume, and controlar_
            // for the Controla_ flags.
            Map(x => x.CEST).Column("cest").Length(7);
            Map(x => x.Percentual_Reducao_BC_Icms).Column("perc_red_bc_icms");
            Map(x => x.Codigo_Anp).Column("codigo_anp").Length(150);
            Map(x => x.Percentual_GLP).Column("percentual_glp").Precision(7).Scale(4);
            Map(x => x.Percentual_GNN).Column("percentual_gnn").Precision(7).Scale(4);
            Map(x => x.Percentual_GNI).Column("percentual_gni").Precision(7).Scale(4);
            Map(x => x.Valor_Partida).Column("valor_partida").Precision(15).Scale(2);
            Map(x => x.Largura).Column("largura");
            Map(x => x.Altura).Column("altura");
            Map(x => x.Comprimento).Column("comprimento");
            Map(x => x.Volume).Column("volume");
            Map(x => x.Peso).Column("peso_volume");
            Map(x => x.Tipo_Dimensao).Column("tipo_dimensao");
            Map(x => x.Enviar_Balanca).Column("enviar_balanca");
            Map(x => x.Tipo_Peso).Column("tipo_peso_volume");
            Map(x => x.Id_Forca_Vendas).Column("id_forca_vendas");
            Map(x => x.Descricao_Loja_Virtual).Column("descricao_loja_virtual");
            // CustomType with the enum type stores the value as its underlying number instead of
            // Fluent NHibernate's default of the member name, and Nullable allows a missing
            // indicator.
            Map(x => x.Indicador_Escala).Column("indicador_escala").CustomType<Enumerados.IndicadorEscala>().Nullable();
            Map(x => x.Cnpj_Fabricante).Column("cnpj_fabricante");
            Map(x => x.Codigo_Beneficio_Fiscal).Column("codigo_beneficio_fiscal");
            Map(x => x.Descricao_Anp).Column("descricao_anp");
            Map(x => x.Controla_Estoque_Produto_Acabado).Column("controlar_estoque_produto_acabado");
            Map(x => x.Quantidade_Preco_Atacado).Column("quantidade_preco_atacado").Precision(15).Scale(4);

            Map(x => x.Unidade_Tributavel).Column("unidade_tributavel");
            Map(x => x.Quantidade_Tributavel).Column("quantidade_tributavel").Precision(15).Scale(4);


            // The unit values keep six decimals with 14 integer digits, the totals keep two
            // decimals with 13, and the quantity below keeps three decimals with 17.
            Map(x => x.Valor_Unitario_Bc_Icms_St_Compra)
                .Column("valor_unitario_bc_icms_st_compra")
                .Precision(20)
                .Scale(6);

            Map(x => x.Valor_Total_Bc_Icms_St_Compra)
                .Column("valor_total_bc_icms_st_compra")
                .Precision(15)
                .Scale(2);

            Map(x => x.Quantidade_Icms_St_Compra)
                .Column("quantidade_icms_st_compra")
                .Precision(20)
                .Scale(3);

            Map(x => x.Valor_Unitario_Icms_St_Compra)
                .Column("valor_unitario_icms_st_compra")
                .Precision(20)
                .Scale(6);

            Map(x => x.Valor_Total_Icms_St_Compra)
                .Column("valor_total_icms_st_compra")
                .Precision(15)
                .Scale(2);

            Map(x => x.Controla_Lote_Validade).Column("controlar_lote_validade");

            Map(x => x.Controla_Numero_Serie).Column("controlar_numero_serie");

            #endregion Campos Criados

            // Each References is a many-to-one through the named foreign-key column and loads
            // lazily unless a query fetches it. Supplier, brand, unit, hierarchy, NCM, creating
            // user and IPI situation are required. Nop_Venda, the altering user, both variation
            // tables and the PIS and COFINS situations may be null.
            References(x => x.Pessoa_Fornecedor).Column("id_entidade_fornecedor").Not.Nullable();
            References(x => x.Marca_Produto).Column("id_marca_produto").Not.Nullable();
            References(x => x.Unidade_Medida).Column("id_unidade_medida").Not.Nullable();
            References(x => x.Hierarquia_Produto).Column("id_hierarquia_produto").Not.Nullable();
            References(x => x.Nop_Venda).Column("id_nop_venda");
            References(x => x.Ncm).Column("id_ncm").Not.Nullable();
            References(x => x.Usuario_Cadastro).Column("id_usuario_cadastro").Not.Nullable();
            References(x => x.Usuario_Alteracao).Column("id_usuario_alteracao");
            References(x => x.Tabela_Variacao_A).Column("id_tabela_variacao_a");
            References(x => x.Tabela_Variacao_B).Column("id_tabela_variacao_b");
            References(x => x.Situacao_Tributaria_Pis).Column("id_situacao_tributaria_pis");
            References(x => x.Situacao_Tributaria_Cofins).Column("id_situacao_tributaria_cofins");
            References(x => x.Situacao_Tributaria_Ipi).Column("id_situacao_tributaria_ipi").Not.Nullable();
            // Synonym rows point to the product through id_produto, and Cascade.All saves, updates
            // and deletes them along with the product. Because the collection is not inverse,
            // NHibernate writes id_produto on those rows itself. Removing an item from the
            // collection clears that key instead of deleting the row.
            HasMany(x => x.ProdutoSinonios)
                           .KeyColumns.Add("id_produto")
                           .Cascade.All();
        }
    }
}
