/*
 * Maps the services included in an entity's package to pacote_entidade_service. It tracks how much
 * of each service was acquired and how much is still left.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pacote_Entidade_ServicoMap : ClassMap<COM_Pacote_Entidade_Servico>
    {
        public COM_Pacote_Entidade_ServicoMap()
        {
            Table("pacote_entidade_servico");

            Id(x => x.Id_Pacote_Entidade_Servico, "id_pacote_entidade_servico").GeneratedBy.Native();

            References(x => x.Pacote_Entidade, "id_pacote_entidade").Not.Nullable();
            References(x => x.Servico, "id_servico").Not.Nullable();

            // All four numbers use precision 12 with scale 3, giving up to 999,999,999.999. The
            // unit and total values here keep three decimals, while pacote_servico keeps two.
            Map(x => x.Quantidade_Adquirida, "quantidade_adquirida").Precision(12).Scale(3).Not.Nullable();
            // Quantidade_Saldo is stored separately from Quantidade_Adquirida, so anything that
            // consumes the package has to update it.
            Map(x => x.Quantidade_Saldo, "quantidade_saldo").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(3).Not.Nullable();
        }
    }
}
