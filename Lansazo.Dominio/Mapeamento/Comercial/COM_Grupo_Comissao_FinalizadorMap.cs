/*
 * Maps the commission-group finalizer entity to table grupo_comissao_finalizador. Each row has a
 * database-generated key, a required percentage, and required many-to-one links to a commission
 * group and a finalizer.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Grupo_Comissao_FinalizadorMap : ClassMap<COM_Grupo_Comissao_Finalizador>
    {
        public COM_Grupo_Comissao_FinalizadorMap()
        {
            Table("grupo_comissao_finalizador");
            Id(x => x.Id_Grupo_Comissao_Finalizador).Column("id_grupo_comissao_finalizador").GeneratedBy.Native();
            // Precision 5, scale 2 allows values up to 999.99.
            Map(x => x.Percentual).Column("percentual").Precision(5).Scale(2).Not.Nullable();
            References(x => x.Grupo_Comissao).Column("id_grupo_comissao").Not.Nullable();
            References(x => x.Finalizador_Pdv).Column("id_finalizador").Not.Nullable();
        }
    }
}
