/*
 * Links a LGT_Produto to one LGT_Item_Classificacao_Produto and to a LGT_Classificacao_Produto
 * under a short id; this Classificacao and the item's own Classificacao are separate references
 * that are set independently.
 */
namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Classificacao : IEntidade
    {
        #region Propriedades Other
        public virtual short Id_Produto_Classificacao { get; set; }
        public virtual LGT_Classificacao_Produto Classificacao { get; set; }
        public virtual LGT_Item_Classificacao_Produto Item_Classificacao { get; set; }
        public virtual LGT_Produto Produto { get; set; }

        #endregion

        #region Construtores

        public LGT_Produto_Classificacao()
        {
        }

        #endregion
    }
}
