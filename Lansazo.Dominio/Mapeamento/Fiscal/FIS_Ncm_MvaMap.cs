/*
 * Maps FIS_Ncm_Mva to ncm_mva with a native id and a many-to-one link to its NCM through id_ncm.
 * No column here is marked Not.Nullable.
 */
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Ncm_MvaMap : FluentNHibernate.Mapping.ClassMap<FIS_Ncm_Mva>
    {
        public FIS_Ncm_MvaMap()
        {
            Table("ncm_mva");
            Id(x => x.Id_Ncm_Mva, "id_ncm_mva").GeneratedBy.Native();

            Map(x => x.Cod_Uf_Ibge, "cod_uf_ibge");
            // Sigla_Uf_Destino is stored in column sigla_uf, while the origin uses
            // sigla_uf_origem.
            Map(x => x.Sigla_Uf_Destino, "sigla_uf").Length(2);
            // Rates with precision 5 and scale 2 allow up to 999.99.
            Map(x => x.Aliquota_Mva, "aliquota_mva").Precision(5).Scale(2);
            Map(x => x.Aliquota_Mva_Reduzida, "aliquota_mva_reduzida").Precision(5).Scale(2);
            Map(x => x.Aliquota_Interna, "aliquota_interna").Precision(5).Scale(2);
            Map(x => x.Sigla_Uf_Origem, "sigla_uf_origem").Length(2);
            Map(x => x.Origem_Produto, "origem_produto");

            References(x => x.Ncm, "id_ncm");
        }
    }
}
