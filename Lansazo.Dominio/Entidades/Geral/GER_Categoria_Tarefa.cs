/*
 * A task category with a string id, a name and a sequence. Id_Categoria_Pai holds the parent
 * category object itself, not its id, so categories can nest.
 */
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Categoria_Tarefa : IEntidade
    {
        public virtual string Id_Categoria { get; set; }

        public virtual string Nome { get; set; }

        public virtual GER_Categoria_Tarefa Id_Categoria_Pai { get; set; }

        public virtual short Sequencia { get; set; }
     

    }
}
