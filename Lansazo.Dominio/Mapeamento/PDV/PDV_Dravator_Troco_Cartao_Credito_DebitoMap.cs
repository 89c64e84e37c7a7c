/*
 * Maps troco records onto the dravator_troco_cartao_credito_debito table. Each amount is paired
 * with the ECF identity fields (fabrication number, brand, model, type) and its coo and ccf
 * counters. Most columns are declared not-null, which feeds schema generation and NHibernate's
 * null check on save. The amount, the donation and capitalization fields and the hash are left
 * nullable. Every value is a plain column with no association to another entity.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;


namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Troco_Cartao_Credito_DebitoMap : ClassMap<PDV_Dravator_Troco_Cartao_Credito_Debito> 
    {
        public PDV_Dravator_Troco_Cartao_Credito_DebitoMap()
        {
            Table("dravator_troco_cartao_credito_debito");
            Id(x => x.Id_Troco_Cartao_Credito_Debito).Column("id_troco_cartao_credito_debito").GeneratedBy.Native();
            // The property is spelled Cnpj_Credenciador_Cartao but the column is
            // cnpj_credenciadora_cartao, the same column name used in the payment mapping. Length
            // 14 fits a CNPJ's 14 digits without punctuation.
            Map(x => x.Cnpj_Credenciador_Cartao)                                .Column("cnpj_credenciadora_cartao").Length(14).Not.Nullable();
            Map(x => x.Numero_Fabricacao_Ecf)                                   .Column("numero_fabricacao_ecf").Length(20).Not.Nullable();
            Map(x => x.Mf_Adicional)                                            .Column("mf_adicional").Length(1).Not.Nullable();
            Map(x => x.Tipo_Ecf)                                                .Column("tipo_ecf").Length(7).Not.Nullable();
            Map(x => x.Marca_Ecf)                                               .Column("marca_ecf").Length(20).Not.Nullable();
            Map(x => x.Modelo_Ecf)                                              .Column("modelo_ecf").Length(20).Not.Nullable();
            Map(x => x.Coo)                                                     .Column("coo").Not.Nullable();
            Map(x => x.Ccf)                                                     .Column("ccf").Not.Nullable();
            // Precision 12 with scale 2 caps the value at 9999999999.99. Unlike the identifying
            // columns above it, this column may be null.
            Map(x => x.Valor_Troco)                                             .Column("valor_troco").Precision(12).Scale(2);
            Map(x => x.Data_Troco)                                              .Column("data_troco").Not.Nullable();      
            Map(x => x.Cpf_Adquirente_Doador)                                   .Column("cpf_adquirente_doador").Length(14);           
            Map(x => x.Numero_Titulo_Capitalizacao)                             .Column("numero_titulo_capitalizacao").Length(7);           
            Map(x => x.Cnpj_Entidade_Recebedora_Doacao)                         .Column("cnpj_entidade_recebedora_doacao").Length(14);
            // 32 characters is the length of an MD5 digest written as hexadecimal.
            Map(x => x.Hash_Md5)                                                .Column("hash_md5").Length(32);
        }
    }
}
