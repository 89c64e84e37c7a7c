/*
 * Maps ORS_Servico_Exigibilidade to table servico_exigibilidade, with a required description of up
 * to 80 characters and a required code.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Servico_ExibilidadeMap : ClassMap<ORS_Servico_Exigibilidade>
    {
        public ORS_Servico_ExibilidadeMap()
        {
            Table("servico_exigibilidade");
            // The identifier column is id_exigibilidade, not a name derived from the property.
            Id(x => x.Id_Servico_Exigibilidade, "id_exigibilidade").GeneratedBy.Native();

            Map(x => x.Descricao, "descricao").Length(80).Not.Nullable();
            Map(x => x.Codigo, "codigo").Not.Nullable();
        }
    }
}
