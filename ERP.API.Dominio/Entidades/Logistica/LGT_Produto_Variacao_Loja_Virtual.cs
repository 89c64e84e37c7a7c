/*
 * Links a LGT_Produto_Variacao to a COM_Loja_Virtual with its own SituacaoLojaVirtual state and an
 * int Codigo_Loja_Virtual; this per-store state is separate from the Situacao_Loja_Virtual held on
 * the variation itself.
 */
using ERP.API.Dominio.Entidades.Comercial;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Variacao_Loja_Virtual : IEntidade
    {
        #region Propriedades Other

        public virtual int Id_Produto_Variacao_Loja_Virtual { get; set; }
        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
        public virtual Enumerados.SituacaoLojaVirtual Situacao_Loja_Virtual { get; set; }
        public virtual int Codigo_Loja_Virtual { get; set; }

        #endregion

        #region Construtores

        public LGT_Produto_Variacao_Loja_Virtual() { }

        #endregion
    }
}
