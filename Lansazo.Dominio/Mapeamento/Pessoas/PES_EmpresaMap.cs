using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    /// <summary>
    /// Mapeamento da tabela Empresa no banco de dados.
    /// </summary>
    public class PES_EmpresaMap : ClassMap<PES_Empresa>
    {
        public PES_EmpresaMap()
        {
            Table("empresa");

            // Assigned key: Id_Empresa must be filled in before saving, because NHibernate never
            // generates it.
            Id(x => x.Id_Empresa, "id_empresa").GeneratedBy.Assigned();
            Map(x => x.Nome, "nome").Length(80).Not.Nullable();
        }
    }
}
