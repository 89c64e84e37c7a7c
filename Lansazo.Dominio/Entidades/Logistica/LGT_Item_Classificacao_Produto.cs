using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    /// <summary>
    /// Representa a entidade Item de Classificacao de Produto.
    /// </summary>
    public class LGT_Item_Classificacao_Produto : IEntidade
    {
        /// <summary>
        /// Obtém ou define Id item.
        /// </summary>
        public virtual Int16 Id_Item { get; set; }

        /// <summary>
        /// Obtém ou define Classificação que pertence.
        /// </summary>
        public virtual LGT_Classificacao_Produto Classificacao { get; set; }

        /// <summary>
        /// Obtém ou define Descrição do item.
        /// </summary>
        public virtual string Descricao { get; set; }

        /// <summary>
        /// Nullable like the parent classification's flag. Null is a state distinct from false.
        /// </summary>
        public virtual Boolean? Inativo { get; set; }
    }
}
