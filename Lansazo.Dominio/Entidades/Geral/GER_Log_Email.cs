/*
 * Logs one email by type, sender, recipient, time and origin id. The registering user is a short
 * id here, not a SIS_Usuario reference as in other entities.
 */
using System;

using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Log_Email : IEntidade
    {
        public virtual int Id_Log_Email { get; set; }

        public virtual short Tipo_Email { get; set; }

        public virtual string Remetente { get; set; }

        public virtual string Destinatario { get; set; }

        public virtual DateTime Data_Hora_Registro { get; set; }

        public virtual short Id_Usuario_Registro { get; set; }

        public virtual int Id_Operacao_Origem { get; set; }
    }
}
