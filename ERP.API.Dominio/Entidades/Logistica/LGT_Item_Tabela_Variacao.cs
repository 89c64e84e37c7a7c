/*
 * Entity for one named item of a LGT_Tabela_Variacao, keyed by a short Id_Item_Tabela_Variacao,
 * with no behaviour beyond its properties.
 */
namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Item_Tabela_Variacao : IEntidade
    {
        #region Propriedades Other

        public virtual short Id_Item_Tabela_Variacao { get; set; }
        public virtual string Nome { get; set; }
        public virtual LGT_Tabela_Variacao Tabela_variacao { get; set; }

        #endregion

        #region Construtores

        public LGT_Item_Tabela_Variacao() { }

        #endregion

    }
}
