/*
 * Holds one note on an entity: its text, the user who wrote it, the time, and a short sequence
 * number.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Anotacao_Entidade : IEntidade
    {
        public virtual int Id_Anotacao { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual short Sequencia_Anotacao { get; set; }
        public virtual string Texto { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Anotacao { get; set; }
    }
}
