/*
 * Maps grupo_comissao_desconto, where each row belongs to a commission group and pairs a discount
 * range with a commission percentage.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Grupo_Comissao_DescontoMap : ClassMap<COM_Grupo_Comissao_Desconto>
    {
        public COM_Grupo_Comissao_DescontoMap() {

            Table("grupo_comissao_desconto");
            Id(x => x.Id_Grupo_Comissao_Desconto, "id_grupo_comissao_desconto").GeneratedBy.Native();

            // The range bounds use precision 7 with scale 4, for example 15.2500, and both may be
            // null. The commission uses 5,2.
            Map(x => x.Percentual_Desconto_Inicial, "percentual_desconto_inicial").Precision(7).Scale(4);
            Map(x => x.Percentual_Desconto_Final, "percentual_desconto_final").Precision(7).Scale(4);
            Map(x => x.Percentual_Comissao, "percentual_comissao").Precision(5).Scale(2).Not.Nullable();

            References(x => x.Grupo_Comissao, "id_grupo_comissao");
        }  
    }
}
