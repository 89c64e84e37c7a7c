/*
 * Maps commission groups to grupo_comissao with a generated key. Each group has a required name,
 * inactive flag, type, timestamps and percentage, plus links to the users who created and last
 * changed it.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Grupo_ComissaoMap : ClassMap<COM_Grupo_Comissao>
    {
        public COM_Grupo_ComissaoMap()
        {
            Table("grupo_comissao");

            //PK
            Id(x => x.Id_Grupo_Comissao, "id_grupo_comissao").GeneratedBy.Native();

            //Atributos obrigatorios
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Inativo, "inativo").Not.Nullable();
            Map(x => x.Tipo_Grupo_Comissao, "tipo_grupo_comissao").Not.Nullable();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao").Not.Nullable();
            // numeric(5,2) holds up to three integer digits and two decimals, so 12.5 is stored as
            // 12.50 and the largest value is 999.99.
            Map(x => x.Percentual, "percentual").Precision(5).Scale(2).Not.Nullable();

            //references
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            // The change user is nullable while Data_Hora_Alteracao is required, so a new group
            // needs a change timestamp even without a changing user.
            References(x => x.Usuario_Ateracao, "id_usuario_alteracao");
        }
    }
}
