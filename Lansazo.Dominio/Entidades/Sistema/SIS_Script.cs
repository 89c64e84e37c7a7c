/*
 * Records a script by Id, name and a DateTime, as an IEntidade with settable properties.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Script : IEntidade
    {
        public virtual int Id { get; set; }
        public virtual string Nome_script { get; set; }
        public virtual DateTime Data { get; set; }
    }
}
