using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Item_Documento_Estoque : IEntidade
    {
        #region Propriedades Other

        public virtual LGT_Documento_Estoque Documento_Estoque { get; set; }
        public virtual int Sequencia_Item { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        /// <summary>
        /// Id_Variacao is a non-null int here, while most other entities hold variation ids as
        /// short.
        /// </summary>
        public virtual int Id_Variacao { get; set; }
        public virtual string Codigo_Sinonimo { get; set; }
        public virtual decimal Quantidade_Secundaria { get; set; }
        public virtual string Sigla_Unidade_Logistica_Secundaria { get; set; }

        /// <summary>
        /// Esta e a quantidade que sera usada para a movimentacao de estoque.
        /// </summary>
        public virtual decimal Quantidade_Primaria { get; set; }
        public virtual string Sigla_Unidade_Logistica { get; set; }

        /// <summary>
        /// Este é o Id do primeiro endereco que tera o estoque reduzido ou acrescido do item deste documento de estoque.
        /// </summary>
        public virtual int? Id_Endereco_Estoque { get; set; }
        public virtual decimal Valor_Unitario { get; set; }
        public virtual decimal Valor_Total { get; set; }
        public virtual string Numero_Serie { get; set; }

        /// <summary>
        /// Este é o Id do segundo endereco que tera o estoque reduzido ou acrescido do item deste documento de estoque.
        /// (Sera utilizado, quando a operacao do documento de estoque for do tipo transferencia)
        /// </summary>
        public virtual int? Id_Endereco_Estoque_Contrapartida { get; set; }
        public virtual string Numero_Lote_Validade { get; set; }

        #endregion

        #region Comparacoes

        /// <summary>
        /// Equality is inherited from object and compares references; only GetHashCode uses the key
        /// fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// The hash combines Documento_Estoque.Id_Documento_Estoque and Sequencia_Item with XOR.
        /// Documento_Estoque must be set first, or this throws NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Documento_Estoque.Id_Documento_Estoque.GetHashCode() ^
                   this.Sequencia_Item.GetHashCode();
        }

        #endregion

        #region Construtores

        public LGT_Item_Documento_Estoque() { }

        #endregion

    }
}
