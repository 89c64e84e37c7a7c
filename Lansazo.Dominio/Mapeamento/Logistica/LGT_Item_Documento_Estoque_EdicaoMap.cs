/*
 * Maps the lines of an edited stock document onto table item_documento_estoque_edicao. A line is
 * identified by the edit key and its sequence number. It holds the same product, quantity and
 * value data as a stock document line, but stores every link as a plain id.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;


namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Item_Documento_Estoque_EdicaoMap : ClassMap<LGT_Item_Documento_Estoque_Edicao>
    {
        public LGT_Item_Documento_Estoque_EdicaoMap()
        {
            Table("item_documento_estoque_edicao");

            // chave_documento_estoque has the same name as the key of documento_estoque_edicao and
            // pairs each line with an edit header by value. No reference is mapped, so loading a
            // line does not load its header.
            CompositeId().
                KeyProperty(x => x.Chave_Documento_Estoque, "chave_documento_estoque").
                KeyProperty(x => x.Sequencia_Item, "sequencia_item");

           
            Map(x => x.Id_Produto, "id_produto").Not.Nullable();
            Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();
            Map(x => x.Codigo_Sinonimo, "codigo_sinonimo").Not.Nullable().Length(50);
            Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Length(20).Not.Nullable();
            Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(3).Not.Nullable();
            // The primary unit column is named sigla_unidade_logistica_primaria here, not
            // sigla_unidade_logistica as in item_documento_estoque.
            Map(x => x.Sigla_Unidade_Logistica_Primaria, "sigla_unidade_logistica_primaria").Length(20).Not.Nullable();
            Map(x => x.Id_Endereco_Estoque, "id_endereco_estoque");
            // The destination address matches the destination location on the edit header; both
            // address columns may be null.
            Map(x => x.Id_Endereco_Estoque_Destino, "id_endereco_estoque_destino");
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(13).Scale(3).Not.Nullable();
            // The total keeps three decimals here, while item_documento_estoque keeps two, so a
            // total such as 3.705 fits only in this table.
            Map(x => x.Valor_Total, "valor_total").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Numero_Serie, "numero_serie").Not.Nullable().Length(30);
            Map(x => x.Numero_Lote_Validade, "numero_lote_validade").Length(100);
                        
        }


    }
}
