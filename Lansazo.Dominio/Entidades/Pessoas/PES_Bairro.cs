/*
 * Holds a neighborhood: its id, Desricao text and the city it belongs to.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Bairro : IEntidade
    {
        public virtual int Id_Bairro { get; set; }
        public virtual string Desricao { get; set; }
        public virtual PES_Cidade Cidade { get; set; }
    }
}
