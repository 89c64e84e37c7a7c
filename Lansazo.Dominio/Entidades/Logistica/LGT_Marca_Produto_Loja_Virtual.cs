/*
 * Links a product brand to a virtual store. It also holds a Situacao_Loja_Virtual state and the
 * code the store uses for the brand.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Marca_Produto_Loja_Virtual : IEntidade
    {
        public virtual int Id_Loja_Virtual_Marca { get; set; }

        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }

        public virtual LGT_Marca_Produto Marca { get; set; }

        public virtual Enumerados.SituacaoLojaVirtual Situacao_Loja_Virtual { get; set; }

        public virtual int Codigo_Loja_Virtual { get; set; }
    }
}
