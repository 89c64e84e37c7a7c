/*
 * Maps the GER_Etiquetas_Termicas entity onto the etiquetas_termicas table for NHibernate, with
 * one property per column, so loading or saving an instance reads or writes each of these columns.
 * The key comes from the database, two size columns are fixed-point decimals and two text columns
 * have no practical length cap. The other columns take the type NHibernate infers from each entity
 * property. Most of the later properties come in Var_ and Nome_Label_ pairs that share a suffix.
 * Fluent NHibernate builds the mapping from the calls made in the constructor.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.GER;

namespace Lansazo.Dominio.Mapeamento.GER
{
    public class GER_Etiquetas_TermicasMap : ClassMap<GER_Etiquetas_Termicas>
    {
        public GER_Etiquetas_TermicasMap()
        {
            // NHibernate uses this table name as written in its SQL; the entity's class name plays
            // no part in it.
            this.Table("etiquetas_termicas");

            // Native leaves key generation to the database dialect, such as an identity column or
            // a sequence, so Id_Etiqueta only gets its value when the row is inserted.
            this.Id(x => x.Id_Etiqueta, "id_etiqueta").GeneratedBy.Native();
            // Length 200 sizes this column in generated schema and in parameters. The column name
            // keeps its capital D, unlike the lower-case names around it.
            this.Map(x => x.Descricao, "Descricao").Length(200);
            // Precision 5 with scale 2 allows five digits in all, two after the point: 123.45
            // fits, while 1234.5 would need six digits and does not fit the column.
            this.Map(x => x.Largura, "largura").Precision(5).Scale(2);
            this.Map(x => x.Altura, "altura").Precision(5).Scale(2);
            // None of the mappings in this class calls Not.Nullable, so NHibernate does no
            // not-null check on save, and a generated schema allows null in every column.
            this.Map(x => x.Colunas, "colunas");
            this.Map(x => x.Principal, "principal");
            // A length of int.MaxValue stops NHibernate from giving Observacoes and Codigo_fonte
            // the default string length, so long text is declared as a large text column.
            this.Map(x => x.Observacoes, "observacoes").Length(int.MaxValue);
            this.Map(x => x.Codigo_fonte, "codigo_fonte").Length(int.MaxValue);
            // Each column name is the second argument. Where the property and column spellings
            // differ, as with Var_cod_barra and var_cod_barras on the next line, the column name
            // is the one the database must have.
            this.Map(x => x.Var_nome_produto, "var_nome_produto");
            this.Map(x => x.Var_cod_barra, "var_cod_barras");
            this.Map(x => x.Var_ref_produto, "var_ref_produto");
            this.Map(x => x.Var_preco_varejo, "var_preco_varejo");
            this.Map(x => x.Var_preco_atacado, "var_preco_atacado");
            this.Map(x => x.Var_marca, "var_marca");
            this.Map(x => x.Var_variacao_a, "var_variacao_a");
            this.Map(x => x.Var_variacao_b, "var_variacao_b");
            this.Map(x => x.Nome_Label_Produto, "nome_label_produto");
            this.Map(x => x.Nome_Label_Cod_Barras, "nome_label_cod_barras");
            this.Map(x => x.Nome_Label_Referencia, "nome_label_ref");
            this.Map(x => x.Nome_Label_Marca, "nome_label_marca");
            this.Map(x => x.Nome_Label_VarA, "nome_label_var_a");
            this.Map(x => x.Nome_Label_VarB, "nome_label_var_b");
            this.Map(x => x.Nome_Label_Preco_Varejo, "nome_label_preco_var");
            this.Map(x => x.Nome_Label_Preco_Atacado, "nome_label_preco_atac");
            this.Map(x => x.Nome_Label_Id_Produto, "nome_label_id_produto");
            this.Map(x => x.Var_Id_Produto, "var_id_produto");
            // The Exprecao_ properties are stored in expressao_ columns, so renaming a property
            // does not rename its column.
            this.Map(x => x.Exprecao_Preco_Atacado, "expressao_preco_atacado");
            this.Map(x => x.Exprecao_Preco_Varejo, "expressao_preco_varejo");
            this.Map(x => x.Tipo_Etiqueta, "tipo_Etiqueta");
            this.Map(x => x.Var_Dias_Validade, "var_dias_validade");
            this.Map(x => x.Nome_Label_Dias_Validade, "nome_label_dias_validade");
            this.Map(x => x.Var_Valor_Energetico, "var_val_energetico");
            this.Map(x => x.Nome_Label_Valor_Energetico, "nome_label_val_energetico");
            this.Map(x => x.Var_Carboidratos, "var_carboidratos");
            this.Map(x => x.Nome_Label_Carboidratos, "nome_label_carboidratos");
            this.Map(x => x.Var_Proteinas, "var_proteinas");
            this.Map(x => x.Nome_Label_Proteinas, "nome_label_proteinas");
            this.Map(x => x.Var_Gorduras_Totais, "var_gor_totais");
            this.Map(x => x.Nome_Label_Gorduras_Totais, "nome_label_gor_totais");
            this.Map(x => x.Var_Gorduras_Saturadas, "var_gor_saturada");
            this.Map(x => x.Nome_Label_Gorduras_Saturadas, "nome_label_gor_saturada");
            this.Map(x => x.Var_Gorduras_Trans, "var_gor_trans");
            this.Map(x => x.Nome_Label_Gorduras_Trans, "nome_label_gor_trans");
            this.Map(x => x.Var_Fibra_Alimentar, "var_fibra_alimentar");
            this.Map(x => x.Nome_Label_Fibra_Alimentar, "nome_label_fibra_alimentar");
            this.Map(x => x.Var_Sodio, "var_sodio");
            this.Map(x => x.Nome_Label_Sodio, "nome_label_sodio");
            this.Map(x => x.Etiqueta_Para_Pdv, "etiqueta_para_pdv");
            this.Map(x => x.Var_Quantidade, "var_quantidade");
            this.Map(x => x.Var_Valor_Total, "var_valor_total");
            this.Map(x => x.Var_Data_Emissao, "var_data_emissao");
            this.Map(x => x.Nome_Label_Quantidade, "nome_label_quantidade");
            this.Map(x => x.Nome_Label_Valor_Total, "nome_label_valor_total");
            this.Map(x => x.Nome_Label_Data_Emissao, "nome_label_data_emissao");
            this.Map(x => x.Tamanho_Nome_Produto, "tamanho_nome_produto");
            this.Map(x => x.Tipo_Etiqueta_Pre_Configurada, "tipo_etiqueta_pre_configurada");
            this.Map(x => x.Var_Quant_Atacado, "var_quantidade_atacado");
            this.Map(x => x.Nome_Label_Quantidade_Atacado, "nome_label_quantidade_atacado");
            this.Map(x => x.Var_Preco_Varejo_Promocao, "var_preco_varejo_promocao");
            this.Map(x => x.Var_Preco_Atacado_Promocao, "var_preco_atacado_promocao");
            this.Map(x => x.Nome_Label_Preco_Var_Prom, "nome_label_preco_var_prom");
            this.Map(x => x.Nome_Label_Preco_Atac_Prom, "nome_label_preco_atac_prom");
            // These Exprecao_ properties also land in expressao_ columns, and the two lists must
            // be kept in step by hand.
            this.Map(x => x.Exprecao_Preco_Atacado_Prom, "expressao_preco_atacado_prom");
            this.Map(x => x.Exprecao_Preco_Varejo_Prom, "expressao_preco_varejo_prom");
            this.Map(x => x.Var_Dimensao_Largura, "var_dimensao_largura");
            this.Map(x => x.Nome_Label_Dimensao_Largura, "nome_label_dimensao_largura");
            this.Map(x => x.Var_Dimensao_Altura, "var_dimensao_altura");
            this.Map(x => x.Nome_Label_Dimensao_Altura, "nome_label_dimensao_altura");
            this.Map(x => x.Var_Dimensao_Comprimento, "var_dimensao_comprimento");
            this.Map(x => x.Nome_Label_Dimensao_Comprimento, "nome_label_dimensao_comprimento");
            this.Map(x => x.Var_Dimensao_Volume, "var_dimensao_volume");
            this.Map(x => x.Nome_Label_Dimensao_Volume, "nome_label_dimensao_volume");
            this.Map(x => x.Var_Dimensao_Peso, "var_dimensao_peso");
            this.Map(x => x.Nome_Label_Dimensao_Peso, "nome_label_dimensao_peso");
            this.Map(x => x.Preco_Unitario_2_Casas, "preco_unitario_2_casas");
            this.Map(x => x.Var_Quantidade_Uni_Medida, "var_quantidade_uni_medida");
            this.Map(x => x.Nome_Label_Quantidade_Uni_Medida, "nome_label_quantidade_uni_medida");
        }
    }
}
