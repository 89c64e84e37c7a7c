/*
 * Maps the PDV_Dravator_Documento_Ecf entity onto table dravator_documento_ecf. Rows are
 * identified by the pair of columns coo and numero_fabricacao_ecf rather than by a generated key.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Documento_EcfMap : ClassMap<PDV_Dravator_Documento_Ecf>
    {
        public PDV_Dravator_Documento_EcfMap()
        {
            Table("dravator_documento_ecf");
            // No generator is declared, so both key values must be assigned before saving.
            // NHibernate expects the entity to override Equals and GetHashCode over Coo and
            // Numero_Fabricacao_Ecf, so that two instances with the same pair count as the same
            // row.
            CompositeId()
                .KeyProperty(x => x.Coo, "coo")
                .KeyProperty(x => x.Numero_Fabricacao_Ecf, "numero_fabricacao_ecf");
            Map(x => x.Gnf).Column("gnf").Not.Nullable();
            Map(x => x.Crg).Column("crg").Not.Nullable();
            Map(x => x.Cdc).Column("cdc").Not.Nullable();
            Map(x => x.Tipo_Documento).Column("tipo_documento").Not.Nullable();
            Map(x => x.Data_Hora_Emissao_Final).Column("data_hora_emissao_final").Not.Nullable();
            Map(x => x.Modelo_Ecf).Column("modelo_ecf").Length(20).Not.Nullable();
            Map(x => x.Mf_Adicional).Column("mf_adicional").Length(1).Not.Nullable();
            Map(x => x.Numero_Proprietario_Ecf).Column("numero_proprietario_ecf").Not.Nullable();
            Map(x => x.Situacao_Replicacao).Column("situacao_replicacao").Not.Nullable();
            Map(x => x.Hash_Md5).Column("hash_md5").Length(32).Not.Nullable();
            Map(x => x.Ccf).Column("ccf").Not.Nullable();
            Map(x => x.Situacao_Replicacao_Multiloja).Column("situacao_replicacao_multiloja").Not.Nullable();
            Map(x => x.Data_Hora_Gravacao).Column("data_hora_gravacao").Not.Nullable();
            // tipo_ecf and marca_ecf are the only columns here that accept null; all the others
            // are declared not-null.
            Map(x => x.Tipo_Ecf).Column("tipo_ecf").Length(7);
            Map(x => x.Marca_Ecf).Column("marca_ecf").Length(20);
        }
    }
}
