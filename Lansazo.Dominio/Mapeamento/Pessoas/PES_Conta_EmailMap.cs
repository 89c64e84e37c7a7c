/*
 * Maps a filial's email account settings onto conta_email. These cover server host and port,
 * authentication account and password, an SSL flag, and a default subject and message for outgoing
 * mail.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Conta_EmailMap : ClassMap<PES_Conta_Email>
    {

        public PES_Conta_EmailMap()
        {
            Table("conta_email");

            Id(x => x.Id_Conta_Email, "id_conta_email").GeneratedBy.Native();

            Map(x => x.Tipo_Conta, "tipo_conta");
            Map(x => x.Nome_Remetente, "nome_remetente").Length(100);
            Map(x => x.Host_Servidor, "host_servidor").Length(100);
            Map(x => x.Porta_Servidor, "porta_servidor");
            Map(x => x.Conta_Autenticacao, "conta_autenticacao").Length(100);
            Map(x => x.Senha_Autenticacao, "senha_autenticacao").Length(70);
            Map(x => x.Autenticacao_Ssl, "autenticacao_ssl");
            // The default message and subject set no Length, so they take NHibernate's default
            // string length, which is 255 unless configured otherwise.
            Map(x => x.Mensagem_Padrao_Email, "mensagem_padrao_email");
            Map(x => x.Assunto_Padrao_Email, "assunto_padrao_email");


            References(x => x.Filial, "id_filial");




        }
    }
}
