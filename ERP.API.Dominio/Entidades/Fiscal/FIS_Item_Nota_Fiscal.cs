/*
 * Models one line of a fiscal note: product and variation, quantities in two units, prices,
 * discounts, and per-tax bases, rates and amounts for ICMS, ICMS-ST, IPI, PIS, COFINS, II, IOF and
 * poverty-fund values. Two read-only properties compute net total and net unit price from the
 * stored values, while similarly named stored fields hold values set from outside. Child import
 * declarations and batch-trace records live in lists the constructor creates; import declarations
 * go through AdicionarItemNotaFiscalDeclaracaoImportacao so each child gets its back-reference.
 * Hashing combines the item's sequence with the parent note's id.
 */
using System;
using System.Collections.Generic;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Item_Nota_Fiscal : IEntidade
    {
        /// <summary>
        /// Creates both child lists empty so the add helper's Contains and Add, and any caller
        /// iterating them, do not start from null on a new instance; a later set can still replace
        /// them.
        /// </summary>
        public FIS_Item_Nota_Fiscal()
        {
            ItensNotaFiscalDeclaracaoImportacao = new List<FIS_Item_Nota_Fiscal_Declar_Import>();
            ItensNotaFiscalRastro = new List<FIS_Item_Nota_Fiscal_Rastro>();
        }

        #region Nota Fiscal Declaração de Importação

        /// <summary>
        /// Import declarations for this item; each entry's Item_Nota_Fiscal should point back here,
        /// which the add helper below ensures.
        /// </summary>
        public virtual IList<FIS_Item_Nota_Fiscal_Declar_Import> ItensNotaFiscalDeclaracaoImportacao { get; set; }

        #endregion Nota Fiscal Declaração de Importação

        #region Nota Fiscal Rastro

        public virtual IList<FIS_Item_Nota_Fiscal_Rastro> ItensNotaFiscalRastro { get; set; }

        #endregion Nota Fiscal Rastro


        #region Propriedades

        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        /// <summary>
        /// Position of the item within its note; together with the note's id it forms the hash
        /// code.
        /// </summary>
        public virtual Int16 Sequencia_Item_Nota_Fiscal { get; set; }
        //produto
        public virtual ERP.API.Dominio.Entidades.Logistica.LGT_Produto Produto { get; set; }

        public virtual Int16 Id_Variacao { get; set; }
        /// <summary>
        /// Only this class or a subclass can assign Variacao; setting Id_Variacao does not change
        /// it in the shown code.
        /// </summary>
        public virtual ERP.API.Dominio.Entidades.Logistica.LGT_Produto_Variacao Variacao { get; protected set; }

        //codigo de barras caso esse item seja um produto
        public virtual String Codigo_Barras { get; set; }

        //-------------Quantidade e valores dos itens-----------------------------------------------

        public virtual Decimal Quantidade_Secundaria { get; set; }
        /// <summary>
        /// The secondary quantity is the one ValorUnitarioLiquido divides the discount by; no
        /// member here reads the primary quantity.
        /// </summary>
        public virtual String Sigla_Unidade_Logistica_Secundaria { get; set; }
        public virtual Decimal Quantidade_Primaria { get; set; }
        public virtual String Sigla_Unidade_Logistica_Primaria { get; set; }
        public virtual Decimal Valor_Unitario { get; set; }
        public virtual Decimal Valor_Unitario_Tributavel { get; set; }
        public virtual Decimal Valor_Total { get; set; }
        public virtual Decimal Valor_Total_Liquido { get; set; }
        public virtual Decimal Valor_Total_Desconto { get; set; }
        public virtual Boolean Indicador_Movimentacao { get; set; }
        //-----------------------------------------------------------------------------------
        public virtual FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms { get; set; }
        public virtual FIS_Nop Nop { get; set; }
        public virtual Decimal Valor_Base_Calculo_Icms { get; set; }
        public virtual Decimal Aliquota_Icms { get; set; }
        public virtual Decimal Valor_Icms { get; set; }
        public virtual Decimal Valor_Base_Calculo_Icms_St { get; set; }
        public virtual Decimal Aliquota_Icms_St { get; set; }
        public virtual Decimal Valor_Icms_St { get; set; }
        public virtual Decimal Valor_Base_Calculo_Ipi { get; set; }
        public virtual Decimal Aliquota_Ipi { get; set; }
        public virtual Decimal Valor_Ipi { get; set; }
        public virtual Int32? Id_Endereco_Estoque { get; set; }
        public virtual FIS_Situacao_Tributaria_Ipi Situacao_Tributaria_Ipi { get; set; }
        public virtual String Codigo_Enquadramento_Ipi { get; set; }
        public virtual FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }
        public virtual Decimal Valor_Base_Calculo_Pis { get; set; }
        public virtual Decimal Aliquota_Pis_Percentual { get; set; }
        public virtual Decimal Quantidade_Base_Calculo_Pis { get; set; }
        public virtual Decimal Aliquota_Pis_Valor { get; set; }
        public virtual Decimal Valor_Pis { get; set; }
        public virtual FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }
        public virtual Decimal Valor_Base_Calculo_Cofins { get; set; }
        public virtual Decimal Aliquota_Cofins_Percentual { get; set; }
        public virtual Decimal Quantidade_Base_Calculo_Cofins { get; set; }
        public virtual Decimal Aliquota_Cofins_Valor { get; set; }
        public virtual Decimal Valor_Cofins { get; set; }
        public virtual Int16? Id_Situacao_Tributaria_Simples_Nacional { get; set; }
        public virtual Decimal Aliquota_Icms_Simples_Nacional { get; set; }
        public virtual Decimal Valor_Icms_Simples_Nacional { get; set; }
        public virtual Decimal Valor_Frete { get; set; }
        public virtual Decimal Valor_Seguro { get; set; }
        public virtual Decimal Valor_Outras_Despesas_Acessorias { get; set; }
        public virtual Decimal Mva { get; set; }
        public virtual String Numero_Serie { get; set; }
        public virtual String Informacoes_Adicionais { get; set; }
        public virtual decimal Percentual_Red_BC_Icms { get; set; }
        public virtual string Hash_Md5 { get; set; }
        /// <summary>
        /// Computed on each read as Valor_Total minus Valor_Total_Desconto, e.g. 100.00 - 10.00 =
        /// 90.00; it is independent of the stored Valor_Total_Liquido field, which nothing here
        /// keeps in step with it.
        /// </summary>
        public virtual Decimal ValorTotalLiquido
        {
            get
            {
                return Valor_Total - Valor_Total_Desconto;
            }
        }

        public virtual Decimal ValorUnitarioLiquido
        {
            get
            {
                // Guards the division: with a zero or negative secondary quantity the property
                // returns zero instead of dividing.
                if (Quantidade_Secundaria > decimal.Zero)
                {
                    // Spreads the total discount evenly over the units: unit 25.00, discount 10.00
                    // and quantity 4 give 25.00 - 2.50 = 22.50.
                    return Valor_Unitario - (Valor_Total_Desconto / Quantidade_Secundaria);
                }

                return decimal.Zero;
            }
        }

        #endregion

        #region [ LOOKUPS ]
        //-----------------------------------------------------------------------------------
        // LOOKUPS
        //-----------------------------------------------------------------------------------
        public virtual String CEST { get; set; }
        /// <summary>
        /// Delegates to object equality, so two item instances are equal only when they are the
        /// same reference, even when GetHashCode gives them the same hash.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return base.Equals(obj);
        }

        public override Int32 GetHashCode()
        {
            // XORs the sequence's hash with the parent note id's hash; Nota_Fiscal must be
            // assigned before the item is hashed, for example in a hash set or dictionary, because
            // its Id_Nota_Fiscal is read here.
            return Sequencia_Item_Nota_Fiscal.GetHashCode() ^ Nota_Fiscal.Id_Nota_Fiscal.GetHashCode();
        }
        public virtual String Pedido_Codigo { get; set; }
        public virtual String Pedido_Sequencia_Item { get; set; }
        public virtual decimal Aliquota_Interestadual_Icms_St { get; set; }

        #endregion
        //Tratamentos Especiais
        public virtual decimal Valor_Base_Calculo_Ii { get; set; }
        public virtual decimal Valor_Despesas_Aduaneiras_Ii { get; set; }
        public virtual decimal Valor_Ii { get; set; }
        public virtual decimal Valor_Iof { get; set; }
        public virtual IndicadorEscala? Indicador_Escala { get; set; }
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
        public virtual Boolean Calcular_Valor_Unitario { get; set; }
        /// <summary>
        /// Stored value set by callers; separate from the computed ValorUnitarioLiquido property
        /// above.
        /// </summary>
        public virtual Decimal Valor_Unitario_Liquido { get; set; }
        public virtual Decimal Percentual_Desconto { get; set; }
        public virtual Decimal Valor_Total_Tributavel { get; set; }
        public virtual Decimal Valor_Icms_Operacao { get; set; }
        public virtual Decimal Percentual_Deferimento_Icms { get; set; }
        public virtual Decimal Valor_Icms_Deferido { get; set; }
        public virtual Decimal Valor_Acrescimo { get; set; }



        //Métodos necessários para verificar quando a lista contem um item para evitar salvar dados duplicados
        public virtual void AdicionarItemNotaFiscalDeclaracaoImportacao(FIS_Item_Nota_Fiscal_Declar_Import item)
        {
            // List Contains relies on Equals, which FIS_Item_Nota_Fiscal_Declar_Import does not
            // override, so only the very same instance counts as already present and a repeat call
            // with it changes nothing.
            if (ItensNotaFiscalDeclaracaoImportacao.Contains(item))
            {
                return;
            }

            // The back-reference is set before adding so the child always points to the item whose
            // list holds it.
            item.Item_Nota_Fiscal = this;
            ItensNotaFiscalDeclaracaoImportacao.Add(item);
        }
    }
}
