/*
 * Maps the DRE category entity to the categoria_dre table: a database-generated key, a description
 * of up to 100 characters and an operation type column.
 */
namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    using Lansazo.Dominio.Entidades.Financeiro;

    using FluentNHibernate.Mapping;

    public class FIN_Categoria_DreMap : ClassMap<FIN_Categoria_Dre>
    {
        public FIN_Categoria_DreMap()
        {
            Table("categoria_dre");
            Id(x => x.Id_Categoria_Dre, "id_categoria_dre").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(100);
            Map(x => x.Tipo_Operacao, "tipo_operacao");
        }
    }
}
