/*
 * Maps ORS_Servico_Ordem_Servico to the servico_ordem_servico table. Each row is one service
 * within an order and carries quantity, monetary and discount columns, an observation, and
 * required links to the technician user, the order and the service.
 */
using System;
using Lansazo.Dominio.Entidades.OrdemServico;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    /// <summary>
    /// Mapeamento da classe ORS_Servico_Ordem_Servico.
    /// </summary>
    public class ORS_Servico_Ordem_ServicoMap : ClassMap<ORS_Servico_Ordem_Servico>
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public ORS_Servico_Ordem_ServicoMap()
        {
            Table("servico_ordem_servico");

            Id(x => x.Id_Servico_Ordem_Servico, "id_servico_ordem_servico").GeneratedBy.Native();
            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3).Not.Nullable();
            // Unit values keep six decimals in decimal(17,6), while totals keep two in
            // decimal(15,2). Per-unit amounts are therefore stored more finely than the totals
            // beside them, and this map computes none of them.
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(17).Scale(6).Not.Nullable();
            Map(x => x.Valor_Total, "valor_total").Precision(15).Scale(2).Not.Nullable();
            Map(x => x.Valor_Desconto_Total, "valor_desconto_total").Precision(15).Scale(2).Not.Nullable();
            Map(x => x.Valor_Acrescimo_Total, "valor_acrescimo_total").Precision(15).Scale(2).Not.Nullable();
            Map(x => x.Valor_Unitario_Liquido, "valor_unitario_liquido").Precision(17).Scale(6).Not.Nullable();
            Map(x => x.Valor_Total_Bruto, "valor_total_bruto").Precision(15).Scale(2).Not.Nullable();
            // decimal(11,6) allows a discount percentage up to 99999.999999.
            Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(11).Scale(6).Not.Nullable();
            Map(x => x.ObservacaoServico, "observacao").Length(500);
            // All three references are required, so a row is rejected on save unless its
            // technician, order and service are set.
            References(x => x.Usuario_Tecnico, "id_usuario_tecnico").Not.Nullable();
            References(x => x.Ordem_Servico, "id_ordem_servico").Not.Nullable();
            References(x => x.Servico, "id_servico").Not.Nullable();
        }
    }
}
