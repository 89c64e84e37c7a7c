/*
 * Maps ORS_Objeto_Ordem_Servico to the objeto_ordem_servico table. Each row pairs one order with
 * one objeto and keeps that pairing's reported defect, diagnosis and warranty dates.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Objeto_Ordem_ServicoMap : ClassMap<ORS_Objeto_Ordem_Servico>
    {
        public ORS_Objeto_Ordem_ServicoMap()
        {
            Table("objeto_ordem_servico");

            // There is no generator, because the key is the pair of foreign keys. Both references
            // must be set before saving, and a given objeto can appear only once per order.
            CompositeId()
                .KeyReference(x => x.Ordem_Servico, "id_ordem_servico")
                .KeyReference(x => x.Objeto, "id_objeto");

            Map(x => x.Defeito_Relatado).Column("defeito_relatado").Length(500).Not.Nullable();

            Map(x => x.Diagnostico).Column("diagnostico").Length(500).Not.Nullable();

            Map(x => x.Data_Inicial_Garantia).Column("data_inicial_garantia");

            Map(x => x.Data_Final_Garantia).Column("data_final_garantia");
        }
    }
}
