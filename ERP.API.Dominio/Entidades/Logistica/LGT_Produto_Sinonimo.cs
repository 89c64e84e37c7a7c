/*
 * Barcode record tying a Codigo_Barras to a product, a variation id and a logistic unit, with
 * audit ids and times; it can be cloned and hashes on the barcode plus the product id.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Sinonimo : IEntidade, ICloneable
    {
        #region Propriedades Other

        public virtual LGT_Produto Produto { get; set; }
        public virtual short Id_Variacao { get; set; }
        public virtual string Codigo_Barras { get; set; }
        public virtual string Sigla_Unidade_Logistica { get; set; }
        public virtual short Id_Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual short? Id_Usuario_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual int QuantidadeEtiquetas { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }

        #endregion

        #region Comparacoes

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Codigo_Barras and Produto must be non-null here; the same barcode on two products
            // with different Id_Produto values gives different hashes, because XOR with a
            // different id changes the result.
            return this.Codigo_Barras.GetHashCode() ^
                   this.Produto.Id_Produto.GetHashCode();
        }
    
        #endregion

        public virtual object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the same Produto and Produto_Variacao
            // objects and changes to them show through both.
            return this.MemberwiseClone();
        }

        #region Construtores

        public LGT_Produto_Sinonimo() { }

        #endregion

    }
}
