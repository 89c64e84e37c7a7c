/*
 * Maps FIS_Ncm_Mva to table ncm_mva, holding rates by state and product origin, linked to a
 * FIS_Ncm through id_ncm.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;


namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Ncm_MvaMap:ClassMap<FIS_Ncm_Mva>
    {
    

        public FIS_Ncm_MvaMap() 
        {
            Table("ncm_mva");
            Id(x => x.Id_Ncm_Mva).Column("id_ncm_mva").GeneratedBy.Native();
            Map(x=>x.Cod_Uf_Ibge).Column("cod_uf_ibge");
            // The destination property is stored in column sigla_uf, not sigla_uf_destino, so raw
            // SQL must use that name.
            Map(x=>x.Sigla_Uf_Destino).Column("sigla_uf").Length(2);
            // Decimal(5,2) allows values up to 999.99.
            Map(x => x.Aliquota_Mva).Column("aliquota_mva").Precision(5).Scale(2);
            Map(x=>x.Aliquota_Mva_Reduzida).Column("aliquota_mva_reduzida").Precision(5).Scale(2);
            Map(x=>x.Aliquota_Interna).Column("aliquota_interna").Precision(5).Scale(2);
            Map(x=>x.Sigla_Uf_Origem).Column("sigla_uf_origem").Length(2);
            Map(x => x.Origem_Produto).Column("origem_produto");
            References(x=>x.Ncm).Column("id_ncm");
        }
    }
}
