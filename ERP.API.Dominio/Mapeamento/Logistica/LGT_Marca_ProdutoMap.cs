using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Classe de mapeamento do <see cref="LGT_Marca_Produto" /> com o NHibernate atraves do FluentNhibernate.
    /// </summary>
    public class LGT_Marca_ProdutoMap : ClassMap<LGT_Marca_Produto>
    {
        #region Construtores

        /// <summary>
        /// Inicializa uma nova instancia da classe <see cref="LGT_Marca_ProdutoMap" />
        /// </summary>
        public LGT_Marca_ProdutoMap()
        {
            #region Tabela

            Table("marca_produto");

            #endregion Tabela

            #region Mapeamento
            // The key is generated by the database on insert.
            Id(x => x.Id_Marca_Produto, "id_marca_produto").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Marca_Propria, "marca_propria").Not.Nullable();
            // Both the code and the virtual store id are optional columns and may be null.
            Map(x => x.Cod_Marca, "cod_marca");
            Map(x => x.Id_Loja_Virtual, "id_loja_virtual");
            #endregion Mapeamento
        }
        #endregion Construtores
    }
}
