/*
 * Maps LGT_Saldo_Estoque to saldo_estoque, holding one required quantity per stock address and
 * produto variação, plus a 32-character Hash_Md5 and an inativo flag.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Saldo_EstoqueMap : ClassMap<LGT_Saldo_Estoque>
    {
        public LGT_Saldo_EstoqueMap()
        {
            Table("saldo_estoque");
            // Both key parts are references, so each address and variação pair has at most one
            // row. Quantity allows 9 integer and 3 decimal digits.
            CompositeId()
                .KeyReference(x => x.Endereco_Estoque, new string[] { "id_endereco_estoque" })
                .KeyReference(x => x.ProdutoVariacao, new string[] { "id_produto", "id_variacao" });

            Map(x => x.Quantidade)
                .Column("quantidade")
                .Precision(12)
                .Scale(3)
                .Not.Nullable();

            Map(x => x.Hash_Md5)
                .Column("hash_md5")
                .Length(32);

            Map(x => x.Inativo).Column("inativo");
        }
    }
}
