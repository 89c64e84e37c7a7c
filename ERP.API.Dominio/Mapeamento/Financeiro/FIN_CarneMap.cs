/*
 * Maps the carne table, with a database-generated key, a required creation date and two required
 * many-to-one links: one to the person through id_entidade and one to the user.
 */
using ERP.API.Dominio.Entidades.Financeiro;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    public class FIN_CarneMap : ClassMap<FIN_Carne>
    {
        public FIN_CarneMap()
        {
            Table("carne");

            Id(x => x.Id_Carne, "id_carne").GeneratedBy.Native();

            Map(x => x.Data_Criacao, "data_criacao").Not.Nullable();

            References(x => x.Pessoa, "id_entidade").Not.Nullable();
            References(x => x.Usuario, "id_usuario").Not.Nullable();
        }
    }
}
