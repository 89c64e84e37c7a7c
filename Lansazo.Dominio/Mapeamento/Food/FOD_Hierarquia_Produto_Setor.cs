/*
 * Maps a join row between a product hierarchy and a setor to hierarquia_produto_setor. It has its
 * own native key rather than a composite key of the two foreign keys.
 */
namespace Lansazo.Dominio.Mapeamento.Food
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Food;

    public class FOD_Hierarquia_Produto_SetorMap : ClassMap<FOD_Hierarquia_Produto_Setor>
    {
        public FOD_Hierarquia_Produto_SetorMap()
        {
            this.Table("hierarquia_produto_setor");
            this.Id(x => x.Id_Hierarquia_Produto_Setor, "id_hierarquia_produto_setor").GeneratedBy.Native();
            // Both sides are plain many-to-one references, so this mapping puts no uniqueness on a
            // hierarchy and setor pair.
            this.References(x => x.Hierarquia_Produto, "id_hierarquia_produto");
            this.References(x => x.Setor, "id_setor");
        }
    }
}
