using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    /// <summary>
    /// Mapeamento da tabela PES_Entidade_Contato no banco de dados.
    /// </summary>
    public class PES_Entidade_ContatoMap : ClassMap<PES_Entidade_Contato>
    {
        /// <summary>
        /// Construtor que faz o mapeamento de cada um dos atributos da tabela e as referencias para outras tabelas.
        /// </summary>
        public PES_Entidade_ContatoMap()
        {
            Table("entidade_contato");

            Id(x => x.Id_Contato, "id_contato").GeneratedBy.Native();

            // The parent is kept as a plain id rather than a reference, so it is neither joined
            // nor cascaded and must be set by hand.
            Map(x => x.Id_Entidade, "id_entidade").Not.Nullable();
            Map(x => x.Id_Tipo_Contato, "id_tipo_contato").Not.Nullable();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Fone_Ddd, "fone_ddd").Length(2).Not.Nullable();
            // The number allows up to 9 characters, with the 2-character DDD kept in its own
            // column.
            Map(x => x.Fone_Numero, "fone_numero").Length(9).Not.Nullable();
            Map(x => x.Email, "email").Length(80).Not.Nullable();
            Map(x => x.Enviar_Email_Documentos, "enviar_email_documentos");
        }
    }
}
