/*
 * Holds one action log line: the module, the origin record's id as an int, the time, the user as a
 * short id rather than a reference, and free text.
 */
using System;
using Lansazo.Framework.Util;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Log_Acoes : IEntidade
    {
        public virtual int Id_Log { get; set; }
        public virtual LogAcoesModulos Codigo_Modulo { get; set; }
        public virtual int Id_Origem { get; set; }
        public virtual DateTime Data_Hora_Log { get; set; }
        public virtual short Id_Usuario_Log { get; set; }
        public virtual string Texto_Log { get; set; }
    }
}
