/*
 * Maps promotions to promocao. A promotion has a database-generated key, a required name, required
 * start and end dates, required flags and a required creating user; the alteration data and the
 * promotion type may be null.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    /// <summary>
    /// Mapeamento da tabela de Promocao
    /// </summary>
    public class COM_PromocaoMap : ClassMap<COM_Promocao>
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public COM_PromocaoMap()
        {
            Table("promocao");
            Id(x => x.Id_Promocao, "id_promocao").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Data_Inicial, "data_inicial").Not.Nullable();
            Map(x => x.Data_Final, "data_final").Not.Nullable();
            Map(x => x.Ativo, "ativo").Not.Nullable();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            // The alteration time and the alteration user below are both nullable, while the
            // creation pair is required.
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Email_Marketing_Enviado, "email_marketing_enviado").Not.Nullable();
            // No nullability rule is set, so tipo_promocao accepts null.
            Map(x => x.Tipo_Promocao, "tipo_promocao");
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            References(x => x.Usuario_Alteracao, "id_usuario_alteracao");
        }
    }
}
