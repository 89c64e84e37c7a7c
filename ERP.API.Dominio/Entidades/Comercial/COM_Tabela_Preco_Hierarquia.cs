using ERP.API.Dominio.Entidades.Logistica;
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe que faz o relacionamento de tabela de preco com uma determinada hierarquia.
    /// </summary>
    public class COM_Tabela_Preco_Hierarquia : IEntidade
    {
        /// <summary>
        /// Identificador de tabela de preco.
        /// Tabela no banco: com_tabela_preco_hierarquia
        /// Campo na tabela: id_tabela_preco
        /// Chave Primária = True        
        /// </summary>
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        /// <summary>
        /// Identificador de hierarquia.
        /// Tabela no banco: com_tabela_preco_hierarquia
        /// Campo na tabela: id_hierarquia_produto
        /// Chave Primária = True        
        /// </summary>
        public virtual LGT_Hierarquia_Produto Hierarquia_Produto { get; set; }
        /// <summary>
        /// Percentual de desconto por hierarquia.
        /// Tabela no banco: com_tabela_preco_hierarquia
        /// Campo na tabela: percentual_desconto
        /// Not-Null = True        
        /// </summary>
        public virtual decimal Percentual_Desconto { get; set; }
        #region métodos
        /// <summary>
        /// Equality is by reference only, so two instances with the same price table and hierarchy
        /// are not Equal even though their hashes match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Uses only the ids of the two key parts, so the hash is unchanged when
        /// Percentual_Desconto changes. Both references must be set, or this throws
        /// NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Tabela_Preco.Id_Tabela_Preco.GetHashCode() ^ this.Hierarquia_Produto.Id_Hierarquia_Produto.GetHashCode();

        }
        #endregion
    }
}
