/*
 * Links a COM_Promocao to a COM_Loja_Virtual; Codigo_Loja_Virtual is stored beside that reference,
 * not derived from it.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Promocao_Loja_Virtual : IEntidade
    {
        public virtual int Id_Promocao_Loja_Virtual { get; set; }
        public virtual COM_Promocao Promocao { get; set; }
        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }
        public virtual int Codigo_Loja_Virtual { get; set; }
    }
}
