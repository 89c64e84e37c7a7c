/*
 * Holds an editable fiscal note: header data mostly as raw ids, address, transport and volume
 * fields, and a list of items, with totals derived from those items. The constructor starts the
 * item list empty, so the totals can sum over it at once; they walk the list on every read instead
 * of caching, so adding or changing items updates them immediately. Gross totals use each item's
 * Valor_Total and net ones its Valor_Total_Liquido; both then add freight, insurance, accessory
 * expenses and the items' IPI, ICMS ST and surcharge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// Entidade: FIS_Nota_Fiscal_Edicao
    /// </summary>
    public class FIS_Nota_Fiscal_Edicao : IEntidade
    {

	    #region Construtores
	    public FIS_Nota_Fiscal_Edicao()
	    {
		    // Starting with an empty list rather than null lets the totals below return zero for a
		    // new note; the list must stay non-null for them to work.
		    ItensNotaFiscalEdicao = new List<FIS_Item_Nota_Fiscal_Edicao>();
	    }
	    #endregion
        #region Propriedades

	    public virtual IList<FIS_Item_Nota_Fiscal_Edicao> ItensNotaFiscalEdicao { get; set; }
	    public virtual String Chave_Nota_Fiscal { get; set; }
        public virtual Int16 Id_Filial { get; set; }
        public virtual Lansazo.Dominio.Entidades.Enumerados.OperacaoNotaFiscal Operacao { get; set; }
        public virtual Int32 Id_Entidade { get; set; }
        public virtual Int16 Id_Modelo_Documento_Fiscal { get; set; }
        public virtual Int16 Id_Serie_Documento_Fiscal { get; set; }
        public virtual DateTime? Data_Entrada_Saida { get; set; }
        public virtual Int16 Tipo_Frete { get; set; }
        public virtual Int32? Id_Entidade_Transportadora { get; set; }
        public virtual Decimal Valor_Frete { get; set; }
        public virtual Decimal Valor_Seguro { get; set; }
        public virtual Decimal Valor_Despesas_Acessorias { get; set; }
        public virtual DateTime? Data_Ultima_Atualizacao { get; set; }
        public virtual String DescricaoNOP { get; set; }
        public virtual String Logradouro { get; set; }
        public virtual String Numero_Endereco { get; set; }
        public virtual String Complemento { get; set; }
        public virtual String Bairro { get; set; }
        public virtual String Cep { get; set; }
        public virtual Int32 Id_Cidade { get; set; }
        public virtual String Fone_Ddd { get; set; }
        public virtual String Fone_Numero { get; set; }
        public virtual Int32 Quantidade { get; set; }
        public virtual String Especie { get; set; }
        public virtual String Marca { get; set; }
        public virtual String Numero { get; set; }
        public virtual Decimal Peso_Bruto { get; set; }
        public virtual Decimal Peso_Liquido { get; set; }
        public virtual String Placa_Veiculo { get; set; }
        public virtual String Uf_Placa_Veiculo { get; set; }
        public virtual Int16 Id_Usuario_Geracao { get; set; }
        public virtual Int16 Id_Local_Estoque { get; set; }
        public virtual Int16? Id_Situacao_Tributaria_Simples_Nacional { get; set; }
        public virtual Decimal Aliquota_Icms_Simples_Nacional { get; set; }
        public virtual Int16 Tipo_Emissao { get; set; }
        public virtual Int16? Id_Usuario_Vendedor { get; set; }
        public virtual Int32? Id_Ordem_Servico { get; set; }
        public virtual Int32? Id_Pedido_Venda { get; set; }
        public virtual Int16 Tipo_Origem_Emissao { get; set; }
        public virtual Int32? Id_Origem_Emissao { get; set; }
        public virtual Boolean ConsumidorFinal { get; set; }
        public virtual Boolean Gerar_Integracao_Financeiro { get; set; }
        public virtual Int32? Id_Nota_Fiscal { get; set; }
        public virtual Int16? Id_Tabela_Preco { get; set; }
        public virtual Boolean Nota_Transferencia { get; set; }
        public virtual Int16 Indicador_Presenca { get; set; }
        public virtual Lansazo.Dominio.Entidades.Enumerados.TipoOperacaoNotaFiscal? Tipo_Nota_Fiscal { get; set; }
        public virtual Decimal Valor_Troco { get; set; }
        public virtual FIS_Nota_Fiscal_Intermediador Intermediador_Nota { get; set; }
        public virtual String UF_Despacho { get; set; }
        public virtual String Local_Exportacao { get; set; }
        public virtual String Local_Despacho { get; set; }
        public virtual PES_Entidade_Endereco Endereco_Entrega { get; set; }
        public virtual bool Enviar_Data_Entrada_Saida { get; set; }
        public virtual PES_Veiculo Veiculo { get; set; }

        public virtual Decimal ValorTotalBrutoItens
        {
            // Rounded to two places only once, after every term is added: items 100.004 and
            // 50.003, freight 10 and IPI 5.001 sum to 165.008 and give 165.01. Math.Round on
            // decimal rounds midpoints to even, so 0.125 becomes 0.12; the discount total is not
            // subtracted here.
            get { return Math.Round(this.ItensNotaFiscalEdicao.Sum(x => x.Valor_Total) + this.Valor_Frete + this.Valor_Seguro + this.Valor_Despesas_Acessorias + this.ItensNotaFiscalEdicao.Sum(x => x.Valor_Ipi) + this.ItensNotaFiscalEdicao.Sum(x => x.Valor_Icms_St) + this.ItensNotaFiscalEdicao.Sum(x => x.Valor_Acrescimo) ,2); }
        }

        public virtual Decimal ValorTotalLiquidoItens
        {
            // Not rounded, unlike the other totals, so it can carry more than two decimals;
            // ValorTotalLiquidoNota builds on it and rounds only the final sum.
            get { return this.ItensNotaFiscalEdicao.Sum(x => x.Valor_Total_Liquido); }
        }
        public virtual Decimal ValorTotalLiquidoNota
        {
            // Same additions as ValorTotalBrutoItens but starting from the net item values: net
            // items 90, freight 10 and ICMS ST 2.5 give 102.50.
            get { return Math.Round(this.ValorTotalLiquidoItens + this.Valor_Frete + this.Valor_Seguro + this.Valor_Despesas_Acessorias + this.ItensNotaFiscalEdicao.Sum(x => x.Valor_Ipi) + this.ItensNotaFiscalEdicao.Sum(x => x.Valor_Icms_St) + this.ItensNotaFiscalEdicao.Sum(x => x.Valor_Acrescimo), 2); }
        }

        public virtual Decimal ValorTotalDescontoNota
        {
            // Sums each item's Valor_Total_Desconto and rounds to two places; an empty item list
            // gives 0.
            get { return Math.Round(this.ItensNotaFiscalEdicao.Sum(x => x.Valor_Total_Desconto), 2); }
        }
	    #endregion
    }
}
