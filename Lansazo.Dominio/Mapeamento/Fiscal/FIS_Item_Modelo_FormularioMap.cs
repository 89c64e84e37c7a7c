/*
 * Maps item_model_formulario rows to FIS_Item_Modelo_Formulario. The layout columns for one form
 * item are all required, and the item also references its field, its model and its model grouping.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Classes.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Item_Modelo_FormularioMap
          : ClassMap<FIS_Item_Modelo_Formulario>
    {
        public FIS_Item_Modelo_FormularioMap()
        {
            Table("item_modelo_formulario");
            Id(x => x.Id_Item_Modelo_Formulario, "id_item_modelo_formulario").GeneratedBy.Native();
            Map(x => x.Linha, "linha").Not.Nullable();
            Map(x => x.Coluna, "coluna").Not.Nullable();
            Map(x => x.Alinhamento, "alinhamento").Not.Nullable();
            Map(x => x.Tamanho, "tamanho").Not.Nullable();
            Map(x => x.Tipo_Impressao, "tipo_impressao").Not.Nullable();
            Map(x => x.Literal, "literal").Length(256).Not.Nullable();
            Map(x => x.Tipo_Tratamento_Tamanho, "tipo_tratamento_tamanho").Not.Nullable();
            References(x => x.CampoFormulario, "id_campo_formulario").Not.Nullable();
            // This reference reuses id_modelo_formulario, which the composite
            // ModeloFormularioAgrupamento key below also writes. Not.Insert and Not.Update leave
            // the grouping as the only writer, because NHibernate rejects a column that is mapped
            // as writable twice.
            References(x => x.ModeloFormulario, "id_modelo_formulario").Not.Nullable().Not.Insert().Not.Update();
            References(x => x.ModeloFormularioAgrupamento).Columns("id_modelo_formulario", "id_agrupamento").Not.Nullable();
        }
    }
}
