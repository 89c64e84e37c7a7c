/*
 * Maps commission-group target bands to grupo_comissao_meta. Each row belongs to one commission
 * group and gives a percentage for a value range that runs from an initial amount to a final
 * amount.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Grupo_Comissao_MetaMap : ClassMap<COM_Grupo_Comissao_Meta>
    {
        public COM_Grupo_Comissao_MetaMap()
        {
            Table("grupo_comissao_meta");
            Id(x => x.Id_Meta_Grupo_Comissao).Column("id_meta_grupo_comissao").GeneratedBy.Native();
            References(x => x.Grupo_Comissao).Column("id_grupo_comissao").Not.Nullable();
            // Precision 12, scale 2 holds up to 9,999,999,999.99 for both band limits.
            Map(x => x.Faixa_Valor_Inicial).Column("faixa_valor_inicial").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Faixa_Valor_Final).Column("faixa_valor_final").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Percentual).Column("percentual").Precision(5).Scale(2).Not.Nullable();
        }
    }
}
