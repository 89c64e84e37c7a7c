/*
 * Defines a system parameter: a string key and value with a description, placed in one
 * SIS_Parametro_Grupo.
 */
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Sistema
{
    public class SIS_Parametro : IEntidade
    {
        public virtual string Chave { get; set; }
        public virtual SIS_Parametro_Grupo Parametro_Grupo { get; set; }
        public virtual string Descricao { get; set; }
        public virtual string Valor { get; set; }
    }
}
