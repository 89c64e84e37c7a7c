/*
 * Entity for one item of a virtual-store attribute. It points to its parent
 * LGT_Atributo_Loja_Virtual and carries a name, Id_Origem, a Situacao_Loja_Virtual state and the
 * code the store uses for it.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Atributo_Item_Loja_Virtual : IEntidade
    {
        public virtual int Id_Atributo_Item_Loja_Virtual { get; set; }

        public virtual LGT_Atributo_Loja_Virtual Atributo_Loja_Virtual { get; set; }

        public virtual string Nome { get; set; }

        public virtual int Id_Origem { get; set; }

        public virtual Enumerados.SituacaoLojaVirtual Situacao_Loja_Virtual { get; set; }

        public virtual int Codigo_Loja_Virtual { get; set; }
    }
}
