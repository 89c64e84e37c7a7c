/*
 * Maps the item_modelo_formulario table to its entity. Every column is declared not nullable,
 * including the row and column position, alignment, size and print settings.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Item_Modelo_FormularioMap : ClassMap<GER_Item_Modelo_Formulario>
    {
        public GER_Item_Modelo_FormularioMap()
        {
            Table("item_modelo_formulario");
            Id(x => x.Id_Item_Modelo_Formulario, "id_item_modelo_formulario").GeneratedBy.Native();
            Map(x => x.Linha, "linha").Not.Nullable();
            Map(x => x.Coluna, "coluna").Not.Nullable();
            Map(x => x.Alinhamento, "alinhamento").Not.Nullable();
            Map(x => x.Tamanho, "tamanho").Not.Nullable();
            Map(x => x.Id_Campo_Formulario, "id_campo_formulario").Not.Nullable();
            Map(x => x.Tipo_Impressao, "tipo_impressao").Not.Nullable();
            // Because literal is not nullable, an item without text must store an empty string
            // instead of null, within 256 characters.
            Map(x => x.Literal, "literal").Length(256).Not.Nullable();
            Map(x => x.Tipo_Tratamento_Tamanho, "tipo_tratamento_tamanho").Not.Nullable();
            References(x => x.Modelo_Formulario, "id_modelo_formulario").Not.Nullable();
        }
    }
}
