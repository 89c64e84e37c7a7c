/*
 * Maps each item line of a point-of-sale operation onto dravator_item_operacao_pdv with
 * FluentNHibernate, and this constructor runs when the mappings are configured. A row stores
 * product and original product identity, quantities in two units, gross, net and taxable values,
 * discount and surcharge amounts, fiscal printer data and a hash, and links to its operation
 * through id_operacao. Columns declared without Not.Nullable accept NULL; these include the
 * vendor, discount user, pre-sale and promotion ids and the trailing value columns.
 */
#region

using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

#endregion

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Item_Operacao_PdvMap : ClassMap<PDV_Dravator_Item_Operacao_Pdv>
    {
        public PDV_Dravator_Item_Operacao_PdvMap() 
        {
            Table("dravator_item_operacao_pdv");
            Id(x => x.Id_Item_Operacao_Pdv, "id_item_operacao_pdv").GeneratedBy.Native();
            // id_operacao is mapped twice: NHibernate writes the column through this scalar
            // property, and the reference below only reads the same column.
            Map(x => x.Id_Operacao, "id_operacao").Not.Nullable();
            // ReadOnly keeps the association out of inserts and updates, which avoids NHibernate's
            // repeated-column error for id_operacao; to move an item to another operation, set
            // Id_Operacao rather than this reference.
            References(x => x.DravaTorOpracaoPdv, "id_operacao").ReadOnly();
            Map(x => x.Id_Produto, "id_produto").Not.Nullable();
            Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();
            Map(x => x.Codigo_Barras, "codigo_barras").Length(50).Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Icms, "id_situacao_tributaria_icms").Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Length(20).Not.Nullable();
            Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Primaria, "sigla_unidade_logistica_primaria").Length(20).Not.Nullable();
            Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(3).Not.Nullable();
            // Unit values use 17,6, which allows up to eleven integer digits and six decimals,
            // while totals use 15,2, so unit prices keep fractions that the totals round away.
            Map(x => x.Valor_Unitario_Bruto, "valor_unitario_bruto").Precision(17).Scale(6).Not.Nullable();
            Map(x => x.Valor_Unitario_Liquido, "valor_unitario_liquido").Precision(17).Scale(6).Not.Nullable();
            Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(15).Scale(2).Not.Nullable();
            Map(x => x.Id_Usuario_Vendedor, "id_usuario_vendedor");
            Map(x => x.Cancelado, "cancelado").Not.Nullable();
            Map(x => x.String_Ecf, "string_ecf").Length(128).Not.Nullable();
            Map(x => x.Valor_Desconto, "valor_desconto").Precision(15).Scale(2).Not.Nullable();
            Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(15).Scale(2).Not.Nullable();
            Map(x => x.Id_Usuario_Desconto, "id_usuario_desconto");
            Map(x => x.Id_Motivo_Desconto, "id_motivo_desconto");
            Map(x => x.Aliquota_Icms, "aliquota_icms").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Preco_Custo, "preco_custo").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Id_Produto_Original, "id_produto_original").Not.Nullable();
            Map(x => x.Id_Variacao_Original, "id_variacao_original").Not.Nullable();
            Map(x => x.Item, "item").Not.Nullable();
            Map(x => x.Valor_Ajuste, "valor_ajuste").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Codigo_Totalizador_Imposto_Ecf, "codigo_totalizador_imposto_ecf").Length(7).Not.Nullable();
            Map(x => x.Id_Item_Pre_Venda, "id_item_pre_venda");
            Map(x => x.Numero_Dav, "numero_dav");
            // The 32-character length fits an MD5 digest written as hexadecimal.
            Map(x => x.Hash_Md5, "hash_md5").Length(32).Not.Nullable();
            Map(x => x.Numero_Serie, "numero_serie").Length(30).Not.Nullable();
            Map(x => x.Id_Promocao, "id_promocao");
            Map(x => x.Msg_Erro, "msg_erro").Length(500);
            Map(x => x.Observacao, "observacao").Length(500);

            // The gross total and the two taxable value columns that follow have no Not.Nullable,
            // so rows may leave them NULL.
            Map(x => x.Valor_Total_Bruto, "valor_total_bruto").Precision(15).Scale(2);
            Map(x => x.Valor_Unitario_Tributavel, "valor_unitario_tributavel").Precision(17).Scale(6);
            Map(x => x.Valor_Total_Tributavel, "valor_total_tributavel").Precision(15).Scale(2);

            // A scale of 7,4 holds a percentage up to 999.9999, and the discount percentage two
            // lines below uses 11,6, which allows five integer digits and six decimals.
            Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(7).Scale(4);
            Map(x => x.Valor_Desconto_Scanntech, "valor_desconto_scanntech").Precision(12).Scale(2);
            Map(x => x.Percentual_Desconto_Scanntech, "percentual_desconto_scanntech").Precision(11).Scale(6);
        }
    }
}
