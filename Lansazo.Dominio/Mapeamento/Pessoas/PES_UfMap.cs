/*
 * Maps the uf table, keyed by the state code itself, with required name, IBGE code and country
 * reference.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    /// <summary>
    /// Mapeamento da tabela Uf no banco de dados.
    /// </summary>
    public class PES_UfMap : ClassMap<PES_Uf>
    {
        public PES_UfMap()
        {
            Table("uf");

            Id(x => x.Uf, "uf").GeneratedBy.Assigned();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Id_Ibge, "id_ibge").Length(2).Not.Nullable();
            // Default("0") only sets the column default in generated schema; NHibernate still
            // sends the property value on every insert.
            Map(x => x.FundoPobreza, "fundo_pobreza").Not.Nullable().Default("0");
            
            References(x => x.Pais, "id_pais").Not.Nullable();
        }
    }
}
