/*
 * Holds one line of a consignment sale: product variation, sequence, unit and discounted unit
 * values, gross and net totals, the quantities kept for original, returned, sold and billed-return
 * amounts, and discount, fiscal, promotion, lot and serial data. The read-only helpers reach the
 * product through Produto_Variacao.Produto, so both must be loaded before IdProduto, NomeProduto,
 * ReferenciaProduto or NomeProdutoCompleto is read.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Consignacao_Venda_Item : Lansazo.Framework.Util.IEntidade
    {
        public virtual Int32 Id_Consignacao_Venda_Item { get; set; }
        public virtual COM_Consignacao_Venda Consignacao_Venda { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
        public virtual Int16 Sequencia_Item { get; set; }
        public virtual Decimal Valor_Unitario { get; set; }
        public virtual Decimal Valor_Unitario_Com_Desconto { get; set; }
        public virtual Decimal Valor_Total_Bruto { get; set; }
        public virtual Decimal Valor_Total_Liquido { get; set; }
        public virtual Decimal Valor_Total_Liquido_Com_Venda
        {
            get
            {
                Decimal ret = Valor_Total_Liquido;
                // Once a positive Quantidade_Venda exists, the total is recomputed from the
                // discounted unit value and rounded to 2 decimals: 3.333 × 3 = 9.999 gives 10.00.
                // With zero or a negative quantity, the stored Valor_Total_Liquido is returned
                // unchanged.
                if (this.Quantidade_Venda > 0)
                    ret = Math.Round(this.Valor_Unitario_Com_Desconto * this.Quantidade_Venda, 2);
                
                return ret;               
            }
        }


        public virtual Decimal Quantidade_Original { get; set; }
        public virtual Decimal Quantidade_Devolvida { get; set; }
        public virtual Decimal Quantidade_Venda { get; set; }
        public virtual Decimal Quantidade_Devolucao_Faturada { get; set; }
        public virtual Decimal Quantidade_Final_Devolvida { get; set; }
        public virtual String Observacao { get; set; }
        public virtual FIS_Nop Nop_Venda { get; set; }
        public virtual Decimal Valor_Total_Desconto { get; set; }
        public virtual Decimal Percentual_Desconto { get; set; }
        public virtual Decimal Valor_Unitario_Tributavel { get; set; }
        public virtual Boolean Incluido_No_Retorno { get; set; }
        public virtual Int16 Situacao { get; set; }
        public virtual DateTime? Data_Hora_Devolucao_Item { get; set; }
        public virtual COM_Promocao Promocao { get; set; }
                
        public virtual String Numero_Lote_Validade { get; set; }
        public virtual String Numero_Serie { get; set; }

        public virtual Int32 IdProduto
        { 
            get
            {
                // Throws when Produto_Variacao or its Produto is null, and so do the name and
                // reference properties below.
                return Produto_Variacao.Produto.Id_Produto;
            } 
        }

        public virtual string NomeProduto
        {
            get
            {
                return Produto_Variacao.Produto.Nome;
            }
        }

        public virtual string ReferenciaProduto
        {
            get
            {
                return Produto_Variacao.Produto.Referencia_Interna_Produto;
            }
        }

        public virtual string NomeProdutoCompleto
        {
            get
            {
                var ret = string.Empty;
                // A variation named exactly "Diversos" (case-sensitive) adds nothing, so only the
                // product name is returned. Any other variation name is appended after a space, so
                // product "Shirt" with variation "Blue M" gives "Shirt Blue M".
                if (Produto_Variacao.Nome == "Diversos")
                {
                    ret = Produto_Variacao.Produto.Nome;
                }
                else
                {
                    ret = string.Format("{0} {1}", Produto_Variacao.Produto.Nome, Produto_Variacao.Nome);
                }
                return ret;
            }
        }
    }
}
