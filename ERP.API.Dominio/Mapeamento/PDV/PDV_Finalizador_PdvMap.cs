/*
 * Maps PDV_Finalizador_Pdv onto table finalizador_pdv.
 */
using ERP.API.Dominio.Entidades.PDV;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.PDV
{
    public class PDV_Finalizador_PdvMap : ClassMap<PDV_Finalizador_Pdv>
    {
        public PDV_Finalizador_PdvMap()
        {
            Table("finalizador_pdv");
            // Increment has NHibernate compute ids in the application from the table's current
            // maximum instead of using a database generator.
            Id(x => x.Id_Finalizador, "id_finalizador").GeneratedBy.Increment();
            Map(x => x.Nome, "nome").Length(30).Not.Nullable();
            Map(x => x.Ativo, "ativo").Not.Nullable();
            Map(x => x.Exibir_Pdv, "exibir_pdv").Not.Nullable();
            // This is the only column here that may be null.
            Map(x => x.Meio_Contrapartida_Nota, "meio_contrapartida_nota");
        }
    }
}
