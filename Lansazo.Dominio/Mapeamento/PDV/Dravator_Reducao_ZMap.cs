/*
 * Maps the PDV_Dravator_Reducao_Z entity onto the dravator_reducao_z table through a
 * FluentNHibernate class map whose constructor holds the whole configuration. A row is identified
 * by the pair Crz and Numero_Fabricacao_Ecf rather than by a generated key. Every other column is
 * declared not-null, with money columns fixed to two decimals and text columns given maximum
 * lengths.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Reducao_ZMap : ClassMap<PDV_Dravator_Reducao_Z>
    {
        public PDV_Dravator_Reducao_ZMap()
        {
            Table("dravator_reducao_z");

            // With this composite key the same Crz may repeat under different
            // Numero_Fabricacao_Ecf values, but each pair must be unique. Nothing here generates
            // either part, so both must be set before the entity is saved.
            CompositeId()
                .KeyProperty(x => x.Crz, "crz")
                .KeyProperty(x => x.Numero_Fabricacao_Ecf, "numero_fabricacao_ecf");

            Map(x => x.Data_Movimento, "data_movimento").Not.Nullable();
            Map(x => x.Data_Hora_Emissao, "data_hora_emissao").Not.Nullable();
            Map(x => x.Cro, "cro").Not.Nullable();
            Map(x => x.Coo_Inicial, "coo_inicial").Not.Nullable();
            Map(x => x.Coo_Final, "coo_final").Not.Nullable();
            // Precision 12 with scale 2 leaves ten digits before the decimal point, so the largest
            // storable amount is 9,999,999,999.99. The same limit holds for every 12,2 column
            // below.
            Map(x => x.Gt_Inicial, "gt_inicial").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Gt_Final, "gt_final").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Venda_Bruta_Diaria, "venda_bruta_diaria").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Situacao_Replicacao, "situacao_replicacao").Not.Nullable();
            // Length sets the column size used when the schema is generated; here it is a single
            // character.
            Map(x => x.Mf_Adicional, "mf_adicional").Length(1).Not.Nullable();
            Map(x => x.Tipo_Ecf, "tipo_ecf").Length(7).Not.Nullable();
            Map(x => x.Marca_Ecf, "marca_ecf").Length(20).Not.Nullable();
            Map(x => x.Modelo_Ecf, "modelo_ecf").Length(20).Not.Nullable();
            Map(x => x.Versao_Software_Ecf, "versao_software_ecf").Length(10).Not.Nullable();
            Map(x => x.Cnpj_Estabelecimento, "cnpj_estabelecimento").Length(14).Not.Nullable();
            Map(x => x.Ie_Estabelecimento, "ie_estabelecimento").Length(14).Not.Nullable();
            Map(x => x.Cnpj_Desenvolvedora, "cnpj_desenvolvedora").Length(14).Not.Nullable();
            Map(x => x.Ie_Desenvolvedora, "ie_desenvolvedora").Length(14).Not.Nullable();
            Map(x => x.Im_Desenvolvedora, "im_desenvolvedora").Length(14).Not.Nullable();
            Map(x => x.Denominacao_Desenvolvedora, "denominacao_desenvolvedora").Length(40).Not.Nullable();
            Map(x => x.Nome_Paf_Ecf, "nome_paf_ecf").Length(40).Not.Nullable();
            Map(x => x.Versao_Paf_Ecf, "versao_paf_ecf").Length(10).Not.Nullable();
            // 32 characters fits an MD5 digest written as hexadecimal, the same width used for
            // Hash_Md5 further down.
            Map(x => x.Hash_Md5_Paf_Ecf, "hash_md5_paf_ecf").Length(32).Not.Nullable();
            Map(x => x.Versao_Er_Paf_Ecf, "versao_er_paf_ecf").Length(4).Not.Nullable();
            Map(x => x.Data_Hora_Software_Ecf, "data_hora_software_ecf").Not.Nullable();
            Map(x => x.Numero_Proprietario_Ecf, "numero_proprietario_ecf").Not.Nullable();
            Map(x => x.Numero_Sequencial_Ecf, "numero_sequencial_ecf").Not.Nullable();
            Map(x => x.Coo, "coo").Not.Nullable();
            Map(x => x.Hash_Md5, "hash_md5").Length(32).Not.Nullable();
            Map(x => x.Cancelamento_Icms, "cancelamento_icms").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Desconto_Icms, "desconto_icms").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Total_Issqn, "total_issqn").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Cancelamento_Issqn, "cancelamento_issqn").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Desconto_Issqn, "desconto_issqn").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Venda_Liquida_Diaria, "venda_liquida_diaria").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Situacao_Replicacao_Multiloja, "situacao_replicacao_multiloja").Not.Nullable();
            // Like every other mapped property in this file, this one is not-null, so a new row
            // needs all of them filled in.
            Map(x => x.Data_Hora_Gravacao, "data_hora_gravacao").Not.Nullable();            
        }
    }
}
