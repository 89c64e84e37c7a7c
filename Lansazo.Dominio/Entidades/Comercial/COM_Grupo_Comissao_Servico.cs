/*
 * Sets a percentage for one ORS_Servico within a COM_Grupo_Comissao with no id of its own. The
 * hash XORs the group and service ids, so both must be set before hashing.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Grupo_Comissao_Servico : IEntidade
    {
        public virtual COM_Grupo_Comissao Grupo_Comissao { get; set; }
        public virtual ORS_Servico Servico { get; set; }
        public virtual decimal Percentual { get; set; }
        
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Grupo_Comissao.Id_Grupo_Comissao.GetHashCode() ^ Servico.Id_Servico.GetHashCode();
        }
    }
}
