/*
 * Maps system users from the Pessoas entity namespace to the usuario table, with login, name,
 * flags, a password column and links to a work branch, a profile and an optional entity.
 */
using System;
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Mapeamento.Sistema
{
    /// <summary>
    /// Classe de mapeamento ORM do usuário
    /// </summary>
    public class SIS_UsuarioMap : ClassMap<SIS_Usuario>
    {
        public SIS_UsuarioMap()
        {
            Table("usuario");
            Id(x => x.Id_Usuario, "id_usuario").GeneratedBy.Native();
            // Login is limited to 10 characters and, like name, e-mail and the active, salesperson
            // and technician flags, must not be null.
            Map(x => x.Login, "login").Length(10).Not.Nullable();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Ativo, "ativo").Not.Nullable();
            Map(x => x.Senha, "senha").Length(32);
            Map(x => x.Id_Ultimo_Correio_Eletronico_Lido, "id_ultimo_correio_eletronico_lido");
            Map(x => x.Vendedor, "vendedor").Not.Nullable();
            Map(x => x.Email, "email").Length(80).Not.Nullable();
            Map(x => x.Tecnico, "tecnico").Not.Nullable();            
            Map(x => x.Id_Vendedor_Umovme, "id_vendedor_umovme");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            // The branch and profile references are required foreign keys, so a user cannot be
            // saved without both; the Entidade reference may be null.
            References(x => x.Filial_Trabalho, "id_filial_trabalho").Not.Nullable();
            References(x => x.Perfil_Usuario, "id_perfil_usuario").Not.Nullable();
            References(x => x.Entidade, "id_entidade");
        }
    }

}
