using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    #region Classe: LGT_Item_Tabela_VariacaoMap

    /// <summary>
    /// Classe de mapeamento do <see cref="LGT_Item_Tabela_Variacao" /> com o NHibernate atraves do FluentNhibernate.
    /// </summary>
    public class LGT_Item_Tabela_VariacaoMap : ClassMap<LGT_Item_Tabela_Variacao>
    {
        #region Construtores

        /// <summary>
        /// Inicializa uma nova instancia da classe <see cref="LGT_Item_Tabela_VariacaoMap" />
        /// </summary>
        public LGT_Item_Tabela_VariacaoMap()
        {
            #region Tabela

            Table("item_tabela_variacao");

            #endregion Tabela

            #region Mapeamento

            // The key is generated by the database on insert.
            Id(x => x.Id_Item_Tabela_Variacao, "id_item_tabela_variacao").GeneratedBy.Native();
            // Without Not.Nullable, an item may exist with no table and a null id_tabela_variacao.
            References(x => x.Tabela_variacao, "id_tabela_variacao");
            // The name is required and holds up to 40 characters.
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();

            #endregion Mapeamento
        }
        #endregion Construtores
    }
    #endregion Classe: LGT_Item_Tabela_VariacaoMap
}
