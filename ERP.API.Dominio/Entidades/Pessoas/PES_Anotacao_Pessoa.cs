/*
 * Defines a note about a person: an int id, the owning PES_Pessoa, a short sequence number, the
 * text, the SIS_Usuario who registered it and a timestamp.
 */
using ERP.API.Dominio.Entidades.Sistema;
using System;

namespace ERP.API.Dominio.Entidades.Pessoas
{
    public class PES_Anotacao_Pessoa : IEntidade
    {
        public virtual int Id_Anotacao { get; set; }
        public virtual PES_Pessoa Pessoa { get; set; }
        public virtual short Sequencia_Anotacao { get; set; }
        public virtual string Texto { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Anotacao { get; set; }
    }
}
