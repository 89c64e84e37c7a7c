using ERP.API.Dominio.Entidades.Logistica;
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe que faz o relacionamento de promoção com uma determinada hierarquia.
    /// </summary>
    public class COM_Promocao_Hierarquia : IEntidade
    {
        /// <summary>
        /// Identificador de promocao.
        /// Tabela no banco: COM_Promocao_Hierarquia
        /// Campo na tabela: id_promocao
        /// Chave Primária = True        
        /// </summary>
        public virtual COM_Promocao Promocao { get; set; }
        /// <summary>
        /// Identificador de hierarquia de produto.
        /// Tabela no banco: COM_Promocao_Hierarquia
        /// Campo na tabela: id_hierarquia_produto
        /// Chave Primária = True        
        /// </summary>
        public virtual LGT_Hierarquia_Produto Hierarquia_Produto { get; set; }
        /// <summary>
        /// Percentual_Promocional_Varejo and Percentual_Promocional_Atacado are independent values,
        /// so the same promotion and hierarchy can carry different percentages for varejo and
        /// atacado.
        /// </summary>
        public virtual decimal Percentual_Promocional_Varejo { get; set; }
        public virtual decimal Percentual_Promocional_Atacado { get; set; }
        #region métodos
        /// <summary>
        /// Equality is by reference only, so two instances with the same promotion and hierarchy
        /// are not Equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Combines the two key ids with XOR. Promocao and Hierarquia_Produto must both be set, or
        /// this throws NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Promocao.Id_Promocao.GetHashCode() ^ this.Hierarquia_Produto.Id_Hierarquia_Produto.GetHashCode();

        }
        #endregion
    }
}
