/*
 * Maps the link table documento_estoque_nota_fiscal; the stock document and invoice references
 * together form the whole identity, so the entity needs Equals and GetHashCode over both parts.
 */
namespace ERP.API.Dominio.Mapeamento.Logistica
{
    using ERP.API.Dominio.Entidades.Logistica;

    using FluentNHibernate.Mapping;

    public class LGT_Documento_Estoque_Nota_FiscalMap : ClassMap<LGT_Documento_Estoque_Nota_Fiscal>
    {
        public LGT_Documento_Estoque_Nota_FiscalMap()
        {
            this.Table("documento_estoque_nota_fiscal");

            this.CompositeId()
                .KeyReference(x => x.Documento_Estoque, "id_documento_estoque")
                .KeyReference(x => x.Nota_Fiscal, "id_nota_fiscal");
        }
    }
}
