using ERP.API.Dominio.Entidades.PDV;
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe que faz o relacionamento de pedido de venda com uma operação de PDL.
    /// </summary>
    public class COM_Pedido_Venda_Operacao_Pdv : IEntidade
    {
        /// <summary>
        /// Identificador de pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda_Operacao_Pdv
        /// Campo na tabela: id_pedido_venda
        /// Chave Primária = True    
        /// Foreign Key = COM_Pedido_Venda(id_pedido_venda)    
        /// </summary>
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }
        /// <summary>
        /// Identificador do Pdv.
        /// Tabela no banco: BCO_Operacao_Pdv
        /// Campo na tabela: id_operacao
        /// Chave Primária = True        
        /// </summary>
        public virtual PDV_Operacao_Pdv Operacao { get; set; }
        #region métodos
        /// <summary>
        /// Delegates to object equality, so only the same instance compares equal, regardless of
        /// ids.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XOR of the operation id and the order id. Example: operation 4 and order 4 give 0. Both
        /// Operacao and Pedido_Venda must be set before hashing, or a NullReferenceException is
        /// thrown.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Operacao.Id_Operacao.GetHashCode() ^ this.Pedido_Venda.Id_Pedido_Venda.GetHashCode();

        }
        #endregion
    }
}
