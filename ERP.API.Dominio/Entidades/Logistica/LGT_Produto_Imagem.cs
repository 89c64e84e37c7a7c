namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Imagem : IEntidade
    {
        #region Propriedades Other
        public virtual int Id_Produto_Imagem { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual string Descricao { get; set; }

        /// <summary>
        /// Caminho da Imagem no magento
        /// </summary>
        public virtual string Caminho_Imagem { get; set; }
        /// <summary>
        /// Imagem_Principal is a per-image flag, and nothing here limits a product to one main
        /// image.
        /// </summary>
        public virtual bool Imagem_Principal { get; set; }
        /// <summary>
        /// Imagem_Produto keeps raw bytes while Caminho_Imagem keeps a path, and either may be set
        /// without the other.
        /// </summary>
        public virtual byte[] Imagem_Produto { get; set; }
        /// <summary>
        /// Codigo de importacao é utilizado para importar as imagens dos produtos que ja estiverem na loja temporaria caso exista.
        /// </summary>
        public virtual string Codigo_Importacao { get; set; }
        #endregion
        #region Construtores
        public LGT_Produto_Imagem()
        {
        }
        #endregion
    }
}
