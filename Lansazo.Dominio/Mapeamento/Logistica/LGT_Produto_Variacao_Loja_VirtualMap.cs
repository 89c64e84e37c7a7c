/*
 * Maps a product variation's listing in a virtual store to table produto_variacao_loja_virtual,
 * with required store, variation and store code, plus an optional status and partner id.
 */
using System;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Variacao_Loja_VirtualMap : FluentNHibernate.Mapping.ClassMap<LGT_Produto_Variacao_Loja_Virtual>
    {
        public LGT_Produto_Variacao_Loja_VirtualMap()
        {
            Table("produto_variacao_loja_virtual");
            Id(x => x.Id_Produto_Variacao_Loja_Virtual, "id_produto_variacao_loja_virtual").GeneratedBy.Native();

            References(x => x.Loja_Virtual, "id_loja_virtual").Not.Nullable();
            // The variation reference spans two columns, product and variation, and both must be
            // set.
            References(x => x.Produto_Variacao)
                .Columns("id_produto", "id_variacao")
                .Not.Nullable();

            Map(x => x.Situacao_Loja_Virtual, "situacao_loja_virtual");
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual").Not.Nullable();
            Map(x => x.Partner_Id, "partner_id");
        }
    }
}
