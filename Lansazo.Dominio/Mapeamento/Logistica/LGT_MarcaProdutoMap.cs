/*
 * Maps product brands to marca_produto, with a generated id, a required name and an own-brand
 * flag.
 */
using FluentNHibernate.Mapping;
#region Using Entidades

using Lansazo.Dominio.Entidades.Logistica;

#endregion

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Marca_ProdutoMap : ClassMap<LGT_Marca_Produto>
    {
        public LGT_Marca_ProdutoMap()
        {
            Table("marca_produto");
            Id(x => x.Id_Marca_Produto, "id_marca_produto").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Marca_Propria, "marca_propria").Not.Nullable();
            // Cod_Marca and Id_Loja_Virtual have no Not.Nullable, so a brand may be saved without
            // them.
            Map(x => x.Cod_Marca, "cod_marca");
            Map(x => x.Id_Loja_Virtual, "id_loja_virtual");
        }
    }
}
