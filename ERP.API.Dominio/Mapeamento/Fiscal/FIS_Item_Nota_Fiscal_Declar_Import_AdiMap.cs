/*
 * Maps FIS_Item_Nota_Fiscal_Declar_Import_Adi to table item_nota_fiscal_declar_import_adi for
 * NHibernate; each call in the constructor binds one property to one column, and the database
 * generates the key.
 */
using System;
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Fiscal;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Item_Nota_Fiscal_Declar_Import_AdiMap : ClassMap<FIS_Item_Nota_Fiscal_Declar_Import_Adi>
    {
        public FIS_Item_Nota_Fiscal_Declar_Import_AdiMap()
        {
            Table("item_nota_fiscal_declar_import_adi");

            Id(x => x.Id_Item_Nota_Fiscal_Declar_Import_Adi, "id_item_nota_fiscal_declar_import_adi").GeneratedBy.Native();
            // Many-to-one link to the parent record; Not.Nullable makes that parent required when
            // saving.
            References(x => x.Item_Nota_Fiscal_Declar_Import).Column("id_item_nota_fiscal_declar_import").Not.Nullable();
            Map(x => x.Numero_Adicao).Column("numero_adicao");
            Map(x => x.Numero_Seq_Adicao).Column("numero_seq_adicao");
            Map(x => x.Codigo_Fab_Estrangeiro).Column("codigo_fab_estrangeiro");
            Map(x => x.Valor_Desconto_Di).Column("valor_desconto_di");
            Map(x => x.Numero_Draw).Column("numero_draw");

        }
    }
}
