/*
 * Links a stock document to a production order without a surrogate id, so the pair of references
 * is what identifies the row.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Producao;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Documento_Estoque_Ordem_Producao : IEntidade
    {
        public virtual LGT_Documento_Estoque Documento_Estoque { get; set; }

        public virtual PRO_Ordem_Producao Ordem_Producao { get; set; }

        /// <summary>
        /// Equality stays the inherited reference comparison from object.
        /// </summary>
        public override bool Equals(object obj)
        {
           return base.Equals(obj);
        }

        /// <summary>
        /// XORs the two linked ids, so ids 5 and 3 give 6. Both references must be set, or this
        /// throws a NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Documento_Estoque.Id_Documento_Estoque.GetHashCode() ^ 
                this.Ordem_Producao.Id_Ordem_Producao.GetHashCode();
        }
    }
}
