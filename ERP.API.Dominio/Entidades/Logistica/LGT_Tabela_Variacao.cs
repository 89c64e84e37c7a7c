/*
 * Entity with a short Id_Tabela_Variacao and a Nome, which LGT_Item_Tabela_Variacao rows point
 * back to.
 */
namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Tabela_Variacao : IEntidade
    {
        #region Propriedades Other

        public virtual short Id_Tabela_Variacao { get; set; }
        public virtual string Nome { get; set; }

        #endregion

        #region Construtores

        public LGT_Tabela_Variacao() { }

        #endregion

    }
}
