/*
 * Maps commission rows for products sold on a comanda to the lote_comissao_produto_comanda table.
 * Each row is identified by its lot, comanda product and entity together rather than by a
 * generated id. It stores the commission percentages and gross amounts as required decimal
 * columns.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Lote_Comissao_Produto_ComandaMap : ClassMap<COM_Lote_Comissao_Produto_Comanda>
    {
        public COM_Lote_Comissao_Produto_ComandaMap()
        {
            Table("lote_comissao_produto_comanda");

            // The key holds three foreign key columns, so the same lot, product and entity can
            // appear only once. NHibernate expects entities with composite keys to override Equals
            // and GetHashCode.
            CompositeId()
                .KeyReference(x => x.Lote_Comissao, "id_lote_comissao")
                .KeyReference(x => x.Comanda_Produto, "id_comanda_produto")
                .KeyReference(x => x.Entidade, "id_entidade");

            // Precision 5 with scale 2 holds values up to 999.99; for example, 12.5 is stored as
            // 12.50.
            Map(x => x.Percentual, "percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Valor_Bruto_Comissao, "valor_bruto_comissao").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Bruto_Comissao_Finalizadores, "valor_bruto_comissao_finalizadores").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Percentual_Finalizadores, "percentual_finalizadores").Precision(5).Scale(2).Not.Nullable();
        }
    }
}
