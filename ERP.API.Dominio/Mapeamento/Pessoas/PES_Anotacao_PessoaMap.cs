/*
 * Maps the person-note entity onto table anotacao_entidade, with a database-generated key,
 * required sequence, text and timestamp, and links to the person and to the registering user.
 */
using System;
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Mapeamento.Pessoas
{
    class PES_Anotacao_PessoaMap : ClassMap<PES_Anotacao_Pessoa>
    {
        public PES_Anotacao_PessoaMap()
        {
            Table("anotacao_entidade");
            Id(x => x.Id_Anotacao, "id_anotacao").GeneratedBy.Native();
            Map(x => x.Sequencia_Anotacao, "sequencia_anotacao").Not.Nullable();
            Map(x => x.Texto, "texto").Not.Nullable();
            Map(x => x.Data_Hora_Anotacao, "data_hora_anotacao").Not.Nullable();
            References(x => x.Pessoa, "id_entidade");
            // Only the user link is marked not-null, so a note can be saved without a person but
            // not without Usuario_Cadastro.
            References(x => x.Usuario_Cadastro, "id_usuario_anotacao").Not.Nullable();

        }
    }
}
