using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{

    /// <summary>
    /// Mapeamento do cest e ncm
    /// </summary>
    public class LGT_NcmCestMap : ClassMap<LGT_Ncm_Cest>
    {
        /// <summary>
        /// Inicializa uma nova instancia de <see cref="LGT_NcmCestMap"/>
        /// </summary>
        public LGT_NcmCestMap()
        {
            Table("ncm_cest");
            Id(x => x.Id, "id")
               .GeneratedBy.Native();
            // None of the three columns is marked required, so each may be null. CEST holds up to
            // 7 characters and NCM up to 8.
            Map(x => x.CEST, "cest").Length(7);
            Map(x => x.ncm, "ncm").Length(8);
            Map(x => x.descricao, "descricao").Length(200);
        }
    }
}
