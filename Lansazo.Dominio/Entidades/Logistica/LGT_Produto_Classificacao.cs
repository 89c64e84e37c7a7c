using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    /// <summary>
    /// Representa a entidade Produto Classificacao.
    /// </summary>
    public class LGT_Produto_Classificacao : IEntidade
    {
        /// <summary>
        /// Obtém ou define Id Produto Classificacao.
        /// </summary>
        public virtual int Id_Produto_Classificacao { get; set; }

        /// <summary>
        /// Obtém ou define Classificacao.
        /// </summary>
        public virtual LGT_Classificacao_Produto Classificacao { get; set; }

        /// <summary>
        /// Obtém ou define Item Classificacao.
        /// </summary>
        public virtual LGT_Item_Classificacao_Produto Item_Classificacao { get; set; }

        /// <summary>
        /// Obtém ou define Produto.
        /// </summary>
        public virtual LGT_Produto Produto { get; set; }
    }
}
