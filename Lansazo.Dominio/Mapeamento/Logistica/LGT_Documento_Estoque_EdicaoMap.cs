/*
 * Maps the stock-document edit entity onto table documento_estoque_edicao with Fluent NHibernate.
 * The row is keyed by Chave_Documento_Estoque, and the other columns hold the document header:
 * type, filial, source and destination stock locations, and the user and time of creation.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;


namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Documento_Estoque_EdicaoMap : ClassMap<LGT_Documento_Estoque_Edicao>
    {
        public LGT_Documento_Estoque_EdicaoMap()
        {
            Table("documento_estoque_edicao");

            // With Assigned, NHibernate generates no key, so code must set Chave_Documento_Estoque
            // before saving; a missing or repeated key reaches the database as is.
            Id(x => x.Chave_Documento_Estoque, "chave_documento_estoque").GeneratedBy.Assigned();

            Map(x => x.Tipo_Documento, "tipo_documento").Not.Nullable();
            Map(x => x.Id_Cme, "id_cme").Not.Nullable();
            Map(x => x.Id_Filial, "id_filial").Not.Nullable();
            // Unlike the other columns, the source and destination local columns may be null.
            Map(x => x.Id_Local_Estoque, "id_local_estoque");
            Map(x => x.Id_Local_Estoque_Destino, "id_local_estoque_destino");
            Map(x => x.Id_Usuario_Geracao, "id_usuario_geracao").Not.Nullable();
            Map(x => x.Data_Hora_Geracao, "data_hora_geracao").Not.Nullable();
            Map(x => x.Historico, "historico").Not.Nullable().Length(100);
            Map(x => x.Observacao, "observacao").Not.Nullable().Length(256);
          
        }
             

    }
}
