using ERP.API.Dominio.Entidades.Fiscal;
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe que faz o relacionamento de pedido de venda com nota fiscal.
    /// </summary>
    public class COM_Pedido_Venda_Nota_Fiscal : IEntidade
    {
        /// <summary>
        /// Identificador de pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda_Nota_Fiscal
        /// Campo na tabela: id_pedido_venda
        /// Chave Primária = True        
        /// </summary>
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }
        /// <summary>
        /// Identificador de nota fiscal.
        /// Tabela no banco: COM_Pedido_Venda_Nota_Fiscal
        /// Campo na tabela: id_nota_fiscal
        /// Chave Primária = True        
        /// </summary>
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        #region métodos
        /// <summary>
        /// Delegates to object equality, so only the same instance compares equal, whatever its key
        /// pair.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Combines both key ids with XOR. Example: nota 5 and pedido 3 give 5 ^ 3 = 6. Throws
        /// NullReferenceException if either navigation property is still null.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Nota_Fiscal.Id_Nota_Fiscal.GetHashCode() ^ this.Pedido_Venda.Id_Pedido_Venda.GetHashCode();

        }
        #endregion
    }
}
