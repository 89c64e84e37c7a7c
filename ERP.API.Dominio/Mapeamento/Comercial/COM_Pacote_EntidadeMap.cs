/*
 * Maps the assignment of a package to a person to pacote_entidade. Each row has a generated key,
 * required links to branch, package, person and creating user, and a timestamp and status.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Comercial;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Pacote_EntidadeMap : ClassMap<COM_Pacote_Entidade>
    {
        public COM_Pacote_EntidadeMap()
        {
            Table("pacote_entidade");

            //PK
            Id(x => x.Id_Pacote_Entidade, "id_pacote_entidade").GeneratedBy.Native();

            //Atributos
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Pacote, "id_pacote").Not.Nullable();
            // The person is stored in the id_entidade column, and no unique key is mapped, so the
            // same person and package can appear in several rows.
            References(x => x.Pessoa, "id_entidade").Not.Nullable();
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
        }
    }
}
