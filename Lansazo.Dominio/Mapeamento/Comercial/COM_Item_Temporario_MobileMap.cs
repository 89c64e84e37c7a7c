/*
 * Maps temporary mobile items to item_temporario_mobile. The columns match the pre-sale item table
 * in names, lengths and precisions. The difference is that the pre-sale, product, variation,
 * seller and discount user are stored as bare ids. Loading a row therefore never loads those
 * entities, and the generated schema gets no foreign keys to them.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Item_Temporario_MobileMap : ClassMap<COM_Item_Temporario_Mobile>
    {
        public COM_Item_Temporario_MobileMap()
        {
            Table("item_temporario_mobile");
            Id(x => x.Id_Item_Temporario_Mobile).Column("id_item_temporario_mobile").GeneratedBy.Native();
            // These are plain integer columns rather than References, so callers must look up
            // related rows themselves, and this mapping adds no referential check.
            Map(x => x.Id_Pre_Venda).Column("id_pre_venda").Not.Nullable();
            Map(x => x.Id_Produto).Column("id_produto").Not.Nullable();
            Map(x => x.Id_Variacao).Column("id_variacao").Not.Nullable();
            Map(x => x.Codigo_Sinonimo).Column("codigo_sinonimo").Length(50).Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Secundaria).Column("sigla_unidade_logistica_secundaria").Length(20).Not.Nullable();
            Map(x => x.Quantidade_Secundaria).Column("quantidade_secundaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica).Column("sigla_unidade_logistica").Length(20).Not.Nullable();
            Map(x => x.Quantidade_Primaria).Column("quantidade_primaria").Precision(12).Scale(3).Not.Nullable();
            // Unit values keep three decimals and the line total keeps two, as in the pre-sale
            // item.
            Map(x => x.Valor_Unitario_Bruto).Column("valor_unitario_bruto").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Valor_Unitario_Liquido).Column("valor_unitario_liquido").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Valor_Total_Liquido).Column("valor_total_liquido").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Id_Usuario_Vendedor).Column("id_usuario_vendedor").Not.Nullable();
            Map(x => x.Id_Motivo_Desconto).Column("id_motivo_desconto");
            Map(x => x.Id_Usuario_Desconto).Column("id_usuario_desconto");
            Map(x => x.Numero_Serie).Column("numero_serie").Length(30).Not.Nullable();
            Map(x => x.Id_Promocao).Column("id_promocao");
            Map(x => x.Cancelado).Column("cancelado").Not.Nullable();
            Map(x => x.Data_Controle_Restaurante).Column("data_controle_restaurante").Length(50);
            // Length int.MaxValue makes the generated column an unbounded text type.
            Map(x => x.Nome_Completo_Item).Length(int.MaxValue).Column("nome_completo_item");
            Map(x => x.Imprimir).Column("imprimir");
        }
    }
}
