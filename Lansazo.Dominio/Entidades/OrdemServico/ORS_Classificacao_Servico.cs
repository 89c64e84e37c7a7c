/*
 * Holds one service classification record: a short numeric id, a text code, a name and a level,
 * all plain settable properties.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Classificacao_Servico : IEntidade
    {
        public virtual Int16 Id_Classificacao_Servico { get;  set; }
        public virtual String Codigo_Classificacao_Servico { get; set; }
        public virtual String Nome { get; set; }
        public virtual Int16 Nivel { get; set; }


    }
}
