/*
 * Entity for an attribute defined on one COM_Loja_Virtual. It holds a name, a TipoAtributo kind
 * and the store-side code; item entries point back to it.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Atributo_Loja_Virtual : IEntidade
    {
        public virtual int Id_Atributo_Loja_Virtual { get; set; }

        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }

        public virtual string Nome { get; set; }

        public virtual Enumerados.TipoAtributo Tipo { get; set; }

        public virtual int Codigo_Loja_Virtual { get; set; }
    }
}
