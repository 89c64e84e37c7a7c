/*
 * Describes a thermal label layout: its size, column count and source-code text, then many bool
 * Var_ switches, most paired with a Nome_Label_ caption string. The switches cover basic product
 * fields, nutrition values, PDV data, promotional prices, dimensions and unit-of-measure quantity.
 * GER_Etiquetas_Termicas_Pedido and GER_Etiquetas_Termicas_Ordem_Servico each reference one of
 * these layouts and add their own pairs. Each switch and each caption is an independent property,
 * so turning a switch on does not fill in its caption.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.GER
{
    public class GER_Etiquetas_Termicas : IEntidade
    {
        public virtual int Id_Etiqueta { get; set; }

        public virtual string Descricao { get; set; }

        /// <summary>
        /// Largura and Altura are decimal, so fractional sizes fit; Colunas is a whole-number
        /// count.
        /// </summary>
        public virtual decimal Largura { get; set; }

        public virtual decimal Altura { get; set; }

        public virtual int Colunas { get; set; }

        /// <summary>
        /// A plain flag. Nothing in the class keeps it set on only one label.
        /// </summary>
        public virtual bool Principal { get; set; }

        public virtual string Observacoes { get; set; }

        /// <summary>
        /// Codigo_fonte is free text; this class neither parses nor validates it.
        /// </summary>
        public virtual string Codigo_fonte { get; set; }

        public virtual bool Var_nome_produto { get; set; }

        public virtual bool Var_cod_barra { get; set; }

        public virtual bool Var_ref_produto { get; set; }

        public virtual bool Var_preco_varejo { get; set; }

        public virtual bool Var_preco_atacado { get; set; }

        public virtual bool Var_marca { get; set; }

        public virtual bool Var_variacao_a { get; set; }

        public virtual bool Var_variacao_b { get; set; }

        public virtual bool Var_Id_Produto { get; set; }

        /// <summary>
        /// The caption for Var_Quant_Atacado is Nome_Label_Quantidade_Atacado. It is declared
        /// further down, after the promotional fields, not with the other captions below.
        /// </summary>
        public virtual bool Var_Quant_Atacado { get; set; }

        public virtual string Nome_Label_Produto { get; set; }

        public virtual string Nome_Label_Cod_Barras { get; set; }

        public virtual string Nome_Label_Referencia { get; set; }

        public virtual string Nome_Label_Marca { get; set; }

        public virtual string Nome_Label_VarA { get; set; }

        public virtual string Nome_Label_VarB { get; set; }

        public virtual string Nome_Label_Preco_Varejo { get; set; }

        public virtual string Nome_Label_Preco_Atacado { get; set; }

        public virtual string Nome_Label_Id_Produto { get; set; }

        /// <summary>
        /// Both Exprecao_ strings are stored as text with no parsing here. The promotional pair,
        /// Exprecao_Preco_Atacado_Prom and Exprecao_Preco_Varejo_Prom, follows the same pattern
        /// further down.
        /// </summary>
        public virtual string Exprecao_Preco_Atacado { get; set; }

        public virtual string Exprecao_Preco_Varejo { get; set; }

        /// <summary>
        /// Tipo_Etiqueta and Tipo_Etiqueta_Pre_Configurada are raw short codes, not enums, so their
        /// valid values are set by whatever code reads them.
        /// </summary>
        public virtual short Tipo_Etiqueta { get; set; }

        //OUTRAS INFORMAÇÕES
        public virtual bool Var_Dias_Validade { get; set; }

        public virtual bool Var_Valor_Energetico { get; set; }

        public virtual bool Var_Carboidratos { get; set; }

        public virtual bool Var_Proteinas { get; set; }

        public virtual bool Var_Gorduras_Totais { get; set; }

        public virtual bool Var_Gorduras_Saturadas { get; set; }

        public virtual bool Var_Gorduras_Trans { get; set; }

        public virtual bool Var_Fibra_Alimentar { get; set; }

        public virtual bool Var_Sodio { get; set; }

        //LABELS OUTRAS INFORMAÇÕES
        public virtual string Nome_Label_Dias_Validade { get; set; }

        public virtual string Nome_Label_Valor_Energetico { get; set; }

        public virtual string Nome_Label_Carboidratos { get; set; }

        public virtual string Nome_Label_Proteinas { get; set; }

        public virtual string Nome_Label_Gorduras_Totais { get; set; }

        public virtual string Nome_Label_Gorduras_Saturadas { get; set; }

        public virtual string Nome_Label_Gorduras_Trans { get; set; }

        public virtual string Nome_Label_Fibra_Alimentar { get; set; }

        public virtual string Nome_Label_Sodio { get; set; }

        //VARIÁVEIS PARA PDV
        public virtual bool Etiqueta_Para_Pdv { get; set; }

        /// <summary>
        /// Var_Quantidade, Var_Valor_Total and Var_Data_Emissao pair with the three captions that
        /// follow the PDV label comment.
        /// </summary>
        public virtual bool Var_Quantidade { get; set; }

        public virtual bool Var_Valor_Total { get; set; }

        public virtual bool Var_Data_Emissao { get; set; }

        //LABELS PARA PDV
        public virtual string Nome_Label_Quantidade { get; set; }

        public virtual string Nome_Label_Valor_Total { get; set; }

        public virtual string Nome_Label_Data_Emissao { get; set; }

        /// <summary>
        /// Tamanho da descrição do produto na etiqueta.
        /// </summary>
        public virtual short Tamanho_Nome_Produto { get; set; }

        public virtual short Tipo_Etiqueta_Pre_Configurada { get; set; }

        /// <summary>
        /// The promotional price switches pair with the shorter captions Nome_Label_Preco_Var_Prom
        /// and Nome_Label_Preco_Atac_Prom.
        /// </summary>
        public virtual bool Var_Preco_Varejo_Promocao { get; set; }

        public virtual bool Var_Preco_Atacado_Promocao { get; set; }

        public virtual string Nome_Label_Preco_Var_Prom { get; set; }

        public virtual string Nome_Label_Preco_Atac_Prom { get; set; }

        public virtual string Exprecao_Preco_Atacado_Prom { get; set; }

        public virtual string Exprecao_Preco_Varejo_Prom { get; set; }

        public virtual string Nome_Label_Quantidade_Atacado { get; set; }

        /// <summary>
        /// The dimension group has five pairs, each switch declared directly above its caption.
        /// </summary>
        public virtual bool Var_Dimensao_Largura { get; set; }
        public virtual string Nome_Label_Dimensao_Largura { get; set; }

        public virtual bool Var_Dimensao_Altura { get; set; }
        public virtual string Nome_Label_Dimensao_Altura { get; set; }

        public virtual bool Var_Dimensao_Comprimento { get; set; }
        public virtual string Nome_Label_Dimensao_Comprimento { get; set; }

        public virtual bool Var_Dimensao_Volume { get; set; }
        public virtual string Nome_Label_Dimensao_Volume { get; set; }

        public virtual bool Var_Dimensao_Peso { get; set; }
        public virtual string Nome_Label_Dimensao_Peso { get; set; }

        /// <summary>
        /// A lone bool with no caption string, unlike the Var_ switches around it.
        /// </summary>
        public virtual bool Preco_Unitario_2_Casas { get; set; }

        #region Variáveis Uni Medidas

        public virtual bool Var_Quantidade_Uni_Medida { get; set; }
        public virtual string Nome_Label_Quantidade_Uni_Medida { get; set; }

        #endregion
    }
}
