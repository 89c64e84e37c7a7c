/*
 * Maps the product hierarchy onto table hierarquia_produto as a tree, where each node points to
 * its parent. Each node also carries display colours, an image, a printer location and a sector.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Sistema;
using NHibernate.Type;
using Lansazo.Dominio.Entidades.Food;
using System;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Hierarquia_ProdutoMap : ClassMap<LGT_Hierarquia_Produto>
    {
        public LGT_Hierarquia_ProdutoMap()
        {
            Table("hierarquia_produto");

            // Ids are assigned by the caller, not by the database, so the caller must keep them
            // unique.
            Id(x => x.Id_Hierarquia_Produto, "id_hierarquia_produto").GeneratedBy.Assigned();
   
            Map(x => x.Nome, "nome").Not.Nullable().Length(100);
            Map(x => x.Sequencia, "sequencia").Not.Nullable();
            // Default("True") only affects schema generation; an entity saved through NHibernate
            // writes its own Integrar value.
            Map(x => x.Integrar, "integrar").Not.Nullable().Default("True");
            Map(x => x.Cor_Padrao_Hierarquia, "cor_padrao_hierarquia").Length(150);
            Map(x => x.Cor_Padrao_Texto_Hierarquia, "cor_padrao_texto_hierarquia").Length(150);
            Map(x => x.Codigo_Importacao, "codigo_importacao").Length(200);       
            Map(x => x.Id_UmovME, "Id_UmovME").Nullable();
            // BinaryBlobType stores the image bytes as a blob column.
            Map(x => x.Imagem, "imagem").CustomType<BinaryBlobType>();
            Map(x => x.Quantidade_Partes, "quantidade_partes");
            // Precision 15 with scale 2 leaves 13 integer digits for the service fee.
            Map(x => x.Taxa_Servico, "taxa_servico").Precision(15).Scale(2);

            // This reference to the same table is nullable, so a node without a parent is a
            // top-level node.
            References(x => x.Hierarquia_Produto_Pai, "id_hierarquia_produto_pai");                       
            References(x => x.LocalImpressao, "id_impressora");
            References(x => x.Setor, "id_setor");
        }
    }
}
