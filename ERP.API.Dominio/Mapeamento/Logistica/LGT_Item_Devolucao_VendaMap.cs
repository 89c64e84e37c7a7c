/*
 * Tells NHibernate how rows of item_devolucao_venda map to LGT_Item_Devolucao_Venda. The
 * constructor sets the table, a database-generated key, the required columns with their sizes, and
 * two required many-to-one links.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    #region Classe: LGT_Item_Devolucao_VendaMap

    /// <summary>
    /// Classe de mapeamento do NHibernate com o FluentNhibernate para a classe <see cref="LGT_Item_Devolucao_Venda" />.
    /// </summary>
    public class LGT_Item_Devolucao_VendaMap : ClassMap<LGT_Item_Devolucao_Venda>
    {
        #region Construtores

        /// <summary>
        /// Cria uma nova instância da classe <see cref="LGT_Item_Devolucao_VendaMap" />.
        /// </summary>
        public LGT_Item_Devolucao_VendaMap() : base()
        {
            #region Tabela

            Table("item_devolucao_venda");

            #endregion Tabela

            #region Mapeamento

            // Native lets the database dialect choose its own generator, identity or sequence, so
            // the key is assigned on insert and not by the caller.
            Id(x => x.Id_Item_Devolucao_Venda, "id_item_devolucao_venda").GeneratedBy.Native();
            Map(x => x.Codigo_Sinonimo, "codigo_sinonimo").Length(50).Not.Nullable();
            // Precision 12 with scale 3 allows nine integer digits and three decimal digits, for
            // example 123456789.125. The primary quantity and the unit value use the same size.
            Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(12).Scale(3).Not.Nullable();
            // The total is declared with two decimals, one fewer than the unit value above.
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Numero_Serie, "numero_serie").Length(30).Not.Nullable();
            Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica, "sigla_unidade_logistica").Not.Nullable();

            #endregion Mapeamento

            #region Relacionamentos

            // Both links go through foreign key columns and are not nullable, so they must be set
            // before saving.
            References(x => x.Devolucao_Venda, "id_devolucao_venda").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();

            #endregion Relacionamentos
        }

        #endregion Construtores
    }

    #endregion Classe: LGT_Item_Devolucao_VendaMap
}
