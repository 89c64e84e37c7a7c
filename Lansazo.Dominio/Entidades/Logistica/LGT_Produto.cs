/*
 * Describes a product as a large set of persisted properties: identity and classification
 * references, audit fields, variation settings, prices, tax settings, nutrition values, dimensions
 * and weight, and a block of Food flags. Its only logic is the constructor, which gives the three
 * child collections empty lists, and ToString, which shows Nome. Every member is virtual, so a
 * derived type can override it.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using Lansazo.Dominio.Entidades.Sistema;
	using Lansazo.Dominio.Entidades.Pessoas;
	using Lansazo.Dominio.Entidades.Fiscal;
	using System.Collections.Generic;
	using System;
	using Lansazo.Framework.Util;
	using Lansazo.Dominio.Entidades.Food;

	public class LGT_Produto : IEntidade
	{
		/// <summary>
		/// Creating the lists here lets a new product take synonyms, price history entries and
		/// attributes at once; a setter can still replace any list, including with null.
		/// </summary>
		public LGT_Produto()
		{
			ProdutoSinonios = new List<LGT_Produto_Sinonimo>();
			HistoricosPreco = new List<LGT_Historico_Preco_Produto>();
			Atributos = new List<LGT_Produto_Classificacao>();
		}

		/// <summary>
		/// Each LGT_Produto_Sinonimo also points back through its own Produto property, which this
		/// class does not set.
		/// </summary>
		public virtual IList<LGT_Produto_Sinonimo> ProdutoSinonios { get; set; }

        public virtual IList<LGT_Historico_Preco_Produto> HistoricosPreco { get; set; }

        public virtual IList<LGT_Produto_Classificacao> Atributos { get; set; }


		/// <summary>
		/// LGT_Produto_Sinonimo, LGT_Produto_Variacao, LGT_Produto_Numero_Serie, LGT_Saldo_Estoque
		/// and LGT_Saldo_Estoque_Diario read this key through their Produto reference in
		/// GetHashCode, so it should be set before those objects are hashed.
		/// </summary>
		public virtual Int32 Id_Produto { get; set; }
		public virtual string Nome { get; set; }
		public virtual Int16 Situacao { get; set; }
		/// <summary>
		/// Related entities are held as object references, while the audit users below are plain
		/// Int16 ids.
		/// </summary>
		public virtual PES_Entidade Entidade_Fornecedor { get; set; }
        public virtual LGT_Marca_Produto Marca_Produto { get; set; }
		public virtual LGT_Unidade_Medida Unidade_Medida { get; set; }
		public virtual LGT_Hierarquia_Produto Hierarquia_Produto { get; set; }
		public virtual FIS_Nop Nop_Venda { get; set; }
		public virtual FIS_Nop Nop_Entrada { get; set; }
		/// <summary>
		/// The Cadastro user and time are non-nullable, while the Alteracao pair is nullable, so a
		/// product can exist with no alteration recorded.
		/// </summary>
		public virtual Int16 Id_Usuario_Cadastro { get; set; }
		public virtual DateTime Data_Hora_Cadastro { get; set; }
		public virtual Int16? Id_Usuario_Alteracao { get; set; }
		public virtual DateTime? Data_Hora_Alteracao { get; set; }
		/// <summary>
		/// Tipo_Variacao sits beside two nullable table ids, A and B, which match the A and B item
		/// ids and names on LGT_Produto_Variacao.
		/// </summary>
		public virtual Int16 Tipo_Variacao { get; set; }
		public virtual Int16? Id_Tabela_Variacao_A { get; set; }
		public virtual Int16? Id_Tabela_Variacao_B { get; set; }
		public virtual string Referencia_Interna_Produto { get; set; }
		/// <summary>
		/// Prices are decimal, so base-ten amounts such as 0.10 are held exactly.
		/// </summary>
		public virtual decimal Preco_Custo { get; set; }
		public virtual decimal Preco_Aquisicao { get; set; }
		public virtual decimal Preco_Venda { get; set; }
		public virtual decimal Preco_Venda_Atacado { get; set; }
		public virtual int? Cod_Mercadoria { get; set; }
		public virtual string Id_Ncm { get; set; }
		/// <summary>
		/// Each Diferenciada flag is followed by that tax's nullable situation id and a decimal
		/// rate; Ipi has a non-nullable situation id and no such flag.
		/// </summary>
		public virtual Boolean Tributacao_Pis_Diferenciada { get; set; }
		public virtual Int16? Id_Situacao_Tributaria_Pis { get; set; }
		public virtual decimal Aliquota_Pis { get; set; }
		public virtual Boolean Tributacao_Cofins_Diferenciada { get; set; }
		public virtual Int16? Id_Situacao_Tributaria_Cofins { get; set; }
		public virtual decimal Aliquota_Cofins { get; set; }
		public virtual Int16 Id_Situacao_Tributaria_Ipi { get; set; }
		public virtual decimal Aliquota_Ipi { get; set; }
		public virtual string Cod_Enquadramento_Ipi { get; set; }
		public virtual Int16 Origem_Produto { get; set; }
		public virtual Int16 Tipo_Item { get; set; }
		/// <summary>
		/// Down to Quantidade_Sodio_Percentual, each nutrition amount is paired with a _Percentual
		/// field; Valor_Energetico alone is an integer, while the rest are decimal.
		/// </summary>
		public virtual string Descricao_Porcao { get; set; }
		public virtual Int32 Valor_Energetico { get; set; }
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
		public virtual Boolean Enviar_Balanca { get; set; }
		public virtual Boolean Imprimir_Data_Embalagem { get; set; }
		public virtual Int16 Dias_Validade { get; set; }
		public virtual string Receita { get; set; }
		public virtual string Informacao_Adicional { get; set; }
		public virtual string Modelo { get; set; }
		public virtual string Texto_Garantia { get; set; }
		public virtual string Codigo_Importacao { get; set; }
		public virtual decimal Mva_Interno { get; set; }
		public virtual decimal Mva_Externo { get; set; }
		public virtual Int32 Id_Forca_Vendas { get; set; }
		public virtual Boolean Integrar_Tablet { get; set; }
		public virtual decimal Percentual_Reducao_BC_Icms { get; set; }
		public virtual string CEST { get; set; }
		/// <summary>
		/// Altura, Largura, Comprimento, Volume and Peso are raw decimals; TipoDimensao and
		/// TipoPeso are separate Int16 codes, and nothing here converts between units.
		/// </summary>
		public virtual decimal Altura { get; set; }
		public virtual decimal Largura { get; set; }
		public virtual decimal Comprimento { get; set; }
		public virtual decimal Volume { get; set; }
		public virtual decimal Peso { get; set; }
		public virtual Int16 TipoDimensao { get; set; }
		public virtual Int16 TipoPeso { get; set; }
		public virtual string Unidade_Tributavel { get; set; }
		public virtual decimal Quantidade_Tributavel { get; set; }
		public virtual string Codigo_Anp { get; set; }
		public virtual string Descricao_Anp { get; set; }
		public virtual decimal Percentual_GLP { get; set; }
		public virtual decimal Percentual_GNN { get; set; }
		public virtual decimal Percentual_GNI { get; set; }
		public virtual decimal Valor_Partida { get; set; }
		public virtual string Descricao_Loja_Virtual { get; set; }
		public virtual Enumerados.IndicadorEscala? Indicador_Escala { get; set; }
        public virtual string Cnpj_Fabricante { get; set; }
		public virtual string Codigo_Beneficio_Fiscal { get; set; }
		/// <summary>
		/// These are flags only; this class does not check them against the Numero_Serie or
		/// Numero_Lote_Validade text on stock item lines.
		/// </summary>
		public virtual Boolean Controla_Numero_Serie { get; set; }
	    public virtual Boolean Controla_Lote_Validade { get; set; }
	    public virtual Boolean Controla_Estoque_Produto_Acabado { get; set; }
        public virtual Boolean Controlar_Producao { get; set; }
        public virtual decimal Quantidade_Preco_Atacado { get; set; }
        public virtual decimal Percentual_Diferimento { get; set; }
        public virtual string Cod_Nat_Receita_Pis { get; set; }
        public virtual string Cod_Nat_Receita_Cofins { get; set; }
        public virtual Enumerados.MotivoDesoneracao? Motivo_Icms_Desoneracao { get; set; }
        /// <summary>
        /// The Compra values come in unit and total pairs; nothing here recomputes a total from a
        /// unit value and Quantidade_Icms_St_Compra.
        /// </summary>
        public virtual decimal Valor_Unitario_Bc_Icms_St_Compra { get; set; }
        public virtual decimal Valor_Total_Bc_Icms_St_Compra { get; set; }
        public virtual decimal Quantidade_Icms_St_Compra { get; set; }
        public virtual decimal Valor_Unitario_Icms_St_Compra { get; set; }
        public virtual decimal Valor_Total_Icms_St_Compra { get; set; }
        public virtual decimal Valor_Unitario_Icms_Substituto_Compra { get; set; }
        public virtual decimal Valor_Total_Icms_Substituto_Compra { get; set; }

		public virtual LGT_Configuracao_Preco_Produto Configuracao_Preco { get; set; }
		public virtual string Nome_Etiquetas { get; set; }
		public virtual string Codigo_Anvisa { get; set; }
		public virtual string Motivo_Isencao_Anvisa { get; set; }
		/// <summary>
		/// Sugar amounts follow the same amount and percentage pairing as the earlier nutrition
		/// fields.
		/// </summary>
		public virtual decimal Quantidade_Acucares_Totais { get; set; }
		public virtual decimal Quantidade_Acucares_Totais_Precentual { get; set; }
		public virtual decimal Quantidade_Acucares_Adicionados { get; set; }
		public virtual decimal Quantidade_Acucares_Adicionados_Precentual { get; set; }
		public virtual Int16? Tipo_Lei_Rotulagem { get; set; }
		public virtual Int16? Tipo_Quantidade_Info_Nutri { get; set; }
		public virtual Boolean Nao_Permitir_Devolucao { get; set; }
		public virtual string Descricao_Produto_Imendes { get; set; }
		public virtual Int16 Genero_Sexo { get; set; }
		public virtual LGT_Unidade_Medida Unidade_Medida_Preco_Unidade { get; set; }
		public virtual decimal Quantidade_Preco_Unidade { get; set; }
		public virtual decimal Aliquota_Ad_Rem_Icms { get; set; }
		public virtual Int16 Uf_Origem_Comb { get; set; }
		public virtual Int16 Indicador_Importacao_Comb { get; set; }
		public virtual decimal Percentual_Origem_Uf_Comb { get; set; }
		public virtual decimal Percentual_Biodiesel { get; set; }
		public virtual Boolean Ler_Em_Balanca_Caixa { get; set; }
		/// <summary>
		/// The Medio prices are stored apart from Preco_Aquisicao and Preco_Custo, and this class
		/// does not derive one from the other.
		/// </summary>
		public virtual decimal Preco_Aquisicao_Medio { get; set; }
		public virtual decimal Preco_Custo_Medio { get; set; }
		/// <summary>
		/// Falls back to object's ToString, the type name, when Nome is null or empty, so a blank
		/// product still prints something; a Nome made of spaces is returned as is.
		/// </summary>
		public override string ToString()
		{
			if (string.IsNullOrEmpty(this.Nome))
			{
				return base.ToString();
			}
			return this.Nome;
		}

		/// <summary>
		/// Properties after ToString still belong to the entity: a nullable sale type, a
		/// FOD_Familia_Produto reference, a buffet price and one switch per sales channel.
		/// </summary>
		public virtual Enumerados.FoodTipoVenda? Tipo_Venda_Food { get; set; }
		public virtual FOD_Familia_Produto Familia { get; set; }
		public virtual decimal Preco_Buffet_Food { get; set; }		
		public virtual bool Usar_Venda_Consumidor_Food { get; set; }
		public virtual bool Usar_Comanda_Food { get; set; }
		public virtual bool Usar_Delivery_Food { get; set; }
		public virtual bool Usar_Delivery_Online_Food { get; set; }
		public virtual bool Usar_Retira_Food { get; set; }
		public virtual bool Usar_App_Garcom_Food { get; set; }
		public virtual bool Produto_Destaque { get; set; }
		public virtual Int16? Tipo_Impressao_Negrito_Food { get; set; }
		/// <summary>
		/// Defaults to 0 on a new instance, and this class places no bound on it.
		/// </summary>
		public virtual Int16 Quantidade_Max_Itens_Composicao_Food { get; set; }
		public virtual bool Cobrar_Taxa_Servico_Food { get; set; }
		public virtual bool Obrigar_Complemento_Food { get; set; }
		public virtual bool Permite_Alterar_Preco_Venda_Food { get; set; }
		
	}
}
