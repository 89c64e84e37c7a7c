/*
 * A system parameter keyed by the string Chave and linked to a SIS_Parametro_Grupo. Valor is a
 * string whatever the setting holds, so any number or flag must be parsed from it.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Entidades.GER
{
    public class SIS_Parametro : IEntidade
    {
        public virtual string Chave { get; set; }

        public virtual SIS_Parametro_Grupo Parametro_Grupo { get; set; }

        public virtual string Descricao { get; set; }

        public virtual string Valor { get; set; }

    }
}
