/*
 * Maps LGT_Produto_Numero_Serie to produto_numero_serie, keyed by a produto variação plus a serial
 * number. The optional links point to a stock address and to entry and exit notas fiscais.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Numero_SerieMap : ClassMap<LGT_Produto_Numero_Serie>
    {
        public LGT_Produto_Numero_SerieMap()
        {
            Table("produto_numero_serie");
            // The key spans id_produto, id_variacao and numero_serie, so a serial number may
            // repeat across variações but only once within each.
            CompositeId()
                .KeyReference(x => x.Produto_Variacao, new[] { "id_produto", "id_variacao" })
                .KeyProperty(x => x.Numero_Serie, "numero_serie");

            Map(x => x.Inativo)
                .Column("inativo");

            Map(x => x.Data_Hora_Cadastro)
                .Column("data_hora_cadastro");

            Map(x => x.Id_NFe)
                .Column("id_nfe");

            References(x => x.Endereco_Estoque)
                .Column("id_endereco_estoque");

            References(x => x.Nota_Fiscal_Entrada)
                .Column("id_nota_fiscal_entrada");

            References(x => x.Nota_Fiscal_Saida)
                .Column("id_nota_fiscal_saida");
        }
    }
}
