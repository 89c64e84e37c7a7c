/*
 * Maps export details of an edited note item: drawback number, export registration, received NF-e
 * key and exported quantity, with a native identity key and a required link to the item.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;
    
    using Lansazo.Dominio.Entidades.Fiscal;
    
    public class FIS_Item_Nota_Fiscal_Edicao_ExportacaoMap : ClassMap<FIS_Item_Nota_Fiscal_Edicao_Exportacao>
    {
        public FIS_Item_Nota_Fiscal_Edicao_ExportacaoMap()
        {
            Table("item_nota_fiscal_edicao_exportacao");
            Id(x => x.Id_Item_Nota_Fiscal_Edicao_Exportacao, "id_item_nota_fiscal_edicao_exportacao").GeneratedBy.Native();

            // The item has a composite key, so the reference uses two columns, and their order
            // must match the order of the item's key mapping.
            References(x => x.Item_Nota_Fiscal_Edicao).Columns(new[] { "chave_nota_fiscal", "sequencia_item_nota_fiscal" }).Not.Nullable();

            Map(x => x.Numero_Drawback, "numero_drawback").Length(20);
            Map(x => x.Numero_Registro_Exportacao, "numero_registro_exportacao").Length(12);
            // 44 characters is the length of an NF-e access key.
            Map(x => x.Chave_Nfe_Recebida, "chave_nfe_recebida").Length(44);
            Map(x => x.Quantidade_Exportado, "quantidade_exportado").Precision(15).Scale(4);
        }
    }
}
