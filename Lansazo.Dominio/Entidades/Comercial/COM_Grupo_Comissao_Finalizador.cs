/*
 * Sets a percentage for one PDV_Finalizador_Pdv within a COM_Grupo_Comissao, under its own id and
 * with no behavior.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Grupo_Comissao_Finalizador : IEntidade
    {
        public virtual Int32 Id_Grupo_Comissao_Finalizador { get; set; }
        public virtual COM_Grupo_Comissao Grupo_Comissao { get; set; }
        public virtual PDV_Finalizador_Pdv Finalizador_Pdv { get; set; }        
        public virtual Decimal Percentual { get; set; }
    }
}
