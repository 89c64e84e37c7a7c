/*
 * Maps serial numbers to table produto_numero_serie, keyed by a product variation plus the serial
 * text, with references to a stock address and to an incoming and an outgoing invoice.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Fiscal;
namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Numero_SerieMap : ClassMap<LGT_Produto_Numero_Serie>
    {
        public LGT_Produto_Numero_SerieMap()
        {
            Table("produto_numero_serie");
            // The variation key reference spans id_produto and id_variacao, the same two columns
            // that form the variation map's own composite key.
            CompositeId().KeyReference(x => x.Produto_Variacao, "id_produto", "id_variacao").KeyProperty(x => x.Numero_Serie, "numero_serie");
            Map(x => x.Inativo, "inativo");
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro");
            Map(x => x.Id_NFe, "id_nfe");
            References(x => x.Endereco_Estoque, "id_endereco_estoque");
            References(x => x.Nota_Fiscal_Entrada, "id_nota_fiscal_entrada");
            References(x => x.Nota_Fiscal_Saida, "id_nota_fiscal_saida");
        }
    }
}
