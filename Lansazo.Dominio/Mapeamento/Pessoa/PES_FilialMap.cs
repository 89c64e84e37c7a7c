/*
 * Maps PES_Filial onto the filial table: identification, registration, address, contact, image and
 * opening-hour columns, plus many-to-one links to a city, a company, an entity and another branch.
 * Most text columns carry Length limits, which set column sizes in the generated schema. Columns
 * without Not.Nullable may hold null.
 */
using Lansazo.Dominio.Entidades.GER;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;
using NHibernate.Type;
using System;

namespace Lansazo.Dominio.Mapeamento.Pessoa
{
    public class PES_FilialMap : ClassMap<PES_Filial>
    {
        public PES_FilialMap()
        {
            Table("filial");
            Id(x => x.Id_Filial, "id_filial")
                .GeneratedBy.Native();

            Map(x => x.Codigo_Filial, "codigo_filial").Not.Nullable();
            // Length values here and below set the varchar size that NHibernate uses when it
            // generates the schema.
            Map(x => x.Razao_Social, "razao_social").Length(80).Not.Nullable();
            Map(x => x.Nome_Fantasia, "nome_fantasia").Length(40).Not.Nullable();
            Map(x => x.Apelido, "apelido").Length(20).Not.Nullable();
            // Pessoa_Responsavel is the first property without Not.Nullable, so a branch can be
            // saved with it left empty.
            Map(x => x.Pessoa_Responsavel, "pessoa_responsavel").Length(200);
            Map(x => x.Cnpj, "cnpj").Length(14).Not.Nullable();
            Map(x => x.Ie, "ie").Length(14).Not.Nullable();
            Map(x => x.Logradouro, "logradouro").Length(80).Not.Nullable();
            Map(x => x.Endereco_Numero, "endereco_numero").Length(7).Not.Nullable();
            Map(x => x.Complemento, "complemento").Length(80).Not.Nullable();
            Map(x => x.Bairro, "bairro").Length(80).Not.Nullable();
            Map(x => x.Cep, "cep").Length(8).Not.Nullable();
            Map(x => x.Fone1_Ddd, "fone1_ddd").Length(2).Not.Nullable();
            Map(x => x.Fone1_Numero, "fone1_numero").Length(8).Not.Nullable();
            Map(x => x.Fone2_Ddd, "fone2_ddd").Length(2).Not.Nullable();
            Map(x => x.Fone2_Numero, "fone2_numero").Length(8).Not.Nullable();
            Map(x => x.Site, "site").Length(80).Not.Nullable();
            Map(x => x.Email, "email").Length(80).Not.Nullable();
            Map(x => x.Im, "im").Length(14).Not.Nullable();
            Map(x => x.Suframa, "suframa").Length(9).Not.Nullable();
            // Id_Perfil_Sped and Tipo_Atividade have no Length, so their column type follows the
            // property's CLR type.
            Map(x => x.Id_Perfil_Sped, "id_perfil_sped").Not.Nullable();            
            Map(x => x.Tipo_Atividade, "tipo_atividade").Not.Nullable();                        
            Map(x => x.Cnpj_Portal, "cnpj_portal");
            Map(x => x.Id_CSC, "id_csc").Length(10);
            Map(x => x.CSC, "csc").Length(100);
            Map(x => x.Nome_Certificado, "nome_certificado").Length(500);
            // BinaryBlobType stores the byte array as a binary large object, and these images are
            // read along with the rest of the row.
            Map(x => x.Imagem_Logo, "imagem_logo").CustomType<BinaryBlobType>();
            Map(x => x.Imagem_Fundo_Tela_Inicial, "imagem_tela_inicial").CustomType<BinaryBlobType>();
            Map(x => x.Imagem_Fundo_Pdv, "imagem_fundo_pdv").CustomType<BinaryBlobType>();
            // TimeAsTimeSpanType maps a TimeSpan onto a SQL time column, which keeps only a time
            // of day for the start and end of service hours.
            Map(x => x.Hora_Atendimento_Inicio, "horario_atendimento_inicio").CustomType<TimeAsTimeSpanType>();
            Map(x => x.Hora_Atendimento_Fim, "horario_atendimento_fim").CustomType<TimeAsTimeSpanType>();

            Map(x => x.Inativa, "inativa");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Validacao, "validacao");
            // Length(100000) lets this column hold far larger strings than the other text columns.
            // The next line instead forces the SQL type text.
            Map(x => x.Validacao_Produto_Portal, "validacao_produto_portal").Length(100000);
            Map(x => x.Aplicativos_Validados, "aplicativos_validados").CustomSqlType("text");
            Map(x => x.Imagem_Pdv_Produto_Sem_Imagem, "imagem_pdv_produto_sem_imagem").CustomType<BinaryBlobType>();
            Map(x => x.Imagem_Pdv_Descanso_Tela, "imagem_pdv_descanso_tela").CustomType<BinaryBlobType>();
            Map(x => x.Imagem_Pdv_Tela_Processamento, "imagem_pdv_tela_processamento").CustomType<BinaryBlobType>();
            

            // City and company are required foreign keys. The entity and head-office links below
            // are optional and may be null.
            References(x => x.Cidade, "id_cidade").Not.Nullable();
            References(x => x.Empresa, "id_empresa").Not.Nullable();
            References(x => x.Entidade_Filial, "id_entidade");
            References(x => x.Filial_Matriz, "id_filial_matriz");
        }
    }
}
