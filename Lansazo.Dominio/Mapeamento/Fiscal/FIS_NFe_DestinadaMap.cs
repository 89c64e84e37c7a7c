/*
 * Maps the FIS_NFe_Destinada entity to the nfe_destinada table for Fluent NHibernate. Each row
 * belongs to one Filial through the required id_filial foreign key. The emitter's CNPJ, CPF, name
 * and state registration may be null, as may the number and series. Every other column is
 * required.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Util;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_NFe_DestinadaMap : ClassMap<FIS_NFe_Destinada>
    { 
        public FIS_NFe_DestinadaMap()
        {
            Table("nfe_destinada");
            Id(x => x.Id_NFe_Destinada, "id_nfe_destinada").GeneratedBy.Native();
            // Not.Nullable on this many-to-one makes the id_filial column required, so the entity
            // needs a Filial before it is saved.
            References(x => x.Filial, "id_filial").Not.Nullable();
            Map(x => x.Nsu_NFe, "nsu_nfe").Not.Nullable();
            Map(x => x.Chave_NFe, "chave_nfe").Not.Nullable();
            Map(x => x.Cnpj_Emitente, "cnpj_emitente");
            Map(x => x.Cpf_Emitente, "cpf_emitente");
            Map(x => x.Nome_Emitente, "nome_emitente");
            Map(x => x.Ie_Emitente, "ie_emitente");
            Map(x => x.Data_Emissao_NFe, "data_emissao_nfe").Not.Nullable();
            Map(x => x.Tipo_Operacao_NFe, "tipo_operacao_nfe").Not.Nullable();
            Map(x => x.Valor_Total_NFe, "valor_total_nfe").Not.Nullable();
            Map(x => x.Digest_Value_NFe, "digest_value_nfe").Not.Nullable();
            Map(x => x.Situacao_NFe, "situacao_nfe").Not.Nullable();
            Map(x => x.Situacao_Confirmacao, "situacao_confirmacao").Not.Nullable();
            Map(x => x.Numero_NFe, "numero_nfe");
            Map(x => x.Serie_NFe, "serie_nfe");
            // The column default is the formatted false value and applies only to inserts that
            // leave the column out, since NHibernate itself writes the property's value.
            Map(x => x.Xml_Importado, "xml_importado").Not.Nullable().Default(false.ToFormattedString());
        }
    }
}
