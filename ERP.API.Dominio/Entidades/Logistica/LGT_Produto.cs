using System;
using System.Collections.Generic;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Entidades.Logistica
{
    /// <summary>
    /// This is the central product record: stock, price history, kits, synonyms, images and lots in
    /// this namespace all point back to it.
    /// </summary>
    public class LGT_Produto : IEntidade
    {
        /// <summary>
        /// Creates an empty ProdutoSinonios list so a new product can take synonyms without a null
        /// check. The public setter can still replace the list with null.
        /// </summary>
        public LGT_Produto()
        {
            ProdutoSinonios = new List<LGT_Produto_Sinonimo>();
        }

        public virtual IList<LGT_Produto_Sinonimo> ProdutoSinonios { get; set; }
        #region Propriedades Other

        public virtual int Id_Produto { get; set; }
        public virtual string Nome { get; set; }
        /// <summary>
        /// Situacao is a raw short here, while LGT_Produto_Variacao uses an enum for its own
        /// Situacao.
        /// </summary>
        public virtual short Situacao { get; set; }
        public virtual PES_Pessoa Pessoa_Fornecedor { get; set; }
        public virtual LGT_Marca_Produto Marca_Produto { get; set; }
        public virtual LGT_Unidade_Medida Unidade_Medida { get; set; }
        public virtual LGT_Hierarquia_Produto Hierarquia_Produto { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        /// <summary>
        /// Only the change timestamp is nullable. The creation timestamp always holds a value and
        /// reads as DateTime.MinValue when unset.
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual short Tipo_Variacao { get; set; }
        public virtual LGT_Tabela_Variacao Tabela_Variacao_A { get; set; }
        public virtual LGT_Tabela_Variacao Tabela_Variacao_B { get; set; }
        public virtual string Referencia_Interna_Produto { get; set; }
        /// <summary>
        /// The prices are non-nullable decimals, so an unset price reads as 0.
        /// </summary>
        public virtual decimal Preco_Custo { get; set; }
        public virtual decimal Preco_Aquisicao { get; set; }
        public virtual decimal Preco_Venda { get; set; }
        /// <summary>
        /// Preco_Venda_Atacado is non-null here but nullable in LGT_Historico_Preco_Produto, so
        /// copying a history value back needs a null check.
        /// </summary>
        public virtual decimal Preco_Venda_Atacado { get; set; }
        /// <summary>
        /// Cod_Mercadoria is optional, unlike most numeric fields of this class.
        /// </summary>
        public virtual int? Cod_Mercadoria { get; set; }
        public virtual short Tipo_Item { get; set; }

        /// <summary>
        /// Descricao para publicacao do item na Loja Virtual.
        /// No Magento, esta descricao ficará na aba "description"
        /// </summary>
        public virtual string Descricao_Loja_Virtual { get; set; }

        /// <summary>
        /// Informação Adicional que ficará no Magento na aba de Informações Adicionais.
        /// </summary>
        public virtual string Informacao_Adicional { get; set; }

        /// <summary>
        /// O campo Codigo_Importacao, ira armazenar a Referencia Interna do produto importado, ou se for implementar alguma integração, 
        /// armazenar o codigo de referencia vindo de outro sistema, para depois ir apenas atualizando o cadastro, caso ocorra alguma mudança.
        /// </summary>
        public virtual string Codigo_Importacao { get; set; }
        /// <summary>
        /// Id_Forca_Vendas is a plain int id rather than a navigation property, so no related
        /// object comes with it.
        /// </summary>
        public virtual int Id_Forca_Vendas { get; set; }
        public virtual bool Integrar_Tablet { get; set; }

        /// <summary>
        /// Unidade_Tributavel is a plain string code, not a link to LGT_Unidade_Medida like
        /// Unidade_Medida above.
        /// </summary>
        public virtual string Unidade_Tributavel { get; set; }
        public virtual decimal Quantidade_Tributavel { get; set; }
        public virtual FIS_Nop Nop_Venda { get; set; }
        public virtual LGT_Ncm Ncm { get; set; }
        /// <summary>
        /// PIS and COFINS each have a Diferenciada flag beside their situation and rate. IPI has
        /// only a situation and a rate.
        /// </summary>
        public virtual bool Tributacao_Pis_Diferenciada { get; set; }
        public virtual FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }
        public virtual decimal Aliquota_Pis { get; set; }
        public virtual bool Tributacao_Cofins_Diferenciada { get; set; }
        public virtual FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }
        public virtual decimal Aliquota_Cofins { get; set; }
        public virtual FIS_Situacao_Tributaria_Ipi Situacao_Tributaria_Ipi { get; set; }
        public virtual decimal Aliquota_Ipi { get; set; }
        public virtual decimal Percentual_Reducao_BC_Icms { get; set; }
        public virtual short Origem_Produto { get; set; }

        /// <summary>
        /// Código Especificador da Substituição Tributária
        /// </summary>
        public virtual string CEST { get; set; }

        /// <summary>
        /// Valor Unitário do Icms ST.
        /// </summary>
        public virtual decimal Valor_Unitario_Bc_Icms_St_Compra { get; set; }

        /// <summary>
        /// Valor Total do Icms ST.
        /// </summary>
        public virtual decimal Valor_Total_Bc_Icms_St_Compra { get; set; }

        /// <summary>
        /// Quantidade da base de calculo do ICMS ST
        /// </summary>
        public virtual decimal Quantidade_Icms_St_Compra { get; set; }

        /// <summary>
        /// Valor Unitario da base de calculo do ICMS ST
        /// </summary>
        public virtual decimal Valor_Unitario_Icms_St_Compra { get; set; }

        /// <summary>
        /// Valor Total da base de calculo do ICMS ST
        /// </summary>
        public virtual decimal Valor_Total_Icms_St_Compra { get; set; }
        /// <summary>
        /// These two control flags are independent, and both may be true at once.
        /// </summary>
        public virtual bool Controla_Numero_Serie { get; set; }
        public virtual bool Controla_Lote_Validade { get; set; }

        /// <summary>
        /// Propriedade para campos que compoem a tabela nutricional do produto.
        /// Exs: Valor Energetico, Quantidade de Carboirdratos, Quantidade de Proteinas, Quantidade de Gorduras Saturada, Quantidade de Gorduras Totais, Quantidade de Gorduras Trans, etc...
        /// </summary>
        #region Propriedades Tabela Nutricional

        public virtual string Descricao_Porcao { get; set; }
        /// <summary>
        /// Valor_Energetico is an int while every other nutrition amount is a decimal, so
        /// fractional energy values cannot be stored.
        /// </summary>
        public virtual int Valor_Energetico { get; set; }
        /// <summary>
        /// Each amount has a matching _Percentual field that is stored as given, not computed from
        /// the amount.
        /// </summary>
        public virtual decimal Valor_Energetico_Percentual { get; set; }
        public virtual decimal Quantidade_Carboidratos { get; set; }
        public virtual decimal Quantidade_Carboidratos_Percentual { get; set; }
        public virtual decimal Quantidade_Proteinas { get; set; }
        public virtual decimal Quantidade_Proteinas_Percentual { get; set; }
        public virtual decimal Quantidade_Gorduras_Totais { get; set; }
        public virtual decimal Quantidade_Gorduras_Totais_Percentual { get; set; }
        public virtual decimal Quantidade_Gorduras_Saturadas { get; set; }
        public virtual decimal Quantidade_Gorduras_Saturadas_Percentual { get; set; }
        public virtual decimal Quantidade_Gorduras_Trans { get; set; }
        public virtual decimal Quantidade_Gorduras_Trans_Percentual { get; set; }
        public virtual decimal Quantidade_Fibra_Alimentar { get; set; }
        public virtual decimal Quantidade_Fibra_Alimentar_Percentual { get; set; }
        public virtual decimal Quantidade_Sodio { get; set; }
        public virtual decimal Quantidade_Sodio_Percentual { get; set; }

        #endregion

        /// <summary>
        /// Caso este Produto deva ser enviado para Balanca de Peso, esta Flag deverá ficar como True
        /// </summary>
        public virtual bool Enviar_Balanca { get; set; }

        /// <summary>
        /// Caso este Produto seja controlado por Validade, indicar aqui os dias de Validade do Produto.
        /// Esta informação será utilizada na Emissão da Etiqueta de Produto para a Balança de Peso.
        /// </summary>
        public virtual short Dias_Validade { get; set; }
        /// <summary>
        /// Campo Texto de Receita dos produtos. Esse campo será utilizado na integração com TEF Bin
        /// </summary>
        public virtual string Receita { get; set; }
        /// <summary>
        /// Volume is stored, not derived from Altura x Largura x Comprimento. For example, 2 x 3 x
        /// 4 = 24 must be kept in step by the caller if that relation is wanted.
        /// </summary>
        public virtual decimal Altura { get; set; }
        public virtual decimal Largura { get; set; }
        public virtual decimal Comprimento { get; set; }
        public virtual decimal Volume { get; set; }
        public virtual decimal Peso { get; set; }
        /// <summary>
        /// Tipo_Dimensao and Tipo_Peso are separate short codes, and the decimals above are stored
        /// without conversion.
        /// </summary>
        public virtual short Tipo_Dimensao { get; set; }
        public virtual short Tipo_Peso { get; set; }

        /// <summary>
        /// Campos para produtos combustível
        /// </summary>
        public virtual string Codigo_Anp { get; set; }
        public virtual string Descricao_Anp { get; set; }
        public virtual decimal Percentual_GLP { get; set; }
        public virtual decimal Percentual_GNN { get; set; }
        public virtual decimal Percentual_GNI { get; set; }
        public virtual decimal Valor_Partida { get; set; }

        /// <summary>
        /// Indicador de Escala Relevante.
        /// </summary>
        public virtual Enumerados.IndicadorEscala? Indicador_Escala { get; set; }

        /// <summary>
        /// Cnpj do Fabricante do produto
        /// </summary>
        public virtual string Cnpj_Fabricante { get; set; }

        /// Código de Benefício para a Dedução do ICMS no Estado de Origem, relativo à mercadoria com saída interestadual.
        public virtual string Codigo_Beneficio_Fiscal { get; set; }
        /// <summary>
        /// Caso o Produto não deseje gerenciar o Estoque deste Produto e de suas Variações, marcar este campo como False
        /// </summary>
        public virtual bool Controla_Estoque_Produto_Acabado { get; set; }

        /// <summary>
        /// Quantidade minima que marcará o preco de atacado no pdv
        /// </summary>
        public virtual decimal Quantidade_Preco_Atacado { get; set; }

        #endregion

        #region Informacoes Adicionais

        /// <summary>
        /// Returns Nome when it has text. Otherwise it falls back to the type name from object, so
        /// the result is never an empty string.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.Nome))
            {
                return this.Nome;
            }

            return base.ToString();
        }

        #endregion
    }
}
