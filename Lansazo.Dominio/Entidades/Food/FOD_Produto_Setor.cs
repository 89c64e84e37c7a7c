/*
 * Assigns a single product to a FOD_Setor; FOD_Hierarquia_Produto_Setor does the same for a whole
 * hierarchy node.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.Food
{
    public class FOD_Produto_Setor : IEntidade
    {
        public virtual int Id_Produto_Setor { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual FOD_Setor Setor { get; set; }
    }
}
