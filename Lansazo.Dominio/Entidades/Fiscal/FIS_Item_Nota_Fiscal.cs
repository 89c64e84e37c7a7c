/*
 * Holds one item of a FIS_Nota_Fiscal as a mutable record: quantities, monetary and tax values,
 * references to the product, the Nop and the tax-situation entities, and three child lists. The
 * constructor creates the child lists empty. The three Adicionar methods are the path that keeps
 * both sides linked: each sets the child's Item_Nota_Fiscal before adding it and ignores a child
 * the list already contains. Hashing comes from the parent note's Id_Nota_Fiscal and
 * Sequencia_Item_Nota_Fiscal, so both must be set before the item goes into a hash-based
 * collection and must not change while it is there.
 */
#region

using System.Collections.Generic;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Item_Nota_Fiscal : IEntidade
    {
        /// <summary>
        /// Creates each child list empty so the Adicionar methods and callers can call Contains and
        /// Add at once. If a caller later assigns null through one of the setters, the matching
        /// Adicionar method throws.
        /// </summary>
        public FIS_Item_Nota_Fiscal()
        {
            ItensNotaFiscalDeclaracaoImportacao = new List<FIS_Item_Nota_Fiscal_Declar_Import>();
            ItensNotaFiscalRastro = new List<FIS_Item_Nota_Fiscal_Rastro>();
            ItensNotaFiscalExportacao = new List<FIS_Item_Nota_Fiscal_Exportacao>();
        }

        /// <summary>
        /// The setter lets a caller replace the whole list, and items placed in it directly do not
        /// get the back-reference that AdicionarItemNotaFiscalDeclaracaoImportacao sets.
        /// </summary>
        public virtual IList<FIS_Item_Nota_Fiscal_Declar_Import> ItensNotaFiscalDeclaracaoImportacao { get; set; }

        public virtual IList<FIS_Item_Nota_Fiscal_Rastro> ItensNotaFiscalRastro { get; set; }

        public virtual IList<FIS_Item_Nota_Fiscal_Exportacao> ItensNotaFiscalExportacao { get; set; }

        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }

        /// <summary>
        /// This value and Nota_Fiscal's Id_Nota_Fiscal are what GetHashCode is built from; being a
        /// short, it cannot exceed 32767.
        /// </summary>
        public virtual short Sequencia_Item_Nota_Fiscal { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual short Id_Variacao { get; set; }

        /// <summary>
        /// Only this class or a subclass can assign Variacao. Outside code sets Id_Variacao, a
        /// separate property that nothing in this class keeps in step with Variacao.
        /// </summary>
        public virtual LGT_Produto_Variacao Variacao { get;  protected set; }

        public virtual string Codigo_Barras { get; set; }

        public virtual decimal Quantidade_Secundaria { get; set; }

        public virtual string Sigla_Unidade_Logistica_Secundaria { get; set; }

        public virtual decimal Quantidade_Primaria { get; set; }

        public virtual string Sigla_Unidade_Logistica_Primaria { get; set; }

        /// <summary>
        /// Money fields are decimal, so amounts such as 0.1m + 0.2m sum to exactly 0.3m with no
        /// binary rounding. Every value is stored as given, and this class computes none of them
        /// from the others.
        /// </summary>
        public virtual decimal Valor_Unitario { get; set; }

        public virtual decimal Valor_Unitario_Tributavel { get; set; }

        public virtual decimal Valor_Total { get; set; }

        public virtual decimal Valor_Total_Liquido { get; set; }

        public virtual decimal Valor_Total_Desconto { get; set; }

        public virtual bool Indicador_Movimentacao { get; set; }

        public virtual FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms { get; set; }

        public virtual FIS_Nop Nop { get; set; }

        public virtual decimal Valor_Base_Calculo_Icms { get; set; }

        public virtual decimal Aliquota_Icms { get; set; }

        public virtual decimal Valor_Icms { get; set; }

        public virtual decimal Valor_Base_Calculo_Icms_St { get; set; }

        public virtual decimal Aliquota_Icms_St { get; set; }

        public virtual decimal Valor_Icms_St { get; set; }

        public virtual decimal Valor_Base_Calculo_Ipi { get; set; }

        public virtual decimal Aliquota_Ipi { get; set; }

        public virtual decimal Valor_Ipi { get; set; }

        /// <summary>
        /// Nullable, so an item can have no stock address, while non-nullable numbers such as
        /// Id_Variacao fall back to 0 when never set.
        /// </summary>
        public virtual int? Id_Endereco_Estoque { get; set; }

        public virtual FIS_Situacao_Tributaria_Ipi Situacao_Tributaria_Ipi { get; set; }

        public virtual string Codigo_Enquadramento_Ipi { get; set; }

        public virtual decimal Valor_Ipi_Devolvido { get; set; }

        public virtual FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }

        public virtual decimal Valor_Base_Calculo_Pis { get; set; }

        public virtual decimal Aliquota_Pis_Percentual { get; set; }

        public virtual decimal Quantidade_Base_Calculo_Pis { get; set; }

        public virtual decimal Aliquota_Pis_Valor { get; set; }

        public virtual decimal Valor_Pis { get; set; }

        public virtual FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }

        public virtual decimal Valor_Base_Calculo_Cofins { get; set; }

        public virtual decimal Aliquota_Cofins_Percentual { get; set; }

        public virtual decimal Quantidade_Base_Calculo_Cofins { get; set; }

        public virtual decimal Aliquota_Cofins_Valor { get; set; }

        public virtual decimal Valor_Cofins { get; set; }

        public virtual FIS_Situacao_Tributaria_Simples_Nacional Situacao_Tributaria_Simples_Nacional { get; set; }

        public virtual decimal Aliquota_Icms_Simples_Nacional { get; set; }

        public virtual decimal Valor_Icms_Simples_Nacional { get; set; }

        public virtual decimal Valor_Frete { get; set; }

        public virtual decimal Valor_Seguro { get; set; }

        public virtual decimal Valor_Outras_Despesas_Acessorias { get; set; }

        public virtual decimal Mva { get; set; }

        public virtual string Numero_Serie { get; set; }

        public virtual string Informacoes_Adicionais { get; set; }

        public virtual decimal Percentual_Red_BC_Icms { get; set; }

        public virtual string Hash_Md5 { get; set; }

        public virtual string CEST { get; set; }

        /// <summary>
        /// Defers to object's reference equality, so two distinct instances with the same note and
        /// sequence are not equal. This stays consistent with GetHashCode because one instance
        /// always hashes the same while its keys are unchanged.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XORs the hash of the parent note's Id_Nota_Fiscal with the hash of the sequence.
            // Nota_Fiscal must be set, or this dereference throws NullReferenceException. Changing
            // either key after the item is stored in a HashSet or as a dictionary key leaves it in
            // the wrong bucket.
            return Nota_Fiscal.Id_Nota_Fiscal.GetHashCode() ^ Sequencia_Item_Nota_Fiscal.GetHashCode();
        }

        public virtual string Pedido_Codigo { get; set; }

        public virtual string Pedido_Sequencia_Item { get; set; }

        public virtual decimal Aliquota_Interestadual_Icms_St { get; set; }

        public virtual decimal Valor_Base_Calculo_Ii { get; set; }

        public virtual decimal Valor_Despesas_Aduaneiras_Ii { get; set; }

        public virtual decimal Valor_Ii { get; set; }

        public virtual decimal Valor_Iof { get; set; }

        /// <summary>
        /// Null means no value was chosen, whereas a plain enum field would default to its zero
        /// value.
        /// </summary>
        public virtual Enumerados.IndicadorEscala? Indicador_Escala { get; set; }
        public virtual string Cnpj_Fabricante { get; set; }
        public virtual string Codigo_Beneficio_Fiscal { get; set; }
        public virtual decimal Percentual_Fundo_Pobreza { get; set; }
        public virtual decimal Valor_Fundo_Pobreza { get; set; }
        public virtual decimal Valor_Bc_Fundo_Pobreza { get; set; }
        public virtual decimal Percentual_Fundo_Pobreza_St { get; set; }
        public virtual decimal Valor_Fundo_Pobreza_St { get; set; }
        public virtual decimal Valor_Bc_Fundo_Pobreza_St { get; set; }
        public virtual decimal Percentual_Fundo_Pobreza_Ret { get; set; }
        public virtual decimal Valor_Fundo_Pobreza_Ret { get; set; }
        public virtual decimal Valor_Bc_Fundo_Pobreza_Ret { get; set; }
        public virtual decimal Valor_Bc_Icms_St_Retido { get; set; }
        public virtual decimal Valor_Icms_St_Retido { get; set; }
        public virtual decimal Valor_Icms_Substituto { get; set; }
        public virtual decimal Perc_Red_Bc_Icms_Efetivo { get; set; }
        public virtual decimal Valor_Bc_Icms_Efetivo { get; set; }
        public virtual decimal Perc_Icms_Efetivo { get; set; }
        public virtual decimal Valor_Icms_Efetivo { get; set; }

        public virtual bool Calcular_Valor_Unitario { get; set; }
        public virtual decimal Valor_Unitario_Liquido { get; set; }
        public virtual decimal Percentual_Desconto { get; set; }
        public virtual decimal Valor_Total_Tributavel { get; set; }
        public virtual decimal Valor_Icms_Operacao { get; set; }
        public virtual decimal Percentual_Deferimento_Icms { get; set; }
        public virtual decimal Valor_Icms_Deferido { get; set; }
        public virtual decimal Valor_Acrescimo { get; set; }
        public virtual string Descricao_Item { get; set; }
        public virtual decimal Percentual_Credito_Icms_Simples_Nacional { get; set; }
        public virtual decimal Valor_Credito_Icms_Simples_Nacional { get; set; }
        public virtual decimal Valor_Icms_Desonerado { get; set; }
        public virtual decimal Percentual_Mercadoria_Devolvida { get; set; }
        public virtual bool Calcular_Impostos_Manualmente { get; set; }
        public virtual COM_Promocao Promocao { get; set; }
        #region Campos de combustível
        public virtual decimal Qtd_Base_Calculo_Icms_Ret_Mono { get; set; }

        public virtual decimal Aliquota_Ad_Rem_Icms_Ret { get; set; }

        public virtual decimal Valor_Icms_Ret_Mono { get; set; }

        /// <summary>
        /// These are plain shorts and decimals with no range or consistency check here, so any
        /// value a caller or the data store supplies is kept.
        /// </summary>
        public virtual short Uf_Origem_Comb { get; set; }

        public virtual short Indicador_Importacao_Comb { get; set; }

        public virtual decimal Percentual_Origem_Uf_Comb { get; set; }

        public virtual decimal Percentual_Biodiesel { get; set; }
        #endregion
        /// <summary>
        /// Pià¹az¯o de Custo na moeda da Nota Fiscal
        /// </summary>
        public virtual decimal Preco_Custo { get; set; }

        /// <summary>
        /// Pià¹az¯o de Aquisià¹az¯o na moeda da Nota Fiscal
        /// </summary>
        public virtual decimal Preco_Aquisicao { get; set; }

        /// <summary>
        /// Pià¹az¯o de Custo Mà©dio na moeda da Nota Fiscal
        /// </summary>
        public virtual decimal Preco_Custo_Medio { get; set; }

        /// <summary>
        /// Pià¹az¯o de Aquisià¹az¯o Mà©dio na moeda da Nota Fiscal
        /// </summary>
        public virtual decimal Preco_Aquisicao_Medio { get; set; }

        public virtual void AdicionarItemNotaFiscalDeclaracaoImportacao(FIS_Item_Nota_Fiscal_Declar_Import item)
        {
            // Contains relies on the child type's Equals, so that type decides what counts as a
            // duplicate. A repeated item returns before its Item_Nota_Fiscal is touched.
            if (ItensNotaFiscalDeclaracaoImportacao.Contains(item))
                return;

            // The back-reference is set before Add, so the child already points at this item when
            // it appears in the list. The item must not be null: Contains(null) is false on a
            // List, and this line would then throw.
            item.Item_Nota_Fiscal = this;
            ItensNotaFiscalDeclaracaoImportacao.Add(item);
        }

        public virtual void AdicionarItemNotaFiscalRastro(FIS_Item_Nota_Fiscal_Rastro item)
        {
            // Follows the same rule as the import-declaration children: a child already in the
            // list is ignored.
            if (ItensNotaFiscalRastro.Contains(item))
                return;

            // Sets the back-reference first, in the same order as
            // AdicionarItemNotaFiscalDeclaracaoImportacao.
            item.Item_Nota_Fiscal = this;
            ItensNotaFiscalRastro.Add(item);
        }

        public virtual void AdicionarItemNotaFiscalExportacao(FIS_Item_Nota_Fiscal_Exportacao item)
        {
            // A child already present is skipped, so calling this twice with the same item adds it
            // once.
            if (ItensNotaFiscalExportacao.Contains(item))
                return;

            // Links the child to this item before it becomes visible in ItensNotaFiscalExportacao.
            item.Item_Nota_Fiscal = this;
            ItensNotaFiscalExportacao.Add(item);
        }

        #region Campos food
        public virtual decimal Food_Valor_Taxa_Servico { get; set; }

        public virtual string Food_Numero_Comanda { get; set; }

        public virtual string Food_Numero_Mesa { get; set; }

        /// <summary>
        /// A PES_Entidade reference that may be null; nothing in this class requires it.
        /// </summary>
        public virtual PES_Entidade Food_Cliente { get; set; }
        #endregion
    }
}
