/*
 * Maps the carne entity to the carne table with a database-generated key and three required
 * values: the creation date, the owning entity and the user, each stored as a not-null column.
 */
namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    using Lansazo.Dominio.Entidades.Financeiro;
    using Lansazo.Dominio.Entidades.Pessoas;
    using Lansazo.Dominio.Entidades.Sistema;

    using FluentNHibernate.Mapping;

    public class FIN_CarneMap : ClassMap<FIN_Carne>
    {
        public FIN_CarneMap()
        {
            Table("carne");
            Id(x => x.Id_Carne, "id_carne").GeneratedBy.Native();
            Map(x => x.Data_Criacao, "data_criacao").Not.Nullable();
            References(x => x.Entidade, "id_entidade").Not.Nullable();
            References(x => x.Usuario, "id_usuario").Not.Nullable();
        }
    }
}
