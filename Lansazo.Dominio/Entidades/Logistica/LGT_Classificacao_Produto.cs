using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    /// <summary>
    /// Representa a entidade Classificacao de Produto.
    /// </summary>
    public class LGT_Classificacao_Produto : IEntidade
    {
        /// <summary>
        /// Obtém ou define Id classificacao.
        /// </summary>
        public virtual Int16 Id_Classificacao { get; set; }

        /// <summary>
        /// Obtém ou define Descrição da classificaçao.
        /// </summary>
        public virtual string Descricao { get; set; }

        /// <summary>
        /// Nullable, so there are three states. Null is not the same value as false unless callers
        /// treat it so.
        /// </summary>
        public virtual Boolean? Inativo { get; set; }
    }
}
