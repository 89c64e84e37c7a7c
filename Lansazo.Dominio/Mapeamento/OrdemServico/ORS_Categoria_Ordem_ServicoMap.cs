/*
 * Maps the ORS_Categoria_Ordem_Servico entity to table categoria_ordem_servico through
 * FluentNHibernate, with a database-generated key and two required columns.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Categoria_Ordem_ServicoMap : ClassMap<ORS_Categoria_Ordem_Servico>
    {
        public ORS_Categoria_Ordem_ServicoMap()
        {
            Table("categoria_ordem_servico");
            Id(x => x.Id_Categoria_Ordem_Servico, "id_categoria_ordem_servico").GeneratedBy.Native();

            // Length(40) sets the column size NHibernate uses when it generates the schema.
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Inativa, "inativa").Not.Nullable();
        }
    }
}
