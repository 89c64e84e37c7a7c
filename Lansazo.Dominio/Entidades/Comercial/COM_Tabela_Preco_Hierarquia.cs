/*
 * Assigns a discount percentage to a product hierarchy node within a price table. It has no id of
 * its own, uses inherited reference equality, and hashes on the two linked ids.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Tabela_Preco_Hierarquia com o banco de dados
    /// </summary>
    public class COM_Tabela_Preco_Hierarquia : IEntidade
    {
        #region PROPRIEDADES
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        public virtual LGT_Hierarquia_Produto Hierarquia_Produto { get; set; }
        public virtual decimal Percentual_Desconto { get; set; }
        #endregion
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            // Requires both Tabela_Preco and Hierarquia_Produto to be non-null. Because XOR is
            // symmetric, equal id hashes on both sides cancel to zero.
            return this.Tabela_Preco.Id_Tabela_Preco.GetHashCode() ^ this.Hierarquia_Produto.Id_Hierarquia_Produto.GetHashCode();
        }
    }
}
