/*
 * Links a main product to a similar product variation, with a similarity type and a note. Its
 * read-only properties flatten details of the child variation's product for display. Each returns
 * empty text or zero when Produto_Variacao_Filho is null, instead of throwing.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Similar : IEntidade
    {
        public virtual Int32 Id_Produto_Similar { get; set; }

        /**
         * Este campo foi introduzido com o objetivo de cadastrar
         * produtos similares a um Produto e não à apenas uma de suas variações, como
         * é feito em "Produto_Variacao_Filho"
         */ 
        public virtual LGT_Produto Produto_Pai { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao_Filho { get; set; }
        public virtual Int16 Tipo_Similaridade { get; set; }
        public virtual String Observacao { get; set; }

        public virtual string IdProdutoFilho
        {
            get
            {
                // Returns an empty string when there is no child; otherwise the product id as
                // text, e.g. 42 gives "42". Produto_Variacao_Filho.Produto must be set, since it
                // is dereferenced.
                var ret = string.Empty;
                if (Produto_Variacao_Filho != null)
                {
                    ret = Produto_Variacao_Filho.Produto.Id_Produto.ToString();
                }
                return ret;
            }
        }

        public virtual string NomeProdutoFilho
        {
            get
            {
                var ret = string.Empty;
                if (Produto_Variacao_Filho != null)
                {
                    ret = Produto_Variacao_Filho.Produto.Nome;
                }
                return ret;
            }
        }

        public virtual string NomeVariacaoFilho
        {
            get
            {
                var ret = string.Empty;
                if (Produto_Variacao_Filho != null)
                {
                    ret = Produto_Variacao_Filho.Nome;
                }
                return ret;
            }
        }

        public virtual string SiglaUnidadeProdutoFilho
        {
            get
            {
                var ret = string.Empty;
                if (Produto_Variacao_Filho != null)
                {
                    // Reaches two references past the variation, so Produto and its Unidade_Medida
                    // must both be non-null.
                    ret = Produto_Variacao_Filho.Produto.Unidade_Medida.Sigla;
                }
                return ret;
            }
        }

        public virtual decimal PrecoVarejoProdutoFilho
        {
            get
            {
                // Zero stands for "no child" here, so a real price of 0 and a missing child read
                // the same.
                decimal ret = 0;
                if (Produto_Variacao_Filho != null)
                {
                    ret = Produto_Variacao_Filho.Produto.Preco_Venda;
                }
                return ret;
            }
        }

        public virtual decimal PrecoAtacadoProdutoFilho
        {
            get
            {
                decimal ret = 0;
                if (Produto_Variacao_Filho != null)
                {
                    ret = Produto_Variacao_Filho.Produto.Preco_Venda_Atacado;
                }
                return ret;
            }
        }
    }
}
