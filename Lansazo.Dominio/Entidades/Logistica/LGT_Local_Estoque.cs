/*
 * Describes a stock location within a branch, with settings for address control, the number of
 * address levels, whether negative stock is allowed, and an inactive flag.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Local_Estoque : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Filial { get; set; }

        public virtual Int16 Id_Local_Estoque { get; set; }

        public virtual String Nome { get; set; }

        public virtual Boolean Cfg_Controlar_Enderecos { get; set; }

        public virtual Int16 Cfg_Niveis_Endereco { get; set; }

        public virtual Boolean Cfg_Aceita_Negativo { get; set; }

        public virtual Boolean Cfg_Inativo { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XORs the branch and location hashes, so swapped pairs collide; for example, branch 1
        /// with location 2 and branch 2 with location 1 give the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Id_Filial.GetHashCode() ^ Id_Local_Estoque.GetHashCode();
        }
        #endregion
    }
}
