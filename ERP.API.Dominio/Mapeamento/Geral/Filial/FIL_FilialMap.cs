/*
 * Maps FIL_Filial to the filial table with a key generated by the database. It covers the branch's
 * identity, address and contact strings, CSC and certificate fields, logo bytes and service hours,
 * plus links to city, company and entity. Most string columns are sized and declared NOT NULL, so
 * each of those properties must hold a value before an insert.
 */
using System;

using FluentNHibernate;
using FluentNHibernate.Mapping;

using FluentNHibernate.Mapping.Providers;
using FluentNHibernate.MappingModel.ClassBased;
using NHibernate;
using NHibernate.Type;

namespace ERP.API.Dominio.Mapeamento.Geral.Filial
{
    public class FIL_FilialMap : ClassMap<FIL_Filial>
    {
        public FIL_FilialMap()
        {            
            Table("filial");

            // Native leaves key generation to the database's own identity or sequence mechanism,
            // so Id_Filial is filled in when the row is inserted.
            Id(x => x.Id_Filial, "id_filial").GeneratedBy.Native();

            Map(x => x.Codigo_Filial, "codigo_filial").Not.Nullable();
            Map(x => x.Razao_Social, "razao_social").Length(80).Not.Nullable();

            Map(x => x.Nome_Fantasia, "nome_fantasia").Length(40).Not.Nullable();

            Map(x => x.Apelido, "apelido").Length(20).Not.Nullable();

            // Length 14 fits a CNPJ held as 14 bare digits. A formatted value with dots, slash and
            // dash would exceed the column.
            Map(x => x.Cnpj, "cnpj").Length(14).Not.Nullable();

            Map(x => x.Ie, "ie").Length(14).Not.Nullable();

            Map(x => x.Logradouro, "logradouro").Length(80).Not.Nullable();

            Map(x => x.Endereco_Numero, "endereco_numero").Length(7).Not.Nullable();

            Map(x => x.Complemento, "complemento").Length(80).Not.Nullable();

            Map(x => x.Bairro, "bairro").Length(80).Not.Nullable();

            // Eight characters match a CEP held as digits only, as with the two-character DDD and
            // eight-character phone number columns below.
            Map(x => x.Cep, "cep").Length(8).Not.Nullable();
            
            Map(x => x.Fone1_Ddd, "fone1_ddd").Length(2).Not.Nullable();

            Map(x => x.Fone1_Numero, "fone1_numero").Length(8).Not.Nullable();

            Map(x => x.Fone2_Ddd, "fone2_ddd").Length(2).Not.Nullable();

            Map(x => x.Fone2_Numero, "fone2_numero").Length(8).Not.Nullable();

            Map(x => x.Site, "site").Length(80).Not.Nullable();

            Map(x => x.Email, "email").Length(80).Not.Nullable();

            Map(x => x.Im, "im").Length(14).Not.Nullable();

            Map(x => x.Suframa, "suframa").Length(9).Not.Nullable();
            Map(x => x.Perfil_Sped, "id_perfil_sped").Not.Nullable();

            Map(x => x.Tipo_Atividade, "tipo_atividade").Not.Nullable();
            Map(x => x.Cnpj_Portal, "cnpj_portal");
            
            Map(x => x.Id_CSC, "id_csc").Length(10);
            Map(x => x.CSC, "csc").Length(100);
            
            Map(x => x.Nome_Certificado, "nome_certificado").Length(500);
            // The logo bytes are kept in a binary large-object column.
            Map(x => x.Imagem_Logo, "imagem_logo").CustomType<NHibernate.Type.BinaryBlobType>();
            // TimeAsTimeSpanType stores only a time of day in a SQL time column and reads it back
            // as a TimeSpan, so 08:30 comes back as a span of 8 hours 30 minutes.
            Map(x => x.Hora_Atendimento_Inicio, "horario_atendimento_inicio").CustomType<NHibernate.Type.TimeAsTimeSpanType>();
            Map(x => x.Hora_Atendimento_Fim, "horario_atendimento_fim").CustomType<NHibernate.Type.TimeAsTimeSpanType>();

            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");

            Map(x => x.Inativa, "inativa");

            Map(x => x.Validacao_Produto_Portal, "validacao_produto_portal");

            // Cidade and Empresa are required many-to-one links, while Entidade may be absent.
            References(x => x.Cidade, "id_cidade").Not.Nullable();
            References(x => x.Empresa, "id_empresa").Not.Nullable();
            References(x => x.Entidade, "id_entidade").Nullable();
        }
    }
}
