/*
 * Maps product images onto produto_imagem, where each row can hold a description, a file path, a
 * main-image flag, the image bytes and an import code. The id is database-generated.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
using NHibernate.Type;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_ImagemMap : ClassMap<LGT_Produto_Imagem>
    {
        public LGT_Produto_ImagemMap()
        {
            Table("produto_imagem");

            Id(x => x.Id_Produto_Imagem).Column("id_produto_imagem").GeneratedBy.Native();
            References(x => x.Produto).Column("id_produto");
            Map(x => x.Descricao).Column("descricao").Length(300);
            Map(x => x.Caminho_Imagem).Column("caminho_imagem").Length(300);
            Map(x => x.Imagem_Principal).Column("imagem_principal");
            // BinaryBlobType maps the bytes to a binary large-object column, and since the
            // property is not lazy, loading an image row loads its bytes too.
            Map(x => x.Imagem_Produto).Column("imagem_produto").CustomType<BinaryBlobType>();
            Map(x => x.Codigo_Importacao).Column("codigo_importacao").Length(200);
        }
    }
}
