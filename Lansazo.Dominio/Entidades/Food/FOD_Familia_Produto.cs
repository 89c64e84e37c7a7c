/*
 * A product family with an integer id and a description; combo swap options can point to it.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Food
{
    public class FOD_Familia_Produto : IEntidade
    {
        public virtual int Id_Familia_Produto { get; set; }

        public virtual string Descricao { get; set; }

    }
}
