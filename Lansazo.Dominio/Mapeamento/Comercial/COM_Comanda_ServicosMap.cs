/*
 * Maps COM_Comanda_Servicos onto comanda_servicos with quantity, money and time-of-day columns and
 * four nullable references to a comanda, a service, a professional entity and a service package.
 */
using Lansazo.Dominio.Entidades.Comercial;
using NHibernate.Type;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Comanda_ServicosMap : ClassMap<COM_Comanda_Servicos>
    {
        public COM_Comanda_ServicosMap()
        {
            Table("comanda_servicos");
            Id(x => x.Id_Comanda_Servico, "id_comanda_servico").GeneratedBy.Native();

            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3);
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(12).Scale(2);
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2);
            Map(x => x.Valor_Desconto_Total, "valor_desconto_total").Precision(12).Scale(2);
            Map(x => x.Valor_Acrescimo_Total, "valor_acrescimo_total").Precision(12).Scale(2);
            Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(12).Scale(2);
            Map(x => x.Observacao, "observacao").Length(500);
            // TimeAsTimeSpanType stores the TimeSpan property in a SQL time column rather than as
            // a tick count, so only a time of day fits, not spans of 24 hours or more.
            Map(x => x.Hora_Inicial, "hora_inicial").CustomType<TimeAsTimeSpanType>();
            Map(x => x.Hora_Final, "hora_final").CustomType<TimeAsTimeSpanType>();
            // Uses scale 3 like quantidade, so the amount taken from a service package can be
            // fractional, e.g. 0.5.
            Map(x => x.Quantidade_Pacote_Entidade_Servico, "quantidade_pacote_entidade_servico").Precision(12).Scale(3);

            References(x => x.Comanda, "id_comanda");
            References(x => x.Servico, "id_servico");
            References(x => x.Entidade_Profissional, "id_entidade_profissional");
            References(x => x.Pacote_Entidade_Servico, "id_pacote_entidade_servico");
        }
    }
}
