/*
 * Maps finalizador_pdv rows, each with a required name of up to 30 characters, an active flag and
 * two optional settings.
 */
using FluentNHibernate.Mapping;

using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    /// <summary>
    /// Mapeamento da tabela Finalizador_Pdv no banco de dados.
    /// </summary>
    public class PDV_Finalizador_PdvMap : ClassMap<PDV_Finalizador_Pdv>
    {
        public PDV_Finalizador_PdvMap()
        {
            Table("finalizador_pdv");

            // Increment makes NHibernate produce the key itself, one above the highest
            // id_finalizador it has read, so callers leave it unset.
            Id(x => x.Id_Finalizador, "id_finalizador").GeneratedBy.Increment();
            Map(x => x.Nome, "nome").Length(30).Not.Nullable();
            Map(x => x.Ativo, "ativo").Not.Nullable();
            Map(x => x.Meio_Contrapartida_Nota, "meio_contrapartida_nota");
            Map(x => x.Config_Aplic, "config_aplic");
        }
    }
}
