/*
 * Sets a percentage for one LGT_Hierarquia_Produto within a COM_Grupo_Comissao. The pair has no
 * separate id, and Equals keeps reference equality.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Entidades.Comercial
{
  public class COM_Grupo_Comissao_Hierarquia : IEntidade
    {
        public virtual COM_Grupo_Comissao Grupo_Comissao { get; set; }
        public virtual LGT_Hierarquia_Produto Hierarquia_Produto { get; set; }
        public virtual Decimal Percentual { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
          // Both references must be set or hashing throws, and the two ids are combined with XOR.
          return Grupo_Comissao.Id_Grupo_Comissao.GetHashCode() ^ Hierarquia_Produto.Id_Hierarquia_Produto.GetHashCode();
        }
    }
}
