/*
 * Maps the contacts of a person to entidade_contato with a native-generated key. The owner is held
 * as the plain id_entidade value rather than a loaded reference, and every column here is
 * required, so a contact needs a name, phone, email and document-email flag to be saved.
 */
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Pessoas
{
    public class PES_Pessoa_ContatoMap : ClassMap<PES_Pessoa_Contato>
    {
        public PES_Pessoa_ContatoMap()
        {
            Table("entidade_contato");
            Id(x => x.Id_Contato, "id_contato").GeneratedBy.Native();

            Map(x => x.Id_Entidade, "id_entidade").Not.Nullable();
            Map(x => x.TipoContato, "id_tipo_contato").Not.Nullable();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Fone_Ddd, "fone_ddd").Length(2).Not.Nullable();
            Map(x => x.Fone_Numero, "fone_numero").Length(9).Not.Nullable();
            Map(x => x.Email, "email").Length(80).Not.Nullable();
            Map(x => x.Enviar_Email_Documentos, "enviar_email_documentos").Not.Nullable();
        }
    }
}
