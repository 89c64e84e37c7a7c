/*
 * Persistent city record that pairs a name and an Id_Ibge code with its PES_Uf reference, using
 * virtual properties as NHibernate mapping requires.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
	public class PES_Cidade : IEntidade
    {
        public virtual Int32 Id_Cidade { get; set; }
        public virtual String Nome { get; set; }
        public virtual PES_Uf Uf { get; set; }
        public virtual String Id_Ibge { get; set; }
	}
}
