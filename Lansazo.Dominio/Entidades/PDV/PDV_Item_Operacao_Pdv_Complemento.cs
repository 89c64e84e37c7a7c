/*
 * Plain data entity that links an operation item to a complement product by numeric ids, with a
 * quantity.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    /// <summary>Complemento do item da operação do pdv</summary>
    public class PDV_Item_Operacao_Pdv_Complemento : IEntidade
    {
        public virtual Int32 Id_Item_Operacao_Pdv_Complemento { get; set; }

        public virtual Int32 Id_Item_Operacao_Pdv { get; set; }

        public virtual Int32 Id_Produto_Complemento { get; set; }

        /// <summary>
        /// Decimal, so fractional quantities are allowed.
        /// </summary>
        public virtual Decimal Quantidade { get; set; }
    }
}
