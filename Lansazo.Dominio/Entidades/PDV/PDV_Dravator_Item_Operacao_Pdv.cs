/*
 * Stores one sold line of a PDV_Dravator_Operacao_Pdv: product and variation, the product first
 * chosen, quantities, gross, net and taxable unit prices and totals, discounts including a
 * separate Scanntech pair, ICMS data, and the line's ECF text and hash. It is data only, and none
 * of the totals is derived here.
 */
using System;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Dravator_Item_Operacao_Pdv : Lansazo.Framework.Util.IEntidade
    {
        public virtual int Id_Item_Operacao_Pdv { get; set; }
        /// <summary>
        /// The parent operation is held twice, as this id and as the DravaTorOpracaoPdv reference
        /// below. They are separate properties, so code that changes one must set the other to
        /// match.
        /// </summary>
        public virtual int Id_Operacao { get; set; }
        public virtual PDV_Dravator_Operacao_Pdv DravaTorOpracaoPdv { get; set; }
        public virtual int Id_Produto { get; set; }
        public virtual Int16 Id_Variacao { get; set; }
        public virtual string Codigo_Barras { get; set; }
        public virtual Int16 Id_Situacao_Tributaria_Icms { get; set; }
        public virtual string Sigla_Unidade_Logistica_Secundaria { get; set; }
        public virtual decimal Quantidade_Secundaria { get; set; }
        public virtual string Sigla_Unidade_Logistica_Primaria { get; set; }
        public virtual decimal Quantidade_Primaria { get; set; }
        public virtual decimal Valor_Unitario_Bruto { get; set; }
        public virtual decimal Valor_Unitario_Liquido { get; set; }
        public virtual decimal Valor_Total_Liquido { get; set; }
        public virtual Int16? Id_Usuario_Vendedor { get; set; }
        /// <summary>
        /// A bool here, whereas the parent operation keeps its own Cancelado as an Int16.
        /// </summary>
        public virtual bool Cancelado { get; set; }
        public virtual string String_Ecf { get; set; }
        public virtual decimal Valor_Desconto { get; set; }
        public virtual decimal Valor_Acrescimo { get; set; }
        public virtual Int16? Id_Usuario_Desconto { get; set; }
        public virtual Int16? Id_Motivo_Desconto { get; set; }
        public virtual decimal Aliquota_Icms { get; set; }
        public virtual decimal Preco_Custo { get; set; }
        /// <summary>
        /// A second product and variation pair sits beside Id_Produto and Id_Variacao. Nothing in
        /// this class requires the two pairs to match.
        /// </summary>
        public virtual int Id_Produto_Original { get; set; }
        public virtual Int16 Id_Variacao_Original { get; set; }
        public virtual Int16 Item { get; set; }
        public virtual decimal Valor_Ajuste { get; set; }
        public virtual string Codigo_Totalizador_Imposto_Ecf { get; set; }
        /// <summary>
        /// Nullable, like Numero_Dav, so a line with no pre-sale link carries null rather than 0.
        /// </summary>
        public virtual int? Id_Item_Pre_Venda { get; set; }
        public virtual int? Numero_Dav { get; set; }
        public virtual string Hash_Md5 { get; set; }
        public virtual string Numero_Serie { get; set; }
        public virtual Int16? Id_Promocao { get; set; }
        public virtual string Msg_Erro { get; set; }
        public virtual decimal Valor_Total_Bruto { get; set; }
        public virtual decimal Valor_Unitario_Tributavel { get; set; }
        public virtual decimal Valor_Total_Tributavel { get; set; }
        public virtual decimal Percentual_Desconto { get; set; }
        public virtual string Observacao { get; set; }
        public virtual decimal Valor_Desconto_Scanntech { get; set; }
        public virtual decimal Percentual_Desconto_Scanntech { get; set; }
    }
}
