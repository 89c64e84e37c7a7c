/*
 * Maps a service line of a service order to servico_ordem_servico: quantity, unit value, total,
 * discount and surcharge amounts, and required links to the technician user, the order and the
 * service. The map stores these values as given and computes none of them.
 */
using ERP.API.Dominio.Entidades.OrdemServico;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.OrdemServico
{
    /// <summary>
    /// Mapa da entidade ORS_Servico_Ordem_Servico
    /// </summary>
    public class ORS_Servico_Ordem_ServicoMap : ClassMap<ORS_Servico_Ordem_Servico>
    {
        /// <summary>
        /// Contrutor da classe
        /// </summary>
        public ORS_Servico_Ordem_ServicoMap()
        {
            this.Table("servico_ordem_servico");

            Id(x => x.Id_Servico_Ordem_Servico, "id_servico_ordem_servico").GeneratedBy.Native();
            // Quantity keeps 3 decimals, so 1.500 fits, while the money columns below keep 2.
            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Desconto_Total, "valor_desconto_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Acrescimo_Total, "valor_acrescimo_total").Precision(12).Scale(2).Not.Nullable();

            // All three references are Not.Nullable, so a line cannot be saved unless its
            // technician, order and service are all set.
            References(x => x.Usuario_Tecnico, "id_usuario_tecnico").Not.Nullable();
            References(x => x.Ordem_Servico, "id_ordem_servico").Not.Nullable();
            References(x => x.Servico, "id_servico").Not.Nullable();

        }
    }
}
