/*
 * Maps the product hierarchy in hierarquia_produto: keys are assigned by code, the parent is held
 * as a plain id so the tree is walked by lookups, and each node may point to a print location and
 * a sector.
 */
namespace ERP.API.Dominio.Mapeamento.Logistica
{
    using ERP.API.Dominio.Entidades.Logistica;
    using FluentNHibernate.Mapping;
    using NHibernate.Type;
    using ERP.API.Dominio.Entidades.Comercial;
    using ERP.API.Dominio.Entidades.Sistema;

    public class LGT_Hierarquia_ProdutoMap : ClassMap<LGT_Hierarquia_Produto>
    {
        public LGT_Hierarquia_ProdutoMap()
        {
            this.Table("hierarquia_produto");
			this.Id(x => x.Id_Hierarquia_Produto, "id_hierarquia_produto").GeneratedBy.Assigned();

            this.Map(x => x.Nome, "nome").Not.Nullable().Length(40);
            // Parent stored as a raw value, not a reference, so NHibernate never loads the parent
            // node.
            this.Map(x => x.Id_Hierarquia_Produto_Pai, "id_hierarquia_produto_pai").Length(64);
            this.Map(x => x.Sequencia, "sequencia").Not.Nullable();
            // Default only affects generated schema; an insert through NHibernate still writes the
            // entity's own Integrar value.
            this.Map(x => x.Integrar, "integrar").Not.Nullable().Default("True");
            this.Map(x => x.Cor_Padrao_Hierarquia, "cor_padrao_hierarquia").Length(150);
            this.Map(x => x.Cor_Padrao_Texto_Hierarquia, "cor_padrao_texto_hierarquia").Length(150);
            this.Map(x => x.Codigo_Importacao, "codigo_importacao").Length(200);
            this.Map(x => x.Id_UmovME, "Id_UmovME").Nullable();
            // BinaryBlobType stores the image bytes as a binary large object rather than a
            // length-limited binary column.
            this.Map(x => x.Imagem, "imagem").CustomType<BinaryBlobType>();

            this.References(x => x.LocalImpressao, "id_impressora");
            this.References(x => x.Setor, "id_setor");
       }
    }
}
