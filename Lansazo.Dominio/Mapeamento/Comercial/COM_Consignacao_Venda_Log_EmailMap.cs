/*
 * Maps COM_Consignacao_Venda_Log_Email to table consignacao_venda_log_email. Each row is
 * identified only by the pair id_log_email plus id_consignacao_venda, and no other column is
 * mapped.
 */
using FluentNHibernate.Mapping;

using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Consignacao_Venda_Log_EmailMap : ClassMap<COM_Consignacao_Venda_Log_Email>
    {
        public COM_Consignacao_Venda_Log_EmailMap()
        {
            Table("consignacao_venda_log_email");

            CompositeId()
                .KeyProperty(x => x.Id_Log_Email, "id_log_email")
                .KeyProperty(x => x.Id_Consignacao_Venda, "id_consignacao_venda");
        }
    }
}
