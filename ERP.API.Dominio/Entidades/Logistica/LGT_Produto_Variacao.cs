/*
 * Variation of a LGT_Produto, identified by Id_Variacao within that product, with up to two
 * table-item ids and names, stock thresholds, an import code and virtual-store state; it owns a
 * list of LGT_Produto_Sinonimo and prints as its Nome.
 */
using System;
using System.Collections.Generic;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Variacao : IEntidade
    {
        #region Propriedades Other

        public LGT_Produto_Variacao()
        {
            // Starts ProdutoSinonimos as an empty list so callers can add to it without a null
            // check; the public setter can still replace it, including with null.
            ProdutoSinonimos = new List<LGT_Produto_Sinonimo>();
        }
        public virtual IList<LGT_Produto_Sinonimo> ProdutoSinonimos { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual short Id_Variacao { get; set; }
        public virtual String Nome { get; set; }
        public virtual Enumerados.SituacaoProdutoVariacao Situacao { get; set; }
        public virtual short? Id_Item_Tabela_Variacao_A { get; set; }
        public virtual short? Id_Item_Tabela_Variacao_B { get; set; }
        public virtual string Referencia_Interna_Variacao { get; set; }
        public virtual string Nome_Variacao_A { get; set; }
        public virtual string Nome_Variacao_B { get; set; }
        public virtual decimal? Estoque_Critico { get; set; }
        public virtual decimal? Estoque_Inicial { get; set; }
        public virtual String Cod_Importacao { get; set; }
        public virtual bool Integracao_Loja_Virtual { get; set; }
        public virtual Enumerados.SituacaoLojaVirtual Situacao_Loja_Virtual { get; set; }

        #endregion

        #region Comparacoes

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XORs Id_Variacao with Produto.Id_Produto, so Produto must be set before the object
            // is hashed or a NullReferenceException is thrown.
            return this.Id_Variacao.GetHashCode() ^
                   this.Produto.Id_Produto.GetHashCode();
        }

        #endregion

        #region Informacoes Adicionais

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.Nome))
            {
                return this.Nome;
            }

            return base.ToString();
        }

        #endregion
    }
}
