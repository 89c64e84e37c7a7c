/*
 * Maps product families to familia_produto, with a native-generated key and a description whose
 * length is left at the mapping default.
 */
namespace Lansazo.Dominio.Mapeamento.Food
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Food;

    public class FOD_Familia_ProdutoMap : ClassMap<FOD_Familia_Produto>
    {
        public FOD_Familia_ProdutoMap()
        {
            this.Table("familia_produto");
            this.Id(x => x.Id_Familia_Produto, "id_familia_produto").GeneratedBy.Native();
            this.Map(x => x.Descricao, "descricao");
        }
    }
}
