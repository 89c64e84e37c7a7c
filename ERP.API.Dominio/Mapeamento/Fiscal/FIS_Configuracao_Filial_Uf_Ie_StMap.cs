/*
 * Maps FIS_Configuracao_Filial_Uf_Ie_St to configuracao_filial_uf_ie_st, pairing one FIL_Filial
 * with an IBGE state code and an Ie_St value of up to 20 characters.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Configuracao_Filial_Uf_Ie_StMap : ClassMap<FIS_Configuracao_Filial_Uf_Ie_St>
    {
        public FIS_Configuracao_Filial_Uf_Ie_StMap()
        {
            Table("configuracao_filial_uf_ie_st");

            // With Native, the database produces the key on insert.
            Id(x => x.Id_Configuracao_Filial_Uf_Ie_St).Column("id_configuracao_filial_uf_ie_st").GeneratedBy.Native();

            Map(x => x.Cod_Uf_IBGE).Column("cod_uf_ibge");
            Map(x => x.Ie_St).Column("ie_st").Length(20);

            References<FIL_Filial>(x => x.Filial).Column("id_filial");
        }
    }
}
