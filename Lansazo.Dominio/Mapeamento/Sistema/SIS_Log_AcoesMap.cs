/*
 * Maps SIS_Log_Acoes onto the sis_log_acoes table. Module, origin id and user id are plain values
 * rather than references, so writing a log entry loads no related entity.
 */
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_Log_AcoesMap : ClassMap<SIS_Log_Acoes>
    {
        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public SIS_Log_AcoesMap()
        {
            Table("sis_log_acoes");
            Id(x => x.Id_Log, "id_log").GeneratedBy.Native();
            Map(x => x.Codigo_Modulo, "codigo_modulo");            
            Map(x => x.Id_Origem, "id_origem");
            Map(x => x.Data_Hora_Log, "data_hora_log");
            Map(x => x.Id_Usuario_Log, "id_usuario_log");
            // CustomSqlType text removes the length cap on the log body in the generated schema.
            Map(x => x.Texto_Log, "texto_log").CustomSqlType("text");
        }
    }
}
