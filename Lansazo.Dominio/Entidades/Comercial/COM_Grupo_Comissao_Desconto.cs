/*
 * Defines a band of a COM_Grupo_Comissao from an initial to a final discount percentage, paired
 * with a commission percentage.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
  public class COM_Grupo_Comissao_Desconto : IEntidade
    {
        public virtual Int32 Id_Grupo_Comissao_Desconto { get; set; }
        public virtual COM_Grupo_Comissao Grupo_Comissao { get; set; }
        public virtual Decimal Percentual_Desconto_Inicial { get; set; }
        public virtual Decimal Percentual_Desconto_Final { get; set; }
        public virtual Decimal Percentual_Comissao { get; set; }
    }
}
