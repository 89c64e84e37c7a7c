/*
 * Maps the LGT_Produto entity onto the "produto" table with FluentNHibernate. The constructor sets
 * up the mapping in one pass: the key, the scalar columns and their lengths, precisions and
 * nullability, the foreign keys to related entities, and three child collections joined back
 * through id_produto. The class holds no state and has no other members. NHibernate uses this
 * setup when it loads, saves and deletes products. If schema generation is used, it also uses
 * these lengths, scales and nullability rules to build the table.
 */
using System;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Food;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_ProdutoMap : FluentNHibernate.Mapping.ClassMap<LGT_Produto>
    {
        public LGT_ProdutoMap()
        {
            Table("produto");
            // The key is Assigned, so NHibernate never generates it. The code must set Id_Produto
            // before the first save. Two products given the same value collide on the same row.
            Id(x => x.Id_Produto, "id_produto").GeneratedBy.Assigned();

            // Length(120) limits the column to 120 characters when the schema is generated.
            // Not.Nullable also makes NHibernate reject a null Nome before it writes the row.
            Map(x => x.Nome, "nome").Length(120).Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Id_Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable(); 
            // The audit pair is set up unevenly on purpose. The creating user and timestamp are
            // required, but the altering user and timestamp may stay null until the row is first
            // changed.
            Map(x => x.Id_Usuario_Alteracao, "id_usuario_alteracao");

            // Only the variation type is required. Either variation table reference may be null,
            // for example when a product has only one variation or none.
            Map(x => x.Tipo_Variacao, "tipo_variacao").Not.Nullable();
            Map(x => x.Id_Tabela_Variacao_A, "id_tabela_variacao_a");
            Map(x => x.Id_Tabela_Variacao_B, "id_tabela_variacao_b");

            Map(x => x.Referencia_Interna_Produto, "referencia_interna_produto").Length(100).Not.Nullable();
            // Precision 13 with scale 3 leaves 10 digits before the decimal point, so the largest
            // value is 9,999,999,999.999. The two sale prices below use precision 12, which allows
            // one digit less (999,999,999.999).
            Map(x => x.Preco_Custo, "preco_custo").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Preco_Aquisicao, "preco_aquisicao").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Preco_Venda, "preco_venda").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Preco_Venda_Atacado, "preco_venda_atacado").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Cod_Mercadoria, "cod_mercadoria");
            // The NCM is stored as a required string of at most 10 characters, not as a number.
            // Any leading zeros are kept as typed.
            Map(x => x.Id_Ncm, "id_ncm").Length(10).Not.Nullable(); 
            Map(x => x.Tributacao_Pis_Diferenciada, "tributacao_pis_diferenciada").Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Pis, "id_situacao_tributaria_pis");
            // Precision 5 with scale 2 limits each PIS, COFINS and IPI rate to 999.99. A rate such
            // as 1.65 is stored exactly.
            Map(x => x.Aliquota_Pis, "aliquota_pis").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Tributacao_Cofins_Diferenciada, "tributacao_cofins_diferenciada").Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Cofins, "id_situacao_tributaria_cofins");
            Map(x => x.Aliquota_Cofins, "aliquota_cofins").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Ipi, "id_situacao_tributaria_ipi").Not.Nullable();
            Map(x => x.Aliquota_Ipi, "aliquota_ipi").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Cod_Enquadramento_Ipi, "cod_enquadramento_ipi").Length(10);
            Map(x => x.Origem_Produto, "origem_produto").Not.Nullable();
            Map(x => x.Tipo_Item, "tipo_item").Not.Nullable(); 

            // The nutrition block requires every amount and percentage, so a product with no
            // nutrition label still needs zeros here to be saved. Amounts use scale 1 (up to
            // 9999.9) and percentages use scale 2 (up to 999.99).
            Map(x => x.Descricao_Porcao, "descricao_porcao").Length(35).Not.Nullable();
            Map(x => x.Valor_Energetico, "valor_energetico").Not.Nullable();
            Map(x => x.Valor_Energetico_Percentual, "valor_energetico_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Carboidratos, "quantidade_carboidratos").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Carboidratos_Percentual, "quantidade_carboidratos_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Proteinas, "quantidade_proteinas").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Proteinas_Percentual, "quantidade_proteinas_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Totais, "quantidade_gorduras_totais").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Totais_Percentual, "quantidade_gorduras_totais_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Saturadas, "quantidade_gorduras_saturadas").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Saturadas_Percentual, "quantidade_gorduras_saturadas_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Trans, "quantidade_gorduras_trans").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Gorduras_Trans_Percentual, "quantidade_gorduras_trans_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Fibra_Alimentar, "quantidade_fibra_alimentar").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Fibra_Alimentar_Percentual, "quantidade_fibra_alimentar_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Sodio, "quantidade_sodio").Precision(5).Scale(1).Not.Nullable();
            Map(x => x.Quantidade_Sodio_Percentual, "quantidade_sodio_percentual").Precision(5).Scale(2).Not.Nullable();
            // Dias_Validade has no precision set, so its column type follows the property's own
            // type.
            Map(x => x.Dias_Validade, "dias_validade").Not.Nullable();

            Map(x => x.Receita, "receita").Length(250).Not.Nullable();
            // Setting Length to Int32.MaxValue removes any practical size limit. Schema generation
            // then chooses the database's large-text type instead of a sized character column. The
            // column is still required, so use an empty string for no text.
            Map(x => x.Informacao_Adicional, "informacao_adicional").Length(Int32.MaxValue).Not.Nullable();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");

            Map(x => x.Codigo_Importacao, "codigo_importacao").Length(200);
            Map(x => x.Mva_Interno, "mva_interno").Precision(12).Scale(2);
            Map(x => x.Mva_Externo, "mva_externo").Precision(12).Scale(2);
            // Default("True") only affects the column default in the generated DDL. NHibernate
            // still writes the property's current value on every insert, so the default matters
            // only for rows inserted outside this mapping.
            Map(x => x.Integrar_Tablet, "integrar_tablet").Not.Nullable().Default("True");
            Map(x => x.CEST, "cest").Length(7);
            // From here on, some property names differ from their column names, for example
            // Percentual_Reducao_BC_Icms is stored in perc_red_bc_icms. Renaming either side means
            // updating only the string or only the lambda.
            Map(x => x.Percentual_Reducao_BC_Icms, "perc_red_bc_icms");
            Map(x => x.Largura, "largura");
            Map(x => x.Altura, "altura");
            Map(x => x.Comprimento, "comprimento");
            Map(x => x.Volume, "volume");
            // Peso and TipoPeso are stored in peso_volume and tipo_peso_volume, which the
            // dimension fields above sit beside.
            Map(x => x.Peso, "peso_volume");
            Map(x => x.TipoDimensao, "tipo_dimensao");
            Map(x => x.TipoPeso, "tipo_peso_volume");
            Map(x => x.Id_Forca_Vendas, "id_forca_vendas");
            Map(x => x.Descricao_Loja_Virtual, "descricao_loja_virtual");

            // CustomType with the enum type stores the enum's underlying number instead of
            // FluentNHibernate's default, the member name. Reordering or renumbering
            // IndicadorEscala changes how existing rows are read back.
            Map(x => x.Indicador_Escala, "indicador_escala").CustomType<IndicadorEscala>().Nullable();
            Map(x => x.Cnpj_Fabricante, "cnpj_fabricante");
            Map(x => x.Codigo_Beneficio_Fiscal, "codigo_beneficio_fiscal");
            Map(x => x.Codigo_Anp, "codigo_anp").Length(150);
            Map(x => x.Descricao_Anp, "descricao_anp");
            Map(x => x.Unidade_Tributavel, "unidade_tributavel");
            // Scale 4 keeps four decimal places for the taxable quantity, for example 12.3456,
            // with up to 11 digits before the point.
            Map(x => x.Quantidade_Tributavel, "quantidade_tributavel").Precision(15).Scale(4);
            Map(x => x.Percentual_GLP, "percentual_glp").Precision(7).Scale(4);
            Map(x => x.Percentual_GNN, "percentual_gnn").Precision(7).Scale(4);
            Map(x => x.Percentual_GNI, "percentual_gni").Precision(7).Scale(4);
            Map(x => x.Valor_Partida, "valor_partida").Precision(15).Scale(2);

            // The Controla_ properties map to columns spelled controlar_. These flags have no
            // Not.Nullable, so the schema allows nulls in them.
            Map(x => x.Controla_Numero_Serie, "controlar_numero_serie");
            Map(x => x.Controla_Lote_Validade, "controlar_lote_validade");
            Map(x => x.Controla_Estoque_Produto_Acabado, "controlar_estoque_produto_acabado");
            Map(x => x.Controlar_Producao, "controlar_producao");
            Map(x => x.Quantidade_Preco_Atacado, "quantidade_preco_atacado").Precision(15).Scale(4);
            Map(x => x.Imprimir_Data_Embalagem, "imprimir_data_embalagem");
            // The ICMS-ST purchase values mix two scales. Unit values use 6 decimals, total values
            // use 2, and the quantity uses 3, so money rounds differently depending on which
            // column it lands in.
            Map(x => x.Valor_Unitario_Bc_Icms_St_Compra, "valor_unitario_bc_icms_st_compra").Precision(20).Scale(6);
            Map(x => x.Valor_Total_Bc_Icms_St_Compra, "valor_total_bc_icms_st_compra").Precision(15).Scale(2);
            Map(x => x.Quantidade_Icms_St_Compra, "quantidade_icms_st_compra").Precision(20).Scale(3);
            Map(x => x.Valor_Unitario_Icms_St_Compra, "valor_unitario_icms_st_compra").Precision(20).Scale(6);
            Map(x => x.Valor_Total_Icms_St_Compra, "valor_total_icms_st_compra").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Icms_Substituto_Compra, "valor_total_icms_substituto_compra").Precision(20).Scale(6);
            Map(x => x.Valor_Unitario_Icms_Substituto_Compra, "valor_unitario_icms_substituto_compra").Precision(15).Scale(2);
            Map(x => x.Enviar_Balanca, "enviar_balanca");
            Map(x => x.Percentual_Diferimento, "percentual_diferimento").Precision(7).Scale(4);

            Map(x => x.Cod_Nat_Receita_Pis, "cod_nat_receita_pis").Length(10);
            Map(x => x.Cod_Nat_Receita_Cofins, "cod_nat_receita_cofins").Length(10); 
            // Like Indicador_Escala, the exemption reason is stored as the enum's number and may
            // be null when no reason applies.
            Map(x => x.Motivo_Icms_Desoneracao, "motivo_icms_desoneracao").CustomType<MotivoDesoneracao>().Nullable();

            Map(x => x.Modelo, "modelo").Length(200); 
            Map(x => x.Texto_Garantia, "texto_garantia"); 
            Map(x => x.Nome_Etiquetas, "nome_etiquetas").Length(200);
            Map(x => x.Codigo_Anvisa, "codigo_anvisa").Length(16); 
            Map(x => x.Motivo_Isencao_Anvisa, "motivo_isencao_anvisa").Length(255); 
            // The total-sugar pair uses scale 1 and the added-sugar pair uses scale 2. The
            // property names spell Precentual, but the columns are spelled percentual.
            Map(x => x.Quantidade_Acucares_Totais, "quantidade_acucares_totais").Precision(5).Scale(1); 
            Map(x => x.Quantidade_Acucares_Adicionados, "quantidade_acucares_adicionados").Precision(5).Scale(2); 
            Map(x => x.Quantidade_Acucares_Totais_Precentual, "quantidade_acucares_totais_percentual").Precision(5).Scale(1); 
            Map(x => x.Quantidade_Acucares_Adicionados_Precentual, "quantidade_acucares_adicionados_percentual").Precision(5).Scale(2); 
            Map(x => x.Tipo_Lei_Rotulagem, "tipo_lei_rotulagem"); 
            Map(x => x.Tipo_Quantidade_Info_Nutri, "tipo_quantidade_info_nutri");
            Map(x => x.Nao_Permitir_Devolucao, "nao_permitir_devolucao");
            Map(x => x.Descricao_Produto_Imendes, "descricao_produto_imendes");
            Map(x => x.Genero_Sexo, "genero_sexo");
            Map(x => x.Quantidade_Preco_Unidade, "quantidade_preco_unidade");
            // Scale 4 keeps the ad rem ICMS rate and the fuel-origin percentages at four decimals,
            // for example 12.3456, with at most three digits before the point.
            Map(x => x.Aliquota_Ad_Rem_Icms, "aliquota_ad_rem_icms").Precision(7).Scale(4);
            Map(x => x.Uf_Origem_Comb, "uf_origem_comb");
            Map(x => x.Indicador_Importacao_Comb, "indicador_importacao_comb");
            Map(x => x.Percentual_Origem_Uf_Comb, "percentual_origem_uf_comb").Precision(7).Scale(4);
            Map(x => x.Percentual_Biodiesel, "percentual_biodiesel").Precision(7).Scale(4);
            Map(x => x.Ler_Em_Balanca_Caixa, "ler_em_balanca_caixa");
            Map(x => x.Preco_Aquisicao_Medio, "preco_aquisicao_medio").Precision(15).Scale(3);
            Map(x => x.Preco_Custo_Medio, "preco_custo_medio").Precision(15).Scale(3);
            // The buffet price has scale 2, while the cost and acquisition averages just above
            // keep 3 decimals.
            Map(x => x.Preco_Buffet_Food, "preco_buffet_food").Precision(15).Scale(2);

            // The Usar_..._Food flags set the food-service channels in which the product is
            // offered. Like most later columns, they are optional in the schema.
            Map(x => x.Usar_Venda_Consumidor_Food, "usar_venda_consumidor_food");
            Map(x => x.Usar_Comanda_Food, "usar_comanda_food");
            Map(x => x.Usar_Delivery_Food, "usar_delivery_food");
            Map(x => x.Usar_Delivery_Online_Food, "usar_delivery_online_food");
            Map(x => x.Usar_Retira_Food, "usar_retira_food");
            Map(x => x.Usar_App_Garcom_Food, "usar_app_garcom_food");
            Map(x => x.Produto_Destaque, "produto_destaque");
            // The property is Quantidade_Max_Itens_Composicao_Food, but the column is shortened to
            // quant_max_itens_composicao_food.
            Map(x => x.Quantidade_Max_Itens_Composicao_Food, "quant_max_itens_composicao_food");
            Map(x => x.Cobrar_Taxa_Servico_Food, "cobrar_taxa_servico_food");
            Map(x => x.Obrigar_Complemento_Food, "obrigar_sel_complemento_food");
            Map(x => x.Tipo_Impressao_Negrito_Food, "tipo_impressao_negrito_food");
            // Tipo_Venda_Food is stored as the FoodTipoVenda number, not its name, and may be
            // null.
            Map(x => x.Tipo_Venda_Food, "tipo_venda_food").CustomType<FoodTipoVenda>().Nullable();
            Map(x => x.Permite_Alterar_Preco_Venda_Food, "permite_alterar_preco_venda_food");

            // Each References creates a many-to-one link through the named foreign-key column.
            // These four are required, so a product needs a supplier, brand, unit of measure and
            // hierarchy node before it can be saved.
            References(x => x.Entidade_Fornecedor, "id_entidade_fornecedor").Not.Nullable();
            References(x => x.Marca_Produto, "id_marca_produto").Not.Nullable();
            References(x => x.Unidade_Medida, "id_unidade_medida").Not.Nullable();
            References(x => x.Hierarquia_Produto, "id_hierarquia_produto").Not.Nullable();

            // These links are optional. A null reference is stored as a null foreign key, for
            // example a product with no default sales or entry NOP.
            References(x => x.Nop_Venda, "id_nop_venda");
            References(x => x.Nop_Entrada, "id_nop_entrada");
            References(x => x.Familia, "id_familia_food");
            References(x => x.Configuracao_Preco, "id_configuracao_preco");
            References(x => x.Unidade_Medida_Preco_Unidade, "id_unidade_medida_preco_unidade");

            // Each child collection is linked to the product by id_produto. Cascade.All passes
            // saves, updates and deletes on the product through to its synonyms, price history and
            // attributes. However, a child removed from the collection is not deleted by this
            // cascade on its own.
            HasMany(x => x.ProdutoSinonios).KeyColumns.Add("id_produto").Cascade.All();
            HasMany(x => x.HistoricosPreco).KeyColumns.Add("id_produto").Cascade.All();
            HasMany(x => x.Atributos).KeyColumns.Add("id_produto").Cascade.All();
        }
    }
}
