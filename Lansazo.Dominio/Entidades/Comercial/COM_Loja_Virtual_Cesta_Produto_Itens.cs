/*
 * Links a basket to a product listing of the online store. It exposes the listing's underlying
 * product name and id, with fallbacks when the listing has no product attached.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Loja_Virtual_Cesta_Produto_Itens : IEntidade
    {
        public virtual int Id_Loja_Virtual_Cesta_Produto_Itens { get; set; }

        public virtual COM_Loja_Virtual_Cesta_Produto Loja_Virtual_Cesta_Produto { get; set; }

        public virtual LGT_Produto_Loja_Virtual Produto_Loja_Virtual { get; set; }

        #region "Campos Derivados"
        /// <summary>
        /// Returns the store-specific description when it is set, otherwise the product name, and
        /// an empty string when the listing has no product; Produto_Loja_Virtual itself must not be
        /// null.
        /// </summary>
        public virtual String NomeProduto
        {
            get
            {
                String nomeProduto = String.Empty;
                if (Produto_Loja_Virtual.Produto != null)
                { 
                    nomeProduto = Produto_Loja_Virtual.Produto.Nome;
                    if (!String.IsNullOrEmpty(this.Produto_Loja_Virtual.Produto.Descricao_Loja_Virtual))
                    {
                        nomeProduto = this.Produto_Loja_Virtual.Produto.Descricao_Loja_Virtual;
                    }
                }
                return nomeProduto;
            }
        }
        public virtual int IdProduto
        {
            get
            {
                // Returns -1 when the listing has no product attached; Produto_Loja_Virtual itself
                // must still be set.
                int idProduto = -1;
                if (Produto_Loja_Virtual.Produto != null)
                {
                    idProduto = Produto_Loja_Virtual.Produto.Id_Produto;
                }
                return idProduto ;
            }
        }
        #endregion
    }
}
