/*
 * Maps the product fiscal classification entity to the table classificacao_fiscal_produto through
 * FluentNHibernate. Each row carries integration flags, a status, dates, a return reason and an
 * external code. It links by foreign key to a product, a branch, an NCM row and a fiscal rule. The
 * key id_item_regra is generated by the database's native strategy.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Fiscal;

    public class FIS_Classificacao_Fiscal_ProdutoMap : ClassMap<FIS_Classificacao_Fiscal_Produto>
    {
        public FIS_Classificacao_Fiscal_ProdutoMap()
        {
            this.Table("classificacao_fiscal_produto");
            this.Id(x => x.Id_Item_Regra, "id_item_regra").GeneratedBy.Native();
            this.Map(x => x.Data_Inclusao, "data_inclusao");
            this.Map(x => x.Integra_Sac_Fiscal, "sac_fiscal");
            this.Map(x => x.Integra_Imendes, "imendes");
            this.Map(x => x.Situacao, "situacao_integracao");
            this.Map(x => x.Data_Atualizacao, "data_atualizacao");
            this.Map(x => x.Motivo_Devolucao, "motivo_devolucao");
            this.Map(x => x.Id_Devolvido, "id_devolvido");
            this.Map(x => x.Codigo_Imendes, "codigo_imendes");
            this.References(x => x.Produto, "id_produto");
            this.References(x => x.Filial, "id_filial");
            this.References(x => x.Ncm, "id_ncm");
            // This reference is what writes id_regra_fiscal, because the rule map's Produtos_Regra
            // collection is inverse on that same column.
            this.References(x => x.Regra_Fiscal, "id_regra_fiscal");
        }
    }
}
