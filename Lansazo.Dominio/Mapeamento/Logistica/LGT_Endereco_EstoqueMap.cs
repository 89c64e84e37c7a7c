/*
 * Maps stock addresses, the storage positions inside a filial's stock location, onto table
 * endereco_estoque. Codigo_Composto and the five Nivel columns describe the position. Each foreign
 * key is written through a scalar id property, and the Filial and LocalEstoque references read the
 * same columns back as objects.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Endereco_EstoqueMap : ClassMap<LGT_Endereco_Estoque>
    {
        public LGT_Endereco_EstoqueMap()
        {
            Table("endereco_estoque");

            // Native lets the database generate the id on insert, so a new address has no id until
            // it is flushed.
            Id(x => x.Id_Endereco_Estoque, "id_endereco_estoque").GeneratedBy.Native();
            Map(x => x.Id_Filial, "id_filial").Not.Nullable();
            Map(x => x.Id_Local_Estoque, "id_local_estoque").Not.Nullable();
            Map(x => x.Descricao, "descricao").Length(200);
            Map(x => x.Codigo_Composto, "codigo_composto").Length(20).Not.Nullable();
            Map(x => x.Nivel1, "nivel1").Not.Nullable();
            Map(x => x.Nivel2, "nivel2").Not.Nullable();
            Map(x => x.Nivel3, "nivel3").Not.Nullable();
            Map(x => x.Nivel4, "nivel4").Not.Nullable();
            Map(x => x.Nivel5, "nivel5").Not.Nullable();
            Map(x => x.Inativo, "inativo").Not.Nullable();

            // id_filial is already written by Id_Filial; Not.Insert and Not.Update keep NHibernate
            // from writing this column a second time, so changing Filial alone never changes the
            // stored filial.
            References(x => x.Filial, "id_filial").Not.Insert().Not.Update().Cascade.None().ReadOnly();
            // The local stock location is found by the pair (id_filial, id_local_estoque), which
            // is matched in order to the key of the referenced entity.
            References(x => x.LocalEstoque).Cascade.None().Not.Insert().Not.Update().Columns(new string[] { "id_filial", "id_local_estoque" }).ReadOnly();
        }
    }
}
