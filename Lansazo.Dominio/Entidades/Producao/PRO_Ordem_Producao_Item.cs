/*
 * Holds one production order line: sequence, situation, the original, commercial, lost and final
 * quantities, unit symbols, the product variation, the stock address and the owning order.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Producao
{
    public class PRO_Ordem_Producao_Item : IEntidade
    {
        public virtual int Id_Ordem_Producao_Item { get; set; }
        public virtual short Sequencia_Item { get; set; }
        public virtual SituacaoOrdemProducao Situacao { get; set; }
        /// <summary>
        /// Quantities are non-nullable decimals, so an unset quantity reads as 0.
        /// </summary>
        public virtual decimal Quantidade_Original { get; set; }
        public virtual decimal Quantidade_Comercial { get; set; }
        public virtual decimal Quantidade_Perdida { get; set; }
        public virtual decimal Quantidade_Final { get; set; }
        public virtual string Observacao { get; set; }
        public virtual string Sigla_Unidade_Logistica_Tributavel { get; set; }
        public virtual string Sigla_Unidade_Logistica_Comercial { get; set; }
        public virtual PRO_Ordem_Producao Ordem_Producao { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
    }
}
