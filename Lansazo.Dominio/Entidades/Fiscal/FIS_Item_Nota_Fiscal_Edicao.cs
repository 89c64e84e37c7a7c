/*
 * Describes one line of an editable invoice, identified by the invoice key string plus a short
 * sequence, which also feed its hash code. It holds the product and variation, barcode, primary
 * and secondary quantities with their unit abbreviations, unit and total values, and discount. It
 * also holds one block of fields per tax: ICMS, ICMS ST, IPI, PIS, COFINS, import duty and IOF,
 * plus fuel-specific fields. Almost every member is a plain stored value. The derived members
 * IdProduto and DescricaoItemExibicao read through Produto, so Produto must be set before they are
 * used.
 */
using System;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Item_Nota_Fiscal_Edicao : IEntidade
    {
        public virtual string Chave_Nota_Fiscal { get; set; }

        public virtual Int16 Sequencia_Item_Nota_Fiscal { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual short Id_Variacao { get; set; }

        /// <summary>
        /// Unlike the other references, this one has a protected setter. Outside code can set
        /// Id_Variacao, but Variacao itself can be assigned only from within this class or a
        /// subclass.
        /// </summary>
        public virtual LGT_Produto_Variacao Variacao { get; protected set; }

        public virtual String Codigo_Barras { get; set; }

        public virtual Decimal Quantidade_Secundaria { get; set; }

        public virtual String Sigla_Unidade_Logistica_Secundaria { get; set; }

        public virtual Decimal Quantidade_Primaria { get; set; }

        public virtual String Sigla_Unidade_Logistica_Primaria { get; set; }

        public virtual Decimal Valor_Unitario { get; set; }

        public virtual Decimal Valor_Unitario_Tributavel { get; set; }

        public virtual Decimal Valor_Total { get; set; }

        public virtual Decimal Valor_Total_Liquido { get; set; }

        public virtual Decimal Valor_Total_Desconto { get; set; }

        public virtual bool Indicador_Movimentacao { get; set; }

        public virtual FIS_Nop Nop { get; set; }

        //ICMS
        public virtual Decimal Valor_Base_Calculo_Icms { get; set; }

        public virtual Decimal Aliquota_Icms { get; set; }

        public virtual Decimal Valor_Icms { get; set; }

        public virtual Decimal Valor_Base_Calculo_Icms_St { get; set; }

        public virtual Decimal Aliquota_Icms_St { get; set; }

        public virtual Decimal Valor_Icms_St { get; set; }

        //IPI
        public virtual Decimal Valor_Base_Calculo_Ipi { get; set; }

        public virtual Decimal Aliquota_Ipi { get; set; }

        public virtual Decimal Valor_Ipi { get; set; }

        //ICMS
        public virtual FIS_Situacao_Tributaria_Simples_Nacional Situacao_Tributaria_Simples_Nacional { get; set; }

        public virtual FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms { get; set; }

        /// <summary>
        /// Nullable, so a line can carry no stock address id at all rather than a zero.
        /// </summary>
        public virtual Int32? Id_Endereco_Estoque { get; set; }

        //IPI
        public virtual FIS_Situacao_Tributaria_Ipi Situacao_Tributaria_Ipi { get; set; }

        public virtual string Codigo_Enquadramento_Ipi { get; set; }

        public virtual Decimal Valor_Ipi_Devolvido { get; set; }

        //PIS
        public virtual FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }

        public virtual Decimal Valor_Base_Calculo_Pis { get; set; }

        /// <summary>
        /// PIS keeps two rate forms side by side: a percentage meant for Valor_Base_Calculo_Pis,
        /// and a per-unit amount paired with Quantidade_Base_Calculo_Pis. Nothing in this class
        /// derives Valor_Pis from either.
        /// </summary>
        public virtual Decimal Aliquota_Pis_Percentual { get; set; }

        public virtual Decimal Quantidade_Base_Calculo_Pis { get; set; }

        public virtual Decimal Aliquota_Pis_Valor { get; set; }

        public virtual Decimal Valor_Pis { get; set; }

        //COFINS
        public virtual FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }

        public virtual Decimal Valor_Base_Calculo_Cofins { get; set; }

        /// <summary>
        /// As with PIS, COFINS stores both a percentage rate and a per-quantity rate with its own
        /// quantity base. Valor_Cofins is stored, not computed here.
        /// </summary>
        public virtual Decimal Aliquota_Cofins_Percentual { get; set; }

        public virtual Decimal Quantidade_Base_Calculo_Cofins { get; set; }

        public virtual Decimal Aliquota_Cofins_Valor { get; set; }

        public virtual Decimal Valor_Cofins { get; set; }

        //Outros Campos
        public virtual Decimal Mva { get; set; }

        public virtual string Numero_Serie { get; set; }

        public virtual string Informacoes_Adicionais { get; set; }

        public virtual Decimal Percentual_Red_BC_Icms { get; set; }

        public virtual Decimal Valor_Icms_Desonerado { get; set; }

        public virtual String CEST { get; set; }

        public virtual Decimal FundoPobreza { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XORs the invoice key hash with the sequence widened from short to int. For example,
        /// sequence 1 flips only the lowest bit of the key hash, so lines of the same invoice
        /// differ by their sequence bits. Chave_Nota_Fiscal must be non-null, or a
        /// NullReferenceException is thrown.
        /// </summary>
        public override int GetHashCode()
        {
            return Chave_Nota_Fiscal.GetHashCode() ^ Sequencia_Item_Nota_Fiscal;
        }

        public virtual String Pedido_Codigo { get; set; }

        public virtual String Pedido_Sequencia_Item { get; set; }

        public virtual Decimal Aliquota_Interestadual_Icms_St { get; set; }

        public virtual Decimal Valor_Base_Calculo_Ii { get; set; }

        public virtual Decimal Valor_Despesas_Aduaneiras_Ii { get; set; }

        public virtual Decimal Valor_Ii { get; set; }

        public virtual Decimal Valor_Iof { get; set; }

        /// <summary>
        /// Nullable enum, so an unset scale indicator stays distinct from any defined value.
        /// </summary>
        public virtual Enumerados.IndicadorEscala? Indicador_Escala { get; set; }

        public virtual String Cnpj_Fabricante { get; set; }

        public virtual String Codigo_Beneficio_Fiscal { get; set; }

        public virtual Boolean Calcular_Valor_Unitario { get; set; }

        public virtual Decimal Valor_Unitario_Liquido { get; set; }

        public virtual Decimal Percentual_Desconto { get; set; }

        public virtual Decimal Valor_Total_Tributavel { get; set; }

        public virtual Decimal Valor_Icms_Operacao { get; set; }

        public virtual Decimal Percentual_Deferimento_Icms { get; set; }

        public virtual Decimal Valor_Icms_Deferido { get; set; }

        public virtual Decimal Valor_Acrescimo { get; set; }

        public virtual String Descricao_Item { get; set; }

        public virtual decimal Percentual_Mercadoria_Devolvida { get; set; }

        public virtual Boolean Calcular_Impostos_Manualmente { get; set; }

        public virtual COM_Promocao Promocao { get; set; }

        public virtual decimal Qtd_Base_Calculo_Icms_Ret_Mono { get; set; }

        public virtual decimal Aliquota_Ad_Rem_Icms_Ret { get; set; }

        public virtual decimal Valor_Icms_Ret_Mono { get; set; }

        public virtual short Uf_Origem_Comb { get; set; }

        public virtual short Indicador_Importacao_Comb { get; set; }

        public virtual decimal Percentual_Origem_Uf_Comb { get; set; }

        public virtual decimal Percentual_Biodiesel { get; set; }

        /// <summary>
        /// Returns the product id as text. It dereferences Produto directly, so a null Produto
        /// throws a NullReferenceException.
        /// </summary>
        public virtual string IdProduto
        {
            get
            {
                return Produto.Id_Produto.ToString();
            }
        }

        /// <summary>
        /// Prefers the line's own Descricao_Item and falls back to the product name when that is
        /// null or empty. For example, Descricao_Item "" with product Nome "Parafuso" yields
        /// "Parafuso". Produto is dereferenced only on the fallback path, so a line with its own
        /// description works even without a product.
        /// </summary>
        public virtual string DescricaoItemExibicao
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Descricao_Item))
                {
                    return this.Descricao_Item;
                }

                return this.Produto.Nome;
            }
        }
    }
}
