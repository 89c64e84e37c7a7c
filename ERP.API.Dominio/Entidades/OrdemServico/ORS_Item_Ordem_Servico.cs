using System;

namespace ERP.API.Dominio.Entidades.OrdemServico
{

    /// <summary>
    /// Entidade da tabela ORS_Item_Ordem_Servico
    /// </summary>
    public class ORS_Item_Ordem_Servico : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public ORS_Item_Ordem_Servico()
        {
      
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Item_Ordem_Servico. (chave primária)
        /// </summary>
        public virtual Int32 Id_Item_Ordem_Servico { get; set; }
        
        /// <summary>
        /// Obtém ou define Ordem_Servico.
        /// </summary>
        public virtual ORS_Ordem_Servico Ordem_Servico { get; set; }
        
        /// <summary>
        /// Obtém ou define Produto.
        /// </summary>
        public virtual ERP.API.Dominio.Entidades.Logistica.LGT_Produto Produto { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Produto_Variacao.
        /// </summary>
        public virtual Int16 Id_Produto_Variacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Codigo_Barras.
        /// </summary>
        public virtual String Codigo_Barras { get; set; }
        
        /// <summary>
        /// Obtém ou define Quantidade.
        /// </summary>
        public virtual decimal Quantidade { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Unitario.
        /// </summary>
        public virtual decimal Valor_Unitario { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Total.
        /// </summary>
        public virtual decimal Valor_Total { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Desconto_Total.
        /// </summary>
        public virtual decimal Valor_Desconto_Total { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Acrescimo_Total.
        /// </summary>
        public virtual decimal Valor_Acrescimo_Total { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Endereco_Estoque.
        /// </summary>
        public virtual Int16? Id_Endereco_Estoque { get; set; }
        
        /// <summary>
        /// Obtém ou define ObservacaoItem.
        /// </summary>
        public virtual String ObservacaoItem { get; set; }
        
        #endregion
    }
}
