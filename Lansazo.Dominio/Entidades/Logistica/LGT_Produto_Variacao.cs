/*
 * One variation of a product, with its own synonyms list, the A and B table items and names, stock
 * thresholds and online-store fields. It builds a display name from the product's Nome and its
 * own, hashes by variation and product id, and prints as its Nome.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System.Linq;
	using System;
	using System.Collections.Generic;
	using Lansazo.Framework.Util;

	public class LGT_Produto_Variacao : IEntidade
	{
		   public LGT_Produto_Variacao() 
		   { 
				   ProdutoSinonimos = new List<LGT_Produto_Sinonimo>(); 
		   }

		   public virtual IList<LGT_Produto_Sinonimo> ProdutoSinonimos { get; set; }

		   public virtual LGT_Produto Produto { get; set; }
		   public virtual Int16 Id_Variacao { get; set; }
		   public virtual string Nome { get; set; }
		   public virtual Int16 Situacao { get; set; }
		   public virtual Int16? Id_Item_Tabela_Variacao_A { get; set; }
		   public virtual Int16? Id_Item_Tabela_Variacao_B { get; set; }
		   public virtual string Referencia_Interna_Variacao { get; set; }
		   public virtual string Nome_Variacao_A { get; set; }
		   public virtual string Nome_Variacao_B { get; set; }
		   public virtual Decimal? Estoque_Critico { get; set; }
		   public virtual Decimal? Estoque_Inicial { get; set; }
		   public virtual string Cod_Importacao { get; set; }
		   public virtual Boolean Integracao_Loja_Virtual { get; set; }
		   public virtual  Enumerados.SituacaoLojaVirtual Situacao_Loja_Virtual { get; set; }
		   public virtual Int32 Id_Forca_Vendas { get; set; }


        public virtual string NomeCompletoProdutoVariacao
        {
            get
            {
                string complemento = Nome;

                // Nome must not be null, and Produto must be set for the format below. Every
                // exact, case-sensitive "Diversos" is removed and the rest trimmed: product
                // "Camisa" with Nome "Diversos Azul" gives "Camisa Azul", and Nome "Diversos"
                // alone gives "Camisa", because the outer Trim drops the trailing space.
                if (this.Nome.Contains("Diversos"))
                {
                    complemento = complemento.Replace("Diversos", "").Trim();
                }

                return string.Format("{0} {1}", this.Produto.Nome, complemento).Trim();
            }
        }

        #region POCO
        /// <summary>
        /// Sobrescrita propriedade Equals da classe object.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Sobrescrita propriedade GetHashCode da classe object.
        /// </summary>
        public override int GetHashCode()
        {
            // Needs Produto set; uses the same variation and product ids that LGT_Saldo_Estoque
            // folds into its hash.
            return Id_Variacao.GetHashCode() ^ Produto.Id_Produto.GetHashCode();
        }

		public override string ToString()
		{
			// A null or empty Nome falls back to object's ToString, the type name.
			if (string.IsNullOrEmpty(this.Nome))
			{
				return base.ToString();
			}

			return this.Nome;
		}	

        #endregion
	}
}
