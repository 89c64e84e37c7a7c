/*
 * Stores one line of a PDV_Dravator_Nota_Fiscal as plain data: product and variation, quantities
 * in two logistic units, price, total and discount, and the line's ICMS, ICMS ST, IPI, PIS, COFINS
 * and Simples Nacional bases, rates and values. It computes nothing. Every amount is stored as
 * given, so any relation between a base, its rate and its value is kept by whatever code fills the
 * object.
 */
using System;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Dravator_Item_Nota_Fiscal : Lansazo.Framework.Util.IEntidade
    {
        public virtual int Id_Item_Nota_Fiscal { get; set; }
        /// <summary>
        /// The parent invoice is held as an object reference, not an id, so an item reaches header
        /// fields such as Numero_Documento_Fiscal through it. It is null on a newly built item
        /// until assigned.
        /// </summary>
        public virtual PDV_Dravator_Nota_Fiscal Nota_Fiscal { get; set; }
        /// <summary>
        /// Int16, so a position in the invoice cannot exceed 32767.
        /// </summary>
        public virtual Int16 Sequencia_Item_Nota_Fiscal { get; set; }
        public virtual int Id_Produto { get; set; }
        public virtual Int16 Id_Variacao { get; set; }
        public virtual string Codigo_Barras { get; set; }
        /// <summary>
        /// Quantity and unit come in two pairs, secondary and primary, each with its own Sigla
        /// field. Nothing here converts one into the other.
        /// </summary>
        public virtual decimal Quantidade_Secundaria { get; set; }
        public virtual string Sigla_Unidade_Logistica_Secundaria { get; set; }
        public virtual decimal Quantidade_Primaria { get; set; }
        public virtual string Sigla_Unidade_Logistica_Primaria { get; set; }
        public virtual decimal Valor_Unitario { get; set; }
        public virtual decimal Valor_Total { get; set; }
        public virtual decimal Valor_Total_Desconto { get; set; }
        public virtual bool Indicador_Movimentacao { get; set; }
        public virtual Int16 Id_Situacao_Tributaria_Icms { get; set; }
        public virtual Int16 Id_Nop { get; set; }
        public virtual decimal Valor_Base_Calculo_Icms { get; set; }
        public virtual decimal Aliquota_Icms { get; set; }
        public virtual decimal Valor_Icms { get; set; }
        public virtual decimal Valor_Base_Calculo_Icms_St { get; set; }
        public virtual decimal Aliquota_Icms_St { get; set; }
        public virtual decimal Valor_Icms_St { get; set; }
        public virtual decimal Valor_Base_Calculo_Ipi { get; set; }
        public virtual decimal Aliquota_Ipi { get; set; }
        public virtual decimal Valor_Ipi { get; set; }
        public virtual int Id_Endereco_Estoque { get; set; }
        public virtual Int16 Id_Situacao_Tributaria_Ipi { get; set; }
        public virtual string Codigo_Enquadramento_Ipi { get; set; }
        public virtual Int16 Id_Situacao_Tributaria_Pis { get; set; }
        public virtual decimal Valor_Base_Calculo_Pis { get; set; }
        public virtual decimal Aliquota_Pis_Percentual { get; set; }
        /// <summary>
        /// PIS has two rate fields, one named as a percentage and one as a value, paired with
        /// Valor_Base_Calculo_Pis and Quantidade_Base_Calculo_Pis. Nothing here chooses between
        /// them, and the COFINS group below repeats the same layout.
        /// </summary>
        public virtual decimal Quantidade_Base_Calculo_Pis { get; set; }
        public virtual decimal Aliquota_Pis_Valor { get; set; }
        public virtual decimal Valor_Pis { get; set; }
        public virtual Int16 Id_Situacao_Tributaria_Cofins { get; set; }
        public virtual decimal Valor_Base_Calculo_Cofins { get; set; }
        public virtual decimal Aliquota_Cofins_Percentual { get; set; }
        public virtual decimal Quantidade_Base_Calculo_Cofins { get; set; }
        public virtual decimal Aliquota_Cofins_Valor { get; set; }
        public virtual decimal Valor_Cofins { get; set; }
        /// <summary>
        /// Nullable, unlike the other situation ids, so it can be left null where the plain Int16
        /// ids default to 0.
        /// </summary>
        public virtual Int16? Id_Situacao_Tributaria_Simples_Nacional { get; set; }
        public virtual decimal Aliquota_Icms_Simples_Nacional { get; set; }
        public virtual decimal Valor_Icms_Simples_Nacional { get; set; }
        public virtual decimal Valor_Frete { get; set; }
        public virtual decimal Valor_Seguro { get; set; }
        public virtual decimal Valor_Outras_Despesas_Acessorias { get; set; }
        public virtual decimal Mva { get; set; }
        public virtual string Numero_Serie { get; set; }
        public virtual string Informacoes_Adicionais { get; set; }
    }
}
