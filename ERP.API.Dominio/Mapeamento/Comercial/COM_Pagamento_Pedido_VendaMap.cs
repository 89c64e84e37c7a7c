/*
 * Maps sale order payments to pagamento_pedido_venda. Each row must point to an order through
 * id_pedido_venda, which is also the key column of the order map's inverse payments collection, so
 * this side writes that foreign key.
 */
using Enumerados = ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.PDV;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    /// <summary>
    /// Mapeamento da tabela de Pagamento de Pedido de Venda
    /// </summary>
    public class COM_Pagamento_Pedido_VendaMap : ClassMap<COM_Pagamento_Pedido_Venda>
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public COM_Pagamento_Pedido_VendaMap()
        {
            Table("pagamento_pedido_venda");
            Id(x => x.Id_Pagamento_Pedido_Venda, "id_pagamento_pedido_venda").GeneratedBy.Native();
            // The property name differs from its column, indicador_pagamento, so SQL written by
            // hand must use the column name.
            Map(x => x.Indicador_Forma_Pagamento, "indicador_pagamento").Not.Nullable();
            Map(x => x.Meio_Pagamento, "meio_pagamento").Not.Nullable();
            Map(x => x.Valor_Pagamento, "valor_pagamento");

            // CustomType maps the value through the TipoIntegracaoPagamento enum type, and
            // Nullable lets a payment with no integration leave it empty.
            Map(x => x.Tipo_Integracao, "tipo_integracao").CustomType<Enumerados.TipoIntegracaoPagamento>().Nullable();
            Map(x => x.Cnpj_Credenciadora_Cartao, "cnpj_credenciadora_cartao");
            Map(x => x.Codigo_Autorizacao, "codigo_autorizacao");

            Map(x => x.Gerar_Fatura_Nf, "gerar_fatura_nf");
            Map(x => x.Data_Vencimento, "data_vencimento");
            Map(x => x.Pago, "pago");
            // Required link; a payment added to an order's collection must also have this
            // reference set, or the insert leaves no owning order.
            References(x => x.Pedido_Venda, "id_pedido_venda").Not.Nullable();
            References(x => x.Operadora_Cartao, "id_operadora_cartao");
        }
    }
}
