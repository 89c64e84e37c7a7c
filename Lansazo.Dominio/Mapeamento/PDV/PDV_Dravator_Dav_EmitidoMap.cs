/*
 * Maps the PDV_Dravator_Dav_Emitido entity onto table dravator_dav_emitido. The key is generated
 * natively, and every other column except data_hora_emissao_final is declared not-null.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Dav_EmitidoMap : ClassMap<PDV_Dravator_Dav_Emitido>
    {
        public PDV_Dravator_Dav_EmitidoMap()
        {
            Table("dravator_dav_emitido");
            Id(x => x.Id_Emissao_Dav).Column("id_emissao_dav").GeneratedBy.Native();
            Map(x => x.Numero_Fabricacao_Ecf).Column("numero_fabricacao_ecf").Length(20).Not.Nullable();
            Map(x => x.Coo).Column("coo").Not.Nullable();
            Map(x => x.Cro).Column("cro").Not.Nullable();
            Map(x => x.Situacao_Replicacao).Column("situacao_replicacao").Not.Nullable();
            Map(x => x.Numero_Dav).Column("numero_dav").Not.Nullable();
            // Precision 12 with scale 2 leaves ten digits before the decimal point, so the largest
            // storable value is 9999999999.99.
            Map(x => x.Valor_Total_Liquido).Column("valor_total_liquido").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Data_Hora_Geracao_Dav).Column("data_hora_geracao_dav").Not.Nullable();
            Map(x => x.Mf_Adicional).Column("mf_adicional").Length(1).Not.Nullable();
            Map(x => x.Tipo_Ecf).Column("tipo_ecf").Length(7).Not.Nullable();
            Map(x => x.Marca_Ecf).Column("marca_ecf").Length(20).Not.Nullable();
            Map(x => x.Modelo_Ecf).Column("modelo_ecf").Length(20).Not.Nullable();
            // 32 characters fits an MD5 digest written as hexadecimal text.
            Map(x => x.Hash_Md5).Column("hash_md5").Length(32).Not.Nullable();
            // This is the only column in this map without Not.Nullable, so the property may be
            // null when saving, while every other mapped column rejects null.
            Map(x => x.Data_Hora_Emissao_Final).Column("data_hora_emissao_final");
            Map(x => x.Situacao_Replicacao_Multiloja).Column("situacao_replicacao_multiloja").Not.Nullable();
            Map(x => x.Numero_Sequencial_Ecf).Column("numero_sequencial_ecf").Not.Nullable();
            Map(x => x.Cnpj_Estabelecimento).Column("cnpj_estabelecimento").Length(14).Not.Nullable();
        }
    }
}
