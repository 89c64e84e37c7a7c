/*
 * Holds a service group as a numeric id and a description, with no behavior beyond its properties.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Grupo_Servico : IEntidade
    {
        public virtual Int32 Id_Grupo_Servico { get; set; }
        public virtual String Descricao { get; set; }
    }
}
