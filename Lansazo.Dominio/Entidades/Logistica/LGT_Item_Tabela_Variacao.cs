/*
 * Holds one named entry of a variation table, keyed by a short id and linked to its
 * LGT_Tabela_Variacao.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Item_Tabela_Variacao : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Item_Tabela_Variacao { get; set; }

        public virtual LGT_Tabela_Variacao Tabela_Variacao { get; set; }

        public virtual String Nome { get; set; }

        #endregion
    }
}
