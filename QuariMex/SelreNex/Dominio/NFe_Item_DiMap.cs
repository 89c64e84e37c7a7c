/*
 * Maps an item's import declaration and its additions to the nfe_item_di and nfe_item_di_adi
 * tables with FluentNHibernate. Each declaration row must point to its invoice item through
 * Id_NFE_Item. Each addition row must point back to its declaration through Id_NFe_Item_Di, and
 * the declaration's collection carries saves and deletes on to its additions.
 */
using FluentNHibernate.Mapping;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;

namespace SelreNex.Dominio
{
    public class NFe_Item_DiMap : ClassMap<NFe_Item_Di>
    {
        public NFe_Item_DiMap()
        {
            Table("nfe_item_di");
            Id(x => x.Id_NFe_Item_Di, "Id_NFe_Item_Di").GeneratedBy.Native();
            Map(x => x.NumeroDocImportacao, "NumeroDocImportacao").Length(255);
            Map(x => x.DataRegistroDoc, "DataRegistroDoc");
            Map(x => x.LocalDesembaraco, "LocalDesembaraco").Length(255);
            Map(x => x.UfDesembaraco, "UfDesembaraco").Length(2);
            Map(x => x.DataDesembaracoAdu, "DataDesembaracoAdu");
            // CustomType with an enum stores the enum's numeric value rather than the name that
            // the default enum mapping would write.
            Map(x => x.ViaTransporteInter, "ViaTransporteInter").CustomType<TipoViaTransporteDI>();
            // Precision 19 and scale 5 allow up to 14 integer digits and 5 decimals, for example
            // 12345.67891.
            Map(x => x.ValorAFRMM, "ValorAFRMM").Precision(19).Scale(5);
            Map(x => x.TipoIntermediacao, "TipoIntermediacao").CustomType<TipoIntermedioDI>();
            Map(x => x.CNPJAdquirente, "CNPJAdquirente").Length(14);
            Map(x => x.UfTerceiro, "UfTerceiro").Length(2);
            Map(x => x.CodigoExportador, "CodigoExportador").Length(60);
            References(x => x.NFe_Item, "Id_NFE_Item").Not.Nullable();
            // Inverse leaves the foreign key to the References in NFe_Item_Di_AdiMap, so each
            // addition needs NFe_Item_Di set before flush or the not-null column fails.
            // AllDeleteOrphan deletes an addition once it is removed from this collection. The key
            // column must match the column that References names.
            HasMany(x => x.ItensDeclaracaoImportacaoAdi).KeyColumn("Id_NFe_Item_Di").Cascade.AllDeleteOrphan().Inverse();
        }
    }

    public class NFe_Item_Di_AdiMap : ClassMap<NFe_Item_Di_Adi>
    {
        public NFe_Item_Di_AdiMap()
        {
            Table("nfe_item_di_adi");
            Id(x => x.Id_NFe_Item_Di_Adi, "Id_NFe_Item_Di_Adi").GeneratedBy.Native();
            Map(x => x.NumeroAdicao, "NumeroAdicao");
            Map(x => x.NumeroSeqAdicao, "NumeroSeqAdicao");
            Map(x => x.CodigoFabEstrangeiro, "CodigoFabEstrangeiro").Length(60);
            Map(x => x.ValorDescontoDI, "ValorDescontoDI").Precision(19).Scale(5);
            Map(x => x.NumeroDraw, "NumeroDraw");
            References(x => x.NFe_Item_Di, "Id_NFe_Item_Di").Not.Nullable();
        }
    }
}
