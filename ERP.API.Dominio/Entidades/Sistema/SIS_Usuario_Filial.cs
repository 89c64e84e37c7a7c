/*
 * Links a user id to a filial id, both Int16.
 */
using System;
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Sistema
{
    public class SIS_Usuario_Filial : IEntidade
    {
        public virtual Int16 Id_Usuario { get; set; }

        public virtual Int16 Id_Filial { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XOR of the two Int16 hashes; equal ids, say 5 and 5, give 0.
        /// </summary>
        public override int GetHashCode()
        {
            return Id_Filial.GetHashCode() ^ Id_Usuario.GetHashCode();
        }
    }
}
