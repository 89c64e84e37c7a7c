/*
 * Defines a user profile: a short id, a name and a decimal maximum discount percentage.
 */
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Sistema
{
    public class SIS_Perfil_Usuario : IEntidade
    {
        public virtual short Id_Perfil_Usuario { get; set; }
        public virtual string Nome { get; set; }

        public virtual decimal Percentual_Desconto_Maximo { get; set; }
    }
}
