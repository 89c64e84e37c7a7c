using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    /// <summary>
    /// Mapeamento da tabela PES_Entidade_Responsavel no banco de dados.
    /// </summary>
    public class PES_Entidade_ResponsavelMap : ClassMap<PES_Entidade_Responsavel>
    {
        /// <summary>
        /// Construtor que faz o mapeamento de cada um dos atributos da tabela.
        /// </summary>
        public PES_Entidade_ResponsavelMap()
        {
            Table("entidade_responsavel");

            // Each row is identified by the pair of ids, so the same pair can be stored only once.
            // NHibernate compares composite keys through Equals and GetHashCode.
            CompositeId()
                .KeyProperty(x => x.Id_Entidade_Juridica, "id_entidade_juridica")
                .KeyProperty(x => x.Id_Entidade_Responsavel, "id_entidade_responsavel");
        }
    }
}
