/*
 * A named sector tied to a branch and a SIS_Impressoras printer, with an active flag. Products and
 * hierarchy nodes are assigned to it through FOD_Produto_Setor and FOD_Hierarquia_Produto_Setor.
 */
using Lansazo.Framework.Util;

using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Entidades.Food
{
    public class FOD_Setor : IEntidade
    {
        public virtual int Id_Setor { get; set; }

        public virtual string Nome { get; set; }

        public virtual SIS_Impressoras Impressora { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public virtual bool Ativo { get; set; }
    }
}
