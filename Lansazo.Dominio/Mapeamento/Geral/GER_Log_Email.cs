/*
 * Maps the log_email table to its entity, with a required type, sender, recipient, timestamp and
 * user id, and an optional origin operation id.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Log_EmailMap : ClassMap<GER_Log_Email>
    {
        public GER_Log_EmailMap()
        {
            Table("log_email");
            Id(x => x.Id_Log_Email, "id_log_email").GeneratedBy.Native();
            Map(x => x.Tipo_Email, "tipo_email").Not.Nullable();
            // Sender and recipient each hold at most 80 characters in the column definition.
            Map(x => x.Remetente, "remetente").Length(80).Not.Nullable();
            Map(x => x.Destinatario, "destinatario").Length(80).Not.Nullable();
            Map(x => x.Data_Hora_Registro, "data_hora_registro").Not.Nullable();
            Map(x => x.Id_Usuario_Registro, "id_usuario_registro").Not.Nullable();
            Map(x => x.Id_Operacao_Origem, "id_operacao_origem");
        }
    }
}
