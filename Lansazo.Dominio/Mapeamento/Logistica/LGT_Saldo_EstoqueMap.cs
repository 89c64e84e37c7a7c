/*
 * Maps the stock balance of one product variation at one stock address to table saldo_estoque,
 * with required on-hand and reserved quantities at three decimal places.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Saldo_EstoqueMap : ClassMap<LGT_Saldo_Estoque>
    {
        public LGT_Saldo_EstoqueMap()
        {
            Table("saldo_estoque");
            CompositeId().KeyReference(x => x.Endereco_Estoque, "id_endereco_estoque").KeyReference(x => x.ProdutoVariacao, "id_produto", "id_variacao");
            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Quantidade_Reservada, "quantidade_reservada").Precision(12).Scale(3).Not.Nullable();
            // Length 32 fits the hexadecimal text form of an MD5 digest.
            Map(x => x.Hash_Md5, "hash_md5").Length(32);
            Map(x => x.Inativo, "inativo");
        }
    }
}
