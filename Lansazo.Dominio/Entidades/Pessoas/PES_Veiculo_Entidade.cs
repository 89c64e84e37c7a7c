/*
 * Links a vehicle to an entity and exposes read-only values taken from both references. Each
 * computed property checks its reference for null and falls back to 0 or an empty string, so
 * callers never dereference a missing link.
 */
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Veiculo_Entidade : IEntidade
    {
        public virtual int Id_Veiculo_Entidade { get; set; }
        public virtual PES_Veiculo Veiculo { get; set; }
        public virtual PES_Entidade Entidade { get; set; }

        /// <summary>
        /// With no Entidade this returns 0, which looks the same as an entity whose id is 0.
        /// </summary>
        public virtual int IdEntidade
        {
            get {
                int retorno = 0;
                if (Entidade != null)
                {
                    retorno = Entidade.Id_Entidade;
                }
                return retorno;
            }
        }

        /// <summary>
        /// Returns Entidade.Nome as stored, so a linked entity with a null name still gives null;
        /// only a missing entity gives an empty string.
        /// </summary>
        public virtual string NomeEntidade
        {
            get
            {
                string retorno = string.Empty;
                if (Entidade != null)
                {
                    retorno = Entidade.Nome;
                }
                return retorno;
            }
        }

        /// <summary>
        /// Same pattern as NomeEntidade: a missing Veiculo gives an empty string, while a null
        /// Descricao passes through as null.
        /// </summary>
        public virtual string NomeVeiculo
        {
            get
            {
                string retorno = string.Empty;
                if (Veiculo != null)
                {
                    retorno = Veiculo.Descricao;
                }
                return retorno;
            }
        }
    }
}
