/*
 * Maps NCM and CEST code pairs with a description to the ncm_cest table. The lengths of 8 and 7
 * match the digit counts of those Brazilian tax codes.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_NcmCestMap : ClassMap<LGT_Ncm_Cest>
    {

        public LGT_NcmCestMap()
        {
            Table("ncm_cest");
            Id(x => x.Id, "id").GeneratedBy.Native();
            Map(x => x.CEST, "cest").Length(7);
            Map(x => x.ncm ,"ncm").Length(8);
            Map(x => x.descricao, "descricao").Length(200);
        }

    }
}
