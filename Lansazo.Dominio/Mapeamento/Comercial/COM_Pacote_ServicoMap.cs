/*
 * Maps each service in a package definition to pacote_servico, with the quantity, unit value and
 * total value for each.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pacote_ServicoMap : ClassMap<COM_Pacote_Servico>
    {
        public COM_Pacote_ServicoMap()
        {
            Table("pacote_servico");

            Id(x => x.Id_Pacote_Servico, "id_pacote_servico").GeneratedBy.Native();

            References(x => x.Pacote, "id_pacote").Not.Nullable();
            References(x => x.Servico, "id_servico").Not.Nullable();

            // Quantity keeps three decimals, while unit and total values keep two. For example, a
            // unit value of 10.555 would be stored as 10.56 or 10.55, depending on the database.
            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2).Not.Nullable();
        }
    }
}
