/*
 * Maps SIS_Aplicativo onto the aplicativo table, with a required name of up to 40 characters and a
 * required active flag.
 */
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;


namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_AplicativoMap : ClassMap<SIS_Aplicativo>
    {
        /// <summary>
        /// Construtor padão.
        /// </summary>
        public SIS_AplicativoMap()
        {           
            Table("aplicativo");
            
            // Increment makes NHibernate compute the next id as the current maximum plus one.
            Id(x => x.Id_Aplicativo, "id_aplicativo")
                .GeneratedBy.Increment();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Ativo, "ativo").Not.Nullable().Default("True");
        }
    }
}
