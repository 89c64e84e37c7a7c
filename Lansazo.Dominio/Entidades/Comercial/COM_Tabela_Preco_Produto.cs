/*
 * Sets a product's entry in a price table as a discount percentage, a short-coded discount type,
 * and explicit retail and wholesale prices. It has no id of its own and hashes on the product and
 * table ids.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Tabela_Preco_Produto com o banco de dados
    /// </summary>
    public class COM_Tabela_Preco_Produto : IEntidade
    {
        #region PROPRIEDADES
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual decimal Percentual_Desconto { get; set; }
        public virtual short Tipo_Desconto_Tabela { get; set; }
        public virtual decimal Preco_Varejo { get; set; }
        public virtual decimal Preco_Atacado { get; set; }
        #endregion
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            // XOR of the product and table id hashes, so both references must be set before
            // hashing. Equality remains the inherited reference check.
            return this.Produto.Id_Produto.GetHashCode() ^ this.Tabela_Preco.Id_Tabela_Preco.GetHashCode();
        }
    }
}
