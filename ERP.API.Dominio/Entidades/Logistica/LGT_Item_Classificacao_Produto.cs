/*
 * Entity for one item under a LGT_Classificacao_Produto, holding a short id and a description.
 */
namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Item_Classificacao_Produto : IEntidade
    {
        #region Propriedades Other

        public virtual short Id_Item { get; set; }
        public virtual LGT_Classificacao_Produto Classificacao { get; set; }
        public virtual string Descricao { get; set; }
        /// <summary>
        /// Inativo is nullable, so readers must handle null apart from true and false.
        /// </summary>
        public virtual bool? Inativo { get; set; }

        #endregion

        #region Construtores

        public LGT_Item_Classificacao_Produto() { }

        #endregion

    }
}
