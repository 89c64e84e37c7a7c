/*
 * Links a product to a virtual store with the store's product code and SKU code. It exposes the
 * product's name, reference, id, retail and wholesale prices and brand as flat read-only values.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Loja_Virtual : IEntidade
    {
        public virtual int Id_Produto_Loja_Virtual { get; set; }

        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual int Codigo_Loja_Virtual { get; set; }

        public virtual int Sku_Codigo_Loja_Virtual { get; set; }

        /// <summary>
        /// These pass-throughs have no null checks, so Produto must be set; MarcaProduto also needs
        /// Produto.Marca_Produto.
        /// </summary>
        public virtual string NomeProduto
        {
            get { return this.Produto.Nome; }
        }

        public virtual string ReferenciaProduto
        {
            get { return this.Produto.Referencia_Interna_Produto; }
        }

        public virtual int IdProduto
        {
            get { return this.Produto.Id_Produto; }
        }

        public virtual decimal PrecoVarejo
        {
            get { return this.Produto.Preco_Venda; }
        }

        public virtual decimal PrecoAtacado
        {
            get { return this.Produto.Preco_Venda_Atacado; }
        }

        public virtual string MarcaProduto
        {
            get { return this.Produto.Marca_Produto.Nome; }
        }
    }
}
