using FluentNHibernate.Automapping;
using Lansazo.Framework.Util;

/// <summary>
/// Nome:PES_Empresa
/// Descrição: Classe referente a tabela TB_PES_Empresa
/// </summary>

namespace Lansazo.Dominio.Entidades.Pessoas
{
    /// <summary>
    /// Members are virtual so NHibernate can proxy this entity.
    /// </summary>
    public class PES_Empresa : IEntidade
    {
        public virtual short Id_Empresa { get; set; }
        public virtual string Nome { get; set; }
    }
}
