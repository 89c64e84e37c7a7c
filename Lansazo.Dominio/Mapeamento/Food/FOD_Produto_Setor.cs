/*
 * Maps a join row linking a product to a setor in produto_setor, with its own native-generated
 * key.
 */
namespace Lansazo.Dominio.Mapeamento.Food
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Food;

    public class FOD_Produto_SetorMap : ClassMap<FOD_Produto_Setor>
    {
        public FOD_Produto_SetorMap()
        {
            this.Table("produto_setor");
            this.Id(x => x.Id_Produto_Setor, "id_produto_setor").GeneratedBy.Native();
            // No uniqueness is declared, so one product may be linked to several setores.
            this.References(x => x.Produto, "id_produto");
            this.References(x => x.Setor, "id_setor");
        }
    }
}
