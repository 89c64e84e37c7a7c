/*
 * Maps notes attached to an entity onto anotacao_entidade. Each note has its own generated id, a
 * sequence number, text of at most 512 characters and a timestamp, and all of these are required.
 */
using System;
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Anotacao_EntidadeMap : ClassMap<PES_Anotacao_Entidade>
    {

        public PES_Anotacao_EntidadeMap()
        {
            Table("anotacao_entidade");

            Id(x => x.Id_Anotacao, "id_anotacao").GeneratedBy.Native();
            Map(x => x.Sequencia_Anotacao, "sequencia_anotacao").Not.Nullable();
            Map(x => x.Texto, "texto").Length(512).Not.Nullable();
            Map(x => x.Data_Hora_Anotacao, "data_hora_anotacao").Not.Nullable();




            References(x => x.Entidade, "id_entidade").Not.Nullable();
            // The author is stored in the id_usuario_anotacao column even though the property is
            // named Usuario_Cadastro.
            References(x => x.Usuario_Cadastro, "id_usuario_anotacao").Not.Nullable();
                
               

        }
    }
}
