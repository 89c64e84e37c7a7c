using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    /// <summary>
    /// Representa a entidade Estoque Critico.
    /// </summary>
    public class LGT_Estoque_Critico : IEntidade
    {
        /// <summary>
        /// Obtém ou define Id Estoque Critico.
        /// </summary>
        public virtual int Id_Estoque_Critico { get; set; }

        /// <summary>
        /// Obtém ou define Produto Variação do Estoque Critico.
        /// </summary>
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }

        /// <summary>
        /// Obtém ou define a Filial.
        /// </summary>
        public virtual PES_Filial Filial { get; set; }

        /// <summary>
        /// Obtém ou define a quantidade mínima do Estoque Critico.
        /// </summary>
        public virtual decimal Quantidade_Estoque_Minimo { get; set; }

        /// <summary>
        /// Obtém ou define a quantidade máxima do Estoque Critico.
        /// </summary>
        public virtual decimal Quantidade_Estoque_Maximo { get; set; }

        /// <summary>
        /// Obtém o Nome do Produto.
        /// </summary>
        public virtual string NomeProduto
        {
            // Yields an empty string rather than null when no variation is set.
            get
            {
                string retorno = string.Empty;

                // Only the variation is checked here, so a variation whose Produto is null still
                // throws.
                if (Produto_Variacao != null)
                {
                    // Product "Camisa" with variation "Azul" gives "Camisa-Azul".
                    retorno = string.Format("{0}-{1}", Produto_Variacao.Produto.Nome, Produto_Variacao.Nome);
                }

                return retorno;
            }
        }

        /// <summary>
        /// Obtém o Nome da Filial.
        /// </summary>
        public virtual string NomeFilial
        {
            // Returns an empty string when no branch is set. If the branch's Nome_Fantasia is
            // null, the result is null.
            get
            {
                string retorno = string.Empty;

                if (Filial != null)
                {
                    retorno = Filial.Nome_Fantasia;
                }

                return retorno;
            }
        }
    }
}
