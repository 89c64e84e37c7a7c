/*
 * Maps product classification rows in table classificacao_produto with FluentNHibernate, using a
 * database-native key, a required description of up to 255 characters and a nullable inactive
 * flag.
 */
namespace ERP.API.Dominio.Mapeamento.Logistica
{
    using ERP.API.Dominio.Entidades.Logistica;
    using FluentNHibernate.Mapping;

    public class LGT_Classificacao_ProdutoMap : ClassMap<LGT_Classificacao_Produto>
    {
        public LGT_Classificacao_ProdutoMap()
        {
            this.Table("classificacao_produto");
			this.Id(x => x.Id_Classificacao, "id_classificacao").GeneratedBy.Native();

			this.Map(x => x.Descricao, "descricao").Not.Nullable().Length(255);
			this.Map(x => x.Inativo, "inativo");
        }
    }
}
