/*
 * Maps nota_fiscal_log_email with a composite key of id_log_email and id_nota_fiscal, so each pair
 * is stored at most once.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Nota_Fiscal_Log_EmailMap : ClassMap<FIS_Nota_Fiscal_Log_Email>
    {
        public FIS_Nota_Fiscal_Log_EmailMap()
        {
            Table("nota_fiscal_log_email");

            CompositeId()
                .KeyProperty(x => x.Id_Log_Email, "id_log_email")
                .KeyProperty(x => x.Id_Nota_Fiscal, "id_nota_fiscal");
        }
    }
}
