/*
 * Maps production order items onto ordem_producao_item. Each item holds a sequence, a status,
 * quantities with three decimals, a free-text note and unit abbreviations. It also references the
 * order, the product variation and a stock location.
 */
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Producao;
using System;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Producao
{
    public class PRO_Ordem_Producao_ItemMap : ClassMap<PRO_Ordem_Producao_Item>
    {

        public PRO_Ordem_Producao_ItemMap()
        {
            Table("ordem_producao_item");

            Id(x => x.Id_Ordem_Producao_Item, "id_ordem_producao_item").GeneratedBy.Native();

            Map(x => x.Sequencia_Item, "sequencia_item");
            Map(x => x.Situacao, "situacao");
            // Precision 12 with scale 3 allows nine integer digits and three decimals, for example
            // 999999999.999, and the same sizing applies to all four quantities.
            Map(x => x.Quantidade_Original, "quantidade_original").Precision(12).Scale(3);
            Map(x => x.Quantidade_Comercial, "quantidade_comercial").Precision(12).Scale(3);
            Map(x => x.Quantidade_Perdida, "quantidade_perdida").Precision(12).Scale(3);
            Map(x => x.Quantidade_Final, "quantidade_final").Precision(12).Scale(3);
            // Length Int32.MaxValue makes the dialect choose its largest text column type for the
            // note.
            Map(x => x.Observacao, "observacao").Length(Int32.MaxValue);
            Map(x => x.Sigla_Unidade_Logistica_Tributavel, "sigla_unidade_logistica_tributavel");
            Map(x => x.Sigla_Unidade_Logistica_Comercial, "sigla_unidade_logistica_comercial");

            References(x => x.Ordem_Producao, "id_ordem_producao");

            // Produto_Variacao is referenced through two foreign-key columns, which must be listed
            // in the same order as the referenced entity's composite key.
            References(x => x.Produto_Variacao).Columns("id_produto", "id_variacao").Not.Nullable();
            References(x => x.Endereco_Estoque, "id_endereco_estoque");
        }
    }
}
