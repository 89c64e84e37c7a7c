/*
 * A supplier's own code and description for a product, tied to one LGT_Produto_Fornecedor.
 */
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Fornecedor_Codigo : IEntidade
    {
        public virtual int Id_Produto_Fornecedor_Codigo { get; set; }

        public virtual LGT_Produto_Fornecedor Produto_Fornecedor { get; set; }

        public virtual string Codigo { get; set; }

        public virtual string Descricao { get; set; }

        /// <summary>
        /// Walks Produto_Fornecedor and then Entidade_Fornecedor; both must be non-null, or reading
        /// this throws.
        /// </summary>
        public virtual string NomeFornecedor
        {
            get
            {
                return this.Produto_Fornecedor.Entidade_Fornecedor.Nome;
            }
        }

    }
}
