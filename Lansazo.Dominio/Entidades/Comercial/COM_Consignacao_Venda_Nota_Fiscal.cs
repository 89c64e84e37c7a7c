/*
 * Links a COM_Consignacao_Venda to a FIS_Nota_Fiscal under its own id, and carries no other data
 * or behavior.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Consignacao_Venda_Nota_Fiscal : IEntidade
    {
        public virtual Int32 Id_Consignacao_Venda_Nota_Fiscal { get; set; }
        public virtual COM_Consignacao_Venda Consignacao_Venda { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
    }
}
