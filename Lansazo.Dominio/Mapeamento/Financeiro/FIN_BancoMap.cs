/*
 * Maps the bank entity to the banco table, with a database-generated key, required code and name
 * columns of 3 and 40 characters, and an optional link to an entity.
 */
namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    using Lansazo.Dominio.Entidades.Financeiro;
    using Lansazo.Dominio.Entidades.Pessoas;

    using FluentNHibernate.Mapping;

    public class FIN_BancoMap : ClassMap<FIN_Banco>
    {
        public FIN_BancoMap()
        {
            Table("banco");
            Id(x => x.Id_Banco, "id_banco").GeneratedBy.Native();
            Map(x => x.Codigo_Banco, "codigo_banco").Length(3).Not.Nullable();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            References(x => x.Entidade, "id_entidade");
        }
    }
}
