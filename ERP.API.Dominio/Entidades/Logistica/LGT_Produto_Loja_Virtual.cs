/*
 * Links a LGT_Produto to a COM_Loja_Virtual under Id_Produto_Loja_Virtual, with
 * Codigo_Loja_Virtual holding the product's int code for that store.
 */
using ERP.API.Dominio.Entidades.Comercial;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Loja_Virtual : IEntidade
    {
        #region Propriedades Other
        public virtual int Id_Produto_Loja_Virtual { get; set; }
        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual int Codigo_Loja_Virtual { get; set; }
        #endregion
        #region Construtores
        public LGT_Produto_Loja_Virtual()
        {
        }
        #endregion
    }
}
