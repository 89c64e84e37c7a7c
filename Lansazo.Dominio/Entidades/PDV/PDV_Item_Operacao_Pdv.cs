/*
 * Models a sold line of a PDV_Operacao_Pdv through object references rather than ids: the parent
 * operation, the LGT_Produto, a COM_Promocao, an ORS_Servico and a list of
 * PDV_Item_Operacao_Pdv_Complemento. It also keeps quantities, gross, net and taxable prices,
 * discounts including the Scanntech pair, cost and acquisition prices with their averages, ICMS
 * data and pre-sale links. The constructor is its only behaviour and gives every new item an empty
 * complement list.
 */
using System;
using System.Collections.Generic;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Item_Operacao_Pdv : Lansazo.Framework.Util.IEntidade
    {
        /// <summary>
        /// Creating the list here lets callers add complements at once without a null check. The
        /// public setter can still replace it, including with null.
        /// </summary>
        public PDV_Item_Operacao_Pdv()
        {
            this.ItensComplemento = new List<PDV_Item_Operacao_Pdv_Complemento>();
        }

        public virtual int Id_Item_Operacao_Pdv { get; set; }
        public virtual PDV_Operacao_Pdv Operacao { get; set; }
        /// <summary>
        /// Produto, Promocao and Servico are references and are null on a new item. Nothing here
        /// requires Is_Servico to agree with whether Servico is set.
        /// </summary>
        public virtual LGT_Produto Produto { get; set; }
        public virtual IList<PDV_Item_Operacao_Pdv_Complemento> ItensComplemento { get; set; }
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
        public virtual bool Cancelado { get; set; }
        public virtual string String_Ecf { get; set; }
        public virtual decimal Valor_Desconto { get; set; }
        public virtual decimal Valor_Acrescimo { get; set; }
        public virtual Int16? Id_Usuario_Desconto { get; set; }
        public virtual Int16? Id_Motivo_Desconto { get; set; }
        public virtual decimal Aliquota_Icms { get; set; }
        public virtual decimal Preco_Custo { get; set; }
        /// <summary>
        /// Four cost figures, current and average cost and acquisition price, are stored on the
        /// line itself rather than read from Produto.
        /// </summary>
        public virtual decimal Preco_Aquisicao { get; set; }
        public virtual decimal Preco_Custo_Medio { get; set; }
        public virtual decimal Preco_Aquisicao_Medio { get; set; }
        /// <summary>
        /// Stays a plain id while the current product is an LGT_Produto reference, so the two are
        /// not the same kind of value.
        /// </summary>
        public virtual int Id_Produto_Original { get; set; }
        public virtual Int16 Id_Variacao_Original { get; set; }
        public virtual Int16 Item { get; set; }
        public virtual decimal Valor_Ajuste { get; set; }
        public virtual string Codigo_Totalizador_Imposto_Ecf { get; set; }
        public virtual int? Id_Item_Pre_Venda { get; set; }
        public virtual int? Numero_Dav { get; set; }
        public virtual string Numero_Serie { get; set; }
        public virtual COM_Promocao Promocao { get; set; }
        /// <summary>
        /// Nullable here, unlike the Int16 Id_Nop on PDV_Dravator_Item_Nota_Fiscal, so copying this
        /// value into that one needs a null check.
        /// </summary>
        public virtual Int16? Id_Nop { get; set; }
        public virtual string Numero_Lote_Validade { get; set; }
        public virtual string Observacao { get; set; }
        public virtual bool Calcular_Valor_Unitario { get; set; }
        public virtual decimal Valor_Total_Bruto { get; set; }
        public virtual decimal Valor_Unitario_Tributavel { get; set; }
        public virtual decimal Valor_Total_Tributavel { get; set; }
        public virtual decimal Percentual_Desconto { get; set; }
        public virtual int Id_Endereco_Estoque { get; set; }
        public virtual bool Is_Servico { get; set; }
        public virtual decimal Valor_Icms_Desonerado { get; set; }
        /// <summary>
        /// An Int16 like Tipo_Preco_Venda on PDV_Dravator_Operacao_Pdv, so a line can carry its own
        /// price type apart from the operation's.
        /// </summary>
        public virtual Int16 Tipo_Preco_Venda { get; set; }
        public virtual ORS_Servico Servico { get; set; }
        public virtual decimal Percentual_Aquisicao { get; set; }
        public virtual decimal Valor_Desconto_Scanntech { get; set; }
        public virtual decimal Percentual_Desconto_Scanntech { get; set; }
    }
}
