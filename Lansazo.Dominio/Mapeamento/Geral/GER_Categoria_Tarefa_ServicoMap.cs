/*
 * Maps GER_Categoria_Tarefa, whose name differs from this class's name, onto the categoria_tarefa
 * table with an application-assigned key and a required many-to-one reference.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Categoria_Tarefa_ServicoMap : ClassMap<GER_Categoria_Tarefa>
    {
        /// <summary>
        /// Construtor da classe GER_Categoria_Tarefa_ServicoMap
        /// </summary>
        public GER_Categoria_Tarefa_ServicoMap()
        {
            this.Table("categoria_tarefa");
            // Assigned means NHibernate never generates Id_Categoria, so it must be set before
            // saving.
            this.Id(x => x.Id_Categoria, "id_categoria")
                .GeneratedBy.Assigned()
                .Length(10)
                .Not.Nullable();
            this.Map(x => x.Nome, "nome")
                .Length(40)
                .Not.Nullable();
            this.Map(x => x.Sequencia, "sequencia")
                .Not.Nullable();
            // Not.Nullable: the Id_Categoria_Pai reference must be set before a save.
            this.References(x => x.Id_Categoria_Pai, "id_categoria_pai")
                .Not.Nullable();
        }
    }
}
