/*
 * Maps the modelo_formulario_agrupamento table to its entity, whose position, occurrence count and
 * block layout columns are all required.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Modelo_Formulario_AgrupamentoMap : ClassMap<GER_Modelo_Formulario_Agrupamento>
    {
        public GER_Modelo_Formulario_AgrupamentoMap()
        {
            Table("modelo_formulario_agrupamento");
            // The key combines the parent form model with id_agrupamento, so the same agrupamento
            // id can repeat across models but not within one model; NHibernate needs the entity to
            // override Equals and GetHashCode for such keys.
            CompositeId()
                .KeyReference(x => x.Modelo_Formulario, "id_modelo_formulario")
                .KeyProperty(x => x.Id_Agrupamento, "id_agrupamento");
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Linha, "linha").Not.Nullable();
            Map(x => x.Coluna, "coluna").Not.Nullable();
            Map(x => x.Ocorrencias, "ocorrencias").Not.Nullable();
            Map(x => x.Controlador_Paginas, "controlador_paginas").Not.Nullable();
            Map(x => x.Numero_Blocos, "numero_blocos").Not.Nullable();
            Map(x => x.Distancia_Blocos, "distancia_blocos").Not.Nullable();
        }
    }
}
