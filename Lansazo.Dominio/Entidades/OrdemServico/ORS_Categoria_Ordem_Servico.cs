/*
 * Service-order category with a short id, a name and an inactive flag.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Categoria_Ordem_Servico : IEntidade
    {
        public virtual Int16 Id_Categoria_Ordem_Servico { get; set; }

        public virtual string Nome { get; set; }

        public virtual bool Inativa { get; set; }
    }
}
