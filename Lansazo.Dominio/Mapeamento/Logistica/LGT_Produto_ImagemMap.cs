/*
 * Maps product images to table produto_imagem, keeping both a path of up to 300 characters and the
 * image content itself, with a many-to-one reference to the product.
 */
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
using NHibernate.Type;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_ImagemMap : ClassMap<LGT_Produto_Imagem>
    {
        public LGT_Produto_ImagemMap()
        {
            Table("produto_imagem");
            Id(x => x.Id_Produto_Imagem, "id_produto_imagem").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(300);
            Map(x => x.Caminho_Imagem, "caminho_imagem").Length(300);
            Map(x => x.Imagem_Principal, "imagem_principal");
            // BinaryBlobType makes NHibernate read and write this property as a binary large
            // object column.
            Map(x => x.Imagem_Produto, "imagem_produto").CustomType<BinaryBlobType>();
            Map(x => x.Codigo_Importacao, "codigo_importacao").Length(200);
            Map(x => x.Id_Variacao, "id_variacao");
            References(x => x.Produto, "id_produto");
        }
    }
}
