/*
 * Maps product images published to virtual stores in the produto_imagem_loja_virtual table. Each
 * row requires a store and an image, and may hold the store's own code and the image's public URL.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Imagem_Loja_VirtualMap:ClassMap<LGT_Produto_Imagem_Loja_Virtual>
    {

        public LGT_Produto_Imagem_Loja_VirtualMap()
        {
            Table("produto_imagem_loja_virtual");
            Id(x => x.Id_Produto_Imagem_Loja_Virtual, "id_produto_imagem_loja_virtual").GeneratedBy.Native();
            References(x => x.Loja_Virtual , "id_loja_virtual").Not.Nullable();
            References(x => x.Produto_Imagem, "id_produto_imagem").Not.Nullable();
            // Nullable() states the default explicitly, so both of these columns accept null.
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual").Nullable();
            Map(x => x.Url_Publica, "url_publica").Nullable();
        }
    }

}
