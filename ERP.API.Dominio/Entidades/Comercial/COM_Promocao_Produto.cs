using ERP.API.Dominio.Entidades.Logistica;
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe que faz o relacionamento de promoção com um determinado produto.
    /// </summary>
    public class COM_Promocao_Produto : IEntidade
    {
        /// <summary>
        /// Identificador de promocao.
        /// Tabela no banco: COM_Promocao_Produto
        /// Campo na tabela: id_promocao
        /// Chave Primária = True        
        /// </summary>
        public virtual COM_Promocao Promocao { get; set; }
        /// <summary>
        /// Identificador de produto.
        /// Tabela no banco: COM_Promocao_Produto
        /// Campo na tabela: id_produto
        /// Chave Primária = True        
        /// </summary>
        public virtual LGT_Produto Produto { get; set; }
        /// <summary>
        /// Tipo de desconto aplicado na promoção para o cliente varejo (preço fixo, % de desconto).
        /// Tabela no banco: COM_Promocao_Produto
        /// Campo na tabela: tipo_desconto
        /// Not-Null = True       
        /// </summary>
        public virtual short Tipo_Desconto { get; set; }
        /// <summary>
        /// Promoção Preço Fixo aplicado no clientes varejo.
        /// Tabela no banco: COM_Promocao_Produto
        /// Campo na tabela: preco_promocional_varejo
        /// Not-Null = False       
        /// </summary>        
        public virtual decimal Preco_Promocional_Varejo { get; set; }
        /// <summary>
        /// Promoção Preço Fixo aplicado no clientes atacado.
        /// Tabela no banco: COM_Promocao_Produto
        /// Campo na tabela: preco_promocional_atacado
        /// Not-Null = False       
        /// </summary>        
        public virtual decimal Preco_Promocional_Atacado { get; set; }
        /// <summary>
        /// Percentage counterparts of the fixed promotional prices, kept separately for retail and
        /// wholesale. The entity stores both kinds side by side, and Tipo_Desconto is the field
        /// that says which one is meant.
        /// </summary>
        public virtual decimal Percentual_Promocional_Varejo { get; set; }
        public virtual decimal Percentual_Promocional_Atacado { get; set; }
        #region métodos
        /// <summary>
        /// Delegates to object equality, so only the same instance compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XOR of the promotion id and the product id. Both Promocao and Produto must be loaded
        /// first, or hashing throws NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Promocao.Id_Promocao.GetHashCode() ^ this.Produto.Id_Produto.GetHashCode();

        }
        #endregion
    }
}
