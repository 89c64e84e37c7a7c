/*
 * Maps COM_Representante to table representante, with a database-generated id and columns for
 * address, phones, e-mail and notes, most of them declared not-null.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_RepresentanteMap : ClassMap<COM_Representante>
    {
        public COM_RepresentanteMap()
        {
            Table("representante");
            // GeneratedBy.Native lets NHibernate use the database's own identity or sequence
            // strategy, so the id is assigned on insert.
            Id(x => x.Id_Representante, "id_representante").GeneratedBy.Native();

            Map(x => x.Nome, "nome").Length(80).Not.Nullable();
            Map(x => x.Logradouro, "logradouro").Length(80).Not.Nullable();
            Map(x => x.Endereco_Numero, "endereco_numero").Length(7).Not.Nullable();
            Map(x => x.Bairro, "bairro").Length(80).Not.Nullable();
            Map(x => x.Complemento, "complemento").Length(80).Not.Nullable();
            Map(x => x.Cep, "cep").Length(8).Not.Nullable();
            // Mapped as a plain value rather than a reference, so no city entity is loaded;
            // id_entidade is mapped the same way.
            Map(x => x.Id_Cidade, "id_cidade").Not.Nullable();
            Map(x => x.Fone1_Ddd, "fone1_ddd").Length(2).Not.Nullable();
            Map(x => x.Fone1_Numero, "fone1_numero").Length(8).Not.Nullable();
            Map(x => x.Celular_Ddd, "celular_ddd").Length(2).Not.Nullable();
            // Only celular_numero and id_entidade may be null, and celular_numero allows 18
            // characters against 8 for fone1_numero.
            Map(x => x.Celular_Numero, "celular_numero").Length(18);
            Map(x => x.Email, "email").Length(80).Not.Nullable();
            Map(x => x.Observacao, "observacao").Length(512).Not.Nullable();
            Map(x => x.Id_Entidade, "id_entidade");
        }
    }
    
}
