/*
 * Maps LGT_Produto_Lote_Validade to produto_lote_validade under a generated id. Each row records a
 * lot number, its entry, expiry and manufacture dates and a quantity for a Produto and a Filial.
 * No column here is marked required. The Nota_Fiscal_Entrada reference and the plain Id_Nfe value
 * are mapped to separate columns, so they are stored independently.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Lote_ValidadeMap : ClassMap<LGT_Produto_Lote_Validade>
    {
        public LGT_Produto_Lote_ValidadeMap()
        {
            Table("produto_lote_validade");

            Id(x => x.Id_Produto_Lote_Validade)
                .Column("id_produto_lote_validade")
                .GeneratedBy.Native();

            Map(x => x.Id_Nfe)
                .Column("id_nfe");

            Map(x => x.Numero_Lote)
                .Column("numero_lote")
                .Length(100);

            Map(x => x.Data_Entrada)
                .Column("data_entrada");

            Map(x => x.Data_Validade)
                .Column("data_validade");

            Map(x => x.Data_Fabricacao)
                .Column("data_fabricacao");

            // Precision 15 with scale 4 leaves 11 integer digits, so the largest value is
            // 99999999999.9999.
            Map(x => x.Quantidade)
                .Column("quantidade")
                .Precision(15)
                .Scale(4);

            Map(x => x.Codigo_Agregacao)
                .Column("codigo_agregacao")
                .Length(30);

            References(x => x.Produto)
                .Column("id_produto");

            References(x => x.Filial)
                .Column("id_filial");

            References(x => x.Nota_Fiscal_Entrada)
                .Column("id_nota_fiscal_entrada");


        }


    }
}
