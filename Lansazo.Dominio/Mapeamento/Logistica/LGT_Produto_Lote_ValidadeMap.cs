/*
 * Maps a product batch and expiry record to table produto_lote_validade. It holds the lot number,
 * entry, expiry and manufacturing dates, quantity and aggregation code, and optional references to
 * product, branch and entry invoice. None of the columns is marked required.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Lote_ValidadeMap : FluentNHibernate.Mapping.ClassMap<LGT_Produto_Lote_Validade>
    {
        public LGT_Produto_Lote_ValidadeMap()
        {
            Table("produto_lote_validade");
            Id(x => x.Id_Produto_Lote_Validade, "id_produto_lote_validade").GeneratedBy.Native();

            // Id_Nfe is a bare id column, distinct from the Nota_Fiscal_Entrada reference, so it
            // is not resolved to an entity.
            Map(x => x.Id_Nfe, "id_nfe");
            Map(x => x.Numero_Lote, "numero_lote").Length(100);
            Map(x => x.Data_Entrada, "data_entrada");
            Map(x => x.Data_Validade, "data_validade");
            Map(x => x.Data_Fabricacao, "data_fabricacao");
            // Precision 15 and scale 4 allow values up to 99999999999.9999, a finer scale than the
            // 3 used for kit quantities.
            Map(x => x.Quantidade, "quantidade").Precision(15).Scale(4);
            Map(x => x.Codigo_Agregacao, "codigo_agregacao").Length(30);

            References(x => x.Produto, "id_produto");
            References(x => x.Filial, "id_filial");
            References(x => x.Nota_Fiscal_Entrada, "id_nota_fiscal_entrada");
        }
    }
}
