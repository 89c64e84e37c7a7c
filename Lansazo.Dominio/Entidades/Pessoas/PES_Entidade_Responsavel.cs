using FluentNHibernate.Automapping;
using Lansazo.Framework.Util;
using System;

/// <summary>
/// Nome: PES_Entidade_Responsavel
/// </summary>

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Entidade_Responsavel : IEntidade
    {
        /// <summary>
        /// NHibernate creates instances through this parameterless constructor.
        /// </summary>
        public PES_Entidade_Responsavel()
        { }
        /// <summary>
        /// Sobreescreve o metodo equals do objeto para comparar 2 instancias desse objeto. 
        /// </summary>
        /// <param name="obj">Instancia de classfe</param>
        /// <returns>verdadeiro/falso</returns>
        public override bool Equals(object obj)
        {
            // Here base is object, so this compares references. The key properties play no part in
            // equality.
            return base.Equals(obj);
        }

        /// <summary>
        /// Sobrecrevendo o metodo HashCode utilizando os campos da Chave primaria composta.
        /// </summary>
        /// <returns> Hash da concatenacao dos objetos concatenados.</returns>
        public override int GetHashCode()
        {
            // int hashes are the values themselves, so Juridica 5 with Responsavel 3 gives 5 ^ 3 =
            // 6. Swapped pairs collide, and equal ids give 0. Changing either id after insertion
            // into a hash set loses the entry.
            return this.Id_Entidade_Juridica.GetHashCode() ^ Id_Entidade_Responsavel.GetHashCode();
        }

        public virtual int Id_Entidade_Responsavel { get; set; }
        public virtual int Id_Entidade_Juridica { get; set; }
    }
}
