/*
 * Maps item_nota_fiscal_edicao_declar_import to FIS_Item_Nota_Fiscal_Edicao_Declar_Import. It has
 * the same columns as the item import-declaration map, but it is tied to an edicao invoice item
 * and declares no collection of additions.
 */
using FluentNHibernate.Mapping;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;
using System;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Item_Nota_Fiscal_Edicao_Declar_ImportMap
          : ClassMap<FIS_Item_Nota_Fiscal_Edicao_Declar_Import>
    {
        public FIS_Item_Nota_Fiscal_Edicao_Declar_ImportMap()
        {
            Table("item_nota_fiscal_edicao_declar_import");
            Id(x => x.Id_Item_Nota_Fiscal_Edicao_Declar_Import, "id_item_nota_fiscal_edicao_declar_import").GeneratedBy.Native();
            // The two columns are matched, in order, to the composite id of the referenced item,
            // here with chave_nota_fiscal in place of id_nota_fiscal.
            References(x => x.Item_Nota_Fiscal_Edicao).Columns("chave_nota_fiscal", "sequencia_item_nota_fiscal").Not.Nullable();
            Map(x => x.Numero_Doc_Importacao, "numero_doc_importacao").Length(50);
            Map(x => x.Data_Registro_Doc, "data_registro_doc");
            Map(x => x.Local_Desembaraco, "local_desembaraco");
            Map(x => x.Uf_Desembaraco, "uf_desembaraco");
            Map(x => x.Data_Desembaraco_Adu, "data_desembaraco_adu");
            // Both enum-typed columns go through custom types and accept NULL.
            Map(x => x.Via_Transporte_Inter, "via_transporte_inter").CustomType<TipoViaTransporteDI>().Nullable();
            Map(x => x.Valor_Afrmm, "valor_afrmm");
            Map(x => x.Tipo_Intermediario, "tipo_intermediario").CustomType<TipoIntermedioDI>().Nullable();
            Map(x => x.Cnpj_Adquirente, "cnpj_adquirente");
            Map(x => x.Uf_Terceiro, "uf_terceiro");
            Map(x => x.Codigo_Exportador, "codigo_exportador");
        }
    }
}
