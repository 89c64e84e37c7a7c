using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    /// <summary>
    /// Mapeamento da tabela pais no banco de dados.
    /// </summary>
    public class PES_PaisMap : ClassMap<PES_Pais>
    {
        public PES_PaisMap()
        {
            Table("pais");

            Id(x => x.Id_Pais, "id_pais").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(60).Not.Nullable();
            // The IBGE code is limited to 4 characters and is required.
            Map(x => x.Id_Ibge, "id_ibge").Length(4).Not.Nullable();
        }
    }
}
