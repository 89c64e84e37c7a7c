/*
 * Minimal company entity with an Int16 key and a name.
 */
using System;

namespace ERP.API.Dominio
{
    public class EMP_Empresa : IEntidade
    {
        public virtual Int16 Id_Empresa { get; set; }

        public virtual String Nome { get; set; }
    }
}
