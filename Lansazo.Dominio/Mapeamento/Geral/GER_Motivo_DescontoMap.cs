/*
 * Maps the motivo_desconto table to its entity, with a name of up to 40 characters and active and
 * default flags.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Motivo_DescontoMap : ClassMap<GER_Motivo_Desconto>
    {
        public GER_Motivo_DescontoMap()
        {
            Table("motivo_desconto");
            Id(x => x.Id_Motivo_Desconto, "id_motivo_desconto").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(40);
            // Precision 7 with scale 4 holds values up to 999.9999, such as 12.5000.
            Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(7).Scale(4);
            Map(x => x.Ativo, "ativo");
            Map(x => x.Padrao, "padrao");
        }
    }
}
