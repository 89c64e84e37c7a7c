/*
 * Maps the link between a product and its tax group and tax rule, stored in imendes_produto_grupo
 * with a native identity key.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;
    
    using Lansazo.Dominio.Entidades.Fiscal;
    using Lansazo.Dominio.Entidades.Logistica;
    
    public class FIS_Imendes_Produto_GrupoMap : ClassMap<FIS_Imendes_Produto_Grupo>
    {
        public FIS_Imendes_Produto_GrupoMap()
        {
            Table("imendes_produto_grupo");
            Id(x => x.Id_Produto_Grupo, "id_produto_grupo").GeneratedBy.Native();
            // Length 14 fits the longest GTIN form, and shorter EAN-8 or EAN-13 codes also fit.
            Map(x => x.Prod_Ean, "prod_ean").Length(14);

            References(x => x.Produto, "id_produto");
            References(x => x.Grupo, "id_grupo_fiscal");
            References(x => x.Regra, "id_regra_fiscal");
        }
    }
}
