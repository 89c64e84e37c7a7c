using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Insumo : IEntidade
    {
        #region Propriedades Other
        /// <summary>
        /// Pk da Entidade Produto
        /// </summary>
        public virtual int Id_Produto { get; set; }
        public virtual int Id_Produto_Insumo { get; set; }
        /// <summary>
        /// The insumo variation id is a short, while both product ids are int.
        /// </summary>
        public virtual short Id_Variacao_Insumo { get; set; }
        public virtual decimal Quantidade { get; set; }
        public virtual short TipoInsumo { get; set; }

        /// <summary>
        /// Esse Campo informa se o Insumo pode ser Consumido mais de uma vez por pedido, caso se o valor for verdadeiro, sistema vai permitir consumir mais de uma vez na mesma comanda.
        /// </summary>
        public virtual bool PermiteMultiplo { get; set; }
        #endregion
        #region Comparacao
        /// <summary>
        /// Equality stays reference-based, as inherited from object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// The hash is Id_Produto XOR Id_Produto_Insumo. Int hashes equal their values, so ids 12
        /// and 10 give 6, the swapped pair also gives 6, and equal ids give 0.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id_Produto.GetHashCode() ^
                   this.Id_Produto_Insumo.GetHashCode();
        }
        #endregion
        #region Construtores

        public LGT_Produto_Insumo()
        {
        }

        #endregion
    }
}
