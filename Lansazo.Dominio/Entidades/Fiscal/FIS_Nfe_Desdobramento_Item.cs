using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// Informações dos desdobramentos para NFE,
    /// usado quando o campo indicador_Escala está configurado
    /// para não será desdobrado.
    /// 4.00
    /// </summary>
    public class FIS_Nfe_Desdobramento_Item:IEntidade
    {
        /// <summary>
        /// Código do Desdobraemento do Item da nota 
        /// </summary>
        public virtual int Id_Nfe_Desdobramento_Item { get; set; }
        /// <summary>
        /// Id do item
        /// </summary>
        public virtual int Id_Item_Nfe { get; set; }
        /// <summary>
        /// Produto que foi desdobrado
        /// </summary>
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
        /// <summary>
        /// Quantidade do produto
        /// </summary>
        public virtual decimal Quantidade { get; set; }
        /// <summary>
        /// Valor Unitario do produto desdobrado
        /// </summary>
        public virtual decimal Valor_Unitario { get; set; }
        /// <summary>
        /// Valor Total do item desdobrado
        /// </summary>
        public virtual decimal Valor_Total { get; set; }
        /// <summary>
        /// Codigo do produto que foi desdobrado.
        /// </summary>
        public virtual int IdProduto { get { return this.Produto_Variacao.Produto.Id_Produto; } }
    }
}
