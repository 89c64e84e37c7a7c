/*
 * Maps ticket operators onto operadora_ticket with a native key and a required nome and descricao
 * of up to 255 characters each. It also links each operator to an Entidade.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;


namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Operadora_TicketMap : ClassMap<PDV_Operadora_Ticket>
    {
        public PDV_Operadora_TicketMap()
        {
            Table("operadora_ticket");

            Id                (x => x.Id_Operadora_Ticket)   .Column("id_operadora_ticket").GeneratedBy.Native();
            Map               (x => x.Nome).Column("nome").Length(255).Not.Nullable();
            Map               (x => x.Descricao).Column("descricao").Length(255).Not.Nullable();
            // References is a many-to-one: id_entidade holds the foreign key, and Entidade is
            // loaded as an object, lazily by default.
            References        (x => x.Entidade).Column("id_entidade");
        }
    }
    
}
