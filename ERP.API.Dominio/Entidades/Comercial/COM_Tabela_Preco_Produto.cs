using ERP.API.Dominio.Entidades.Logistica;
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe que faz o relacionamento de tabela de preco com um determinado produto.
    /// </summary>
    public class COM_Tabela_Preco_Produto : IEntidade
    {
        /// <summary>
        /// Identificador de tabela de preco.
        /// Tabela no banco: com_tabela_preco_produto
        /// Campo na tabela: id_tabela_preco
        /// Chave Primária = True        
        /// </summary>
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        /// <summary>
        /// Identificador de produto.
        /// Tabela no banco: com_tabela_preco_produto
        /// Campo na tabela: id_produto
        /// Chave Primária = True        
        /// </summary>
        public virtual LGT_Produto Produto { get; set; }
        /// <summary>
        /// Percentual de desconto por produto.
        /// Tabela no banco: com_tabela_preco_produto
        /// Campo na tabela: percentual_desconto
        /// Not-Null = True        
        /// </summary>
        public virtual decimal Percentual_Desconto { get; set; }
        /// <summary>
        /// Indica se o tipo de desconto é variado (margem fornece valor diferente) ou fixo.
        /// Tabela no banco: com_tabela_preco_produto
        /// Campo na tabela: tipo_desconto_tabela
        /// Not-Null = True        
        /// </summary>
        public virtual short Tipo_Desconto_Tabela { get; set; }
        /// <summary>
        /// Valor em reais caso o tipo SIS_Parametro_Sistema para o campo tipo_desconto_tabela esteja marcado como fixo.
        /// Tabela no banco: com_tabela_preco_produto
        /// Campo na tabela: preco_fixo_varejo
        /// Not-Null = True        
        /// </summary>  
        public virtual decimal Preco_Varejo { get; set; }
        /// <summary>
        /// Valor em reais caso o tipo SIS_Parametro_Sistema para o campo tipo_desconto_tabela esteja marcado como fixo.
        /// Tabela no banco: com_tabela_preco_produto
        /// Campo na tabela: preco_fixo_atacado
        /// Not-Null = True        
        /// </summary>  
        public virtual decimal Preco_Atacado { get; set; }
        #region métodos
        /// <summary>
        /// Delegates to object equality, so only the same instance compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XOR of the product id and the table id. Example: product 7 and table 7 give 0. Both
        /// Produto and Tabela_Preco must be set, or a NullReferenceException is thrown.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Produto.Id_Produto.GetHashCode() ^ this.Tabela_Preco.Id_Tabela_Preco.GetHashCode();

        }
        #endregion
    }
}
