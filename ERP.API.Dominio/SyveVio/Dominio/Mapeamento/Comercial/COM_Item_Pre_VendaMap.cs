/*
 * Fluent NHibernate mapping that binds COM_Item_Pre_Venda to the item_pre_venda table. It names
 * each column and sets the length, precision, scale and nullability that shape the generated DDL.
 * Four many-to-one references become foreign key columns, and one of them is composite.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace SyveVio.Dominio.Mapeamento.Comercial
{
    public class COM_Item_Pre_VendaMap : ClassMap<COM_Item_Pre_Venda>
    {
        public COM_Item_Pre_VendaMap()
        {
            Table("item_pre_venda");
            // Native leaves key generation to the database dialect, such as an identity column or
            // a sequence.
            Id(x => x.Id_Item_Pre_Venda, "id_item_pre_venda").GeneratedBy.Native();
            Map(x => x.Codigo_Sinonimo, "codigo_sinonimo").Length(14).Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Length(20).Not.Nullable();
            // Precision 12 with scale 3 allows nine integer digits and three decimals, for example
            // 123456789.123. The unit prices use 13,3 (ten integer digits) and the line total uses
            // 12,2.
            Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica, "sigla_unidade_logistica").Length(20).Not.Nullable();
            Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Valor_Unitario_Bruto, "valor_unitario_bruto").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Valor_Unitario_Liquido, "valor_unitario_liquido").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(12).Scale(2).Not.Nullable();
            // Mapped without Not.Nullable, so this column and id_promocao accept null.
            Map(x => x.Id_Motivo_Desconto, "id_motivo_desconto");
            Map(x => x.Numero_Serie, "numero_serie").Length(30).Not.Nullable();
            Map(x => x.Id_Promocao, "id_promocao");
            Map(x => x.Cancelado, "cancelado").Not.Nullable();
            Map(x => x.Data_Controle_Restaurante, "data_controle_restaurante").Length(50);
            // Length int.MaxValue requests the largest text type the dialect offers.
            Map(x => x.Nome_Completo_Item, "nome_completo_item").Length(int.MaxValue);
            Map(x => x.Imprimir, "imprimir");
            // Default("True") only becomes the column default in generated DDL; it does not set
            // the property on objects created in memory.
            Map(x => x.Entregue, "entregue").Not.Nullable().Default("True");
            Map(x => x.Situacao, "situacao").Not.Nullable();
            References(x => x.Pre_Venda, "id_pre_venda").Not.Nullable();
            // This composite reference identifies the target by id_produto and id_variacao
            // together, and that column order must match the key order of the referenced mapping.
            References(x => x.Produto_Variacao).Columns("id_produto", "id_variacao").Not.Nullable();
            References(x => x.Usuario_Vendedor, "id_usuario_vendedor").Not.Nullable();
            // Only the discount user is optional; the other three references are required.
            References(x => x.Usuario_Desconto, "id_usuario_desconto");
        }
    }
}
