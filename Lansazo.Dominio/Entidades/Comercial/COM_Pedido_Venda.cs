/*
 * Holds one sales order or quote, with client, freight, delivery, tracking and edit-lock data,
 * plus six child lists: items, grade rows, payment dates, invoice links, PDV operation links and
 * payments. The constructor fills every list with an empty one so the computed properties can run
 * on a new instance. Status and operation are stored as raw shorts and turned into text by
 * switch-based getters. The money getters sum item values over items whose Cancelado is false, and
 * payments over all rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Dominio.Entidades.Pessoas;
using E = Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;
using NHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.PDV;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Pedido_Venda : IEntidade
    {
        /// <summary>
        /// Every getter below enumerates these lists without a null check, so assigning null to any
        /// of them later makes the matching getter throw.
        /// </summary>
        public COM_Pedido_Venda()
        {
            ItensPedidoVenda = new List<COM_Item_Pedido_Venda>();
            GradePedidoVenda = new List<COM_Grade_Pedido_Venda>();
            DatasPagamentoPedidoVenda = new List<COM_Data_Pagamento_Pedido_Venda>();
            NotasFiscaisPedidoVenda = new List<COM_Pedido_Venda_Nota_Fiscal>();
            OperacoesPdvPedidoVenda = new List<COM_Pedido_Venda_Operacao_Pdv>();
            PagamentosPedidoVenda = new List<COM_Pagamento_Pedido_Venda>();
        }

        public virtual IList<COM_Item_Pedido_Venda> ItensPedidoVenda { get; set; }
        public virtual IList<COM_Grade_Pedido_Venda> GradePedidoVenda { get; set; }
        public virtual IList<COM_Data_Pagamento_Pedido_Venda> DatasPagamentoPedidoVenda { get; set; }
        public virtual IList<COM_Pedido_Venda_Nota_Fiscal> NotasFiscaisPedidoVenda { get; set; }
        public virtual IList<COM_Pedido_Venda_Operacao_Pdv> OperacoesPdvPedidoVenda { get; set; }
        public virtual IList<COM_Pagamento_Pedido_Venda> PagamentosPedidoVenda { get; set; }
        public virtual int Id_Pedido_Venda { get; set; }
        public virtual PES_Entidade Entidade_Cliente { get; set; }
        public virtual short Tipo_Frete { get; set; }
        /// <summary>
        /// Added once to ValorTotalPedido regardless of item state, so it counts even when every
        /// item is cancelled.
        /// </summary>
        public virtual decimal Valor_Frete { get; set; }
        public virtual PES_Entidade Entidade_Transportadora { get; set; }
        public virtual string Codigo_Pedido_Cliente { get; set; }
        public virtual COM_Representante Representante { get; set; }
        public virtual DateTime? Data_Previsao_Entrega_Inicial { get; set; }
        public virtual DateTime? Data_Previsao_Entrega_Final { get; set; }
        /// <summary>
        /// Data_Previsao_Faturamento is non-nullable, unlike the two delivery forecasts above it,
        /// so a new order holds DateTime.MinValue until it is set.
        /// </summary>
        public virtual DateTime Data_Previsao_Faturamento { get; set; }
        public virtual string Observacao { get; set; }
        /// <summary>
        /// Raw status code read by SituacaoDescricao and SituacaoLojaVirtual; the
        /// SituacaoPedidoVenda enum property below is a separate value that these getters never
        /// consult, so the two can disagree.
        /// </summary>
        public virtual short Situacao { get; set; }
        public virtual Enumerados.SituacaoPedidoVenda SituacaoPedidoVenda { get; set; }
        public virtual string SituacaoDescricao
        {
            get
            {
                // Casts each enum member to short to match Situacao; a code matching none of the
                // nine cases yields the fixed fallback text instead of throwing.
                switch (Situacao)
                {
                    case ((short)Enumerados.SituacaoPedidoVenda.EmCadastramento):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.EmCadastramento);
                    case ((short)Enumerados.SituacaoPedidoVenda.Liberado):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Liberado);
                    case ((short)Enumerados.SituacaoPedidoVenda.Bloqueado):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Bloqueado);
                    case ((short)Enumerados.SituacaoPedidoVenda.Finalizado):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Finalizado);
                    case ((short)Enumerados.SituacaoPedidoVenda.Cancelado):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Cancelado);
                    case ((short)Enumerados.SituacaoPedidoVenda.Faturado):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Faturado);
                    case ((short)Enumerados.SituacaoPedidoVenda.AguardandoFaturamento):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.AguardandoFaturamento);
                    case ((short)Enumerados.SituacaoPedidoVenda.EmProducao):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.EmProducao);
                    case ((short)Enumerados.SituacaoPedidoVenda.ProducaoConcluida):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.ProducaoConcluida);
                }
                return "Sem situação";
            }
        }
        public virtual E.SIS_Usuario Usuario_Geracao { get; set; }
        public virtual DateTime Data_Hora_Geracao { get; set; }
        public virtual E.SIS_Usuario Usuario_Englobamento { get; set; }
        public virtual DateTime? Data_Hora_Englobamento { get; set; }
        /// <summary>
        /// Id_Englobamento is a plain nullable id, held apart from the Pedido_Englobamento
        /// reference further down; nothing here keeps them equal.
        /// </summary>
        public virtual int? Id_Englobamento { get; set; }
        public virtual short Operacao { get; set; }
        public virtual string OperacaoDescricao
        {
            get
            {
                // Only the two operation codes get a description from EnumHelper; any other code
                // returns the fixed fallback.
                switch (Operacao)
                {
                    case ((short)Enumerados.OperacaoPedidoVenda.Orcamento):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.OperacaoPedidoVenda.Orcamento);
                    case ((short)Enumerados.OperacaoPedidoVenda.PedidoVenda):
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.OperacaoPedidoVenda.PedidoVenda);
                }
                return "Sem operação";
            }
        }
        /// <summary>
        /// The *_Cliente_Orcamento fields hold client data as text on the order itself, independent
        /// of Entidade_Cliente; Id_Cidade_Cliente_Orcamento is a bare id rather than a reference.
        /// </summary>
        public virtual string Nome_Cliente_Orcamento { get; set; }
        public virtual string Nome_Contato_Cliente_Orcamento { get; set; }
        public virtual string Cpf_Cliente_Orcamento { get; set; }
        public virtual string Cnpj_Cliente_Orcamento { get; set; }
        public virtual string Ie_Cliente_Orcamento { get; set; }
        public virtual string Logradouro_Cliente_Orcamento { get; set; }
        public virtual string Numero_Endereco_Cliente_Orcamento { get; set; }
        public virtual string Bairro_Cliente_Orcamento { get; set; }
        public virtual string Complemento_Cliente_Orcamento { get; set; }
        public virtual string Cep_Cliente_Orcamento { get; set; }
        public virtual int? Id_Cidade_Cliente_Orcamento { get; set; }
        public virtual string Fone_Ddd_Cliente_Orcamento { get; set; }
        public virtual string Fone_Numero_Cliente_Orcamento { get; set; }
        public virtual string Celular_Ddd_Cliente_Orcamento { get; set; }
        public virtual string Celular_Numero_Cliente_Orcamento { get; set; }
        public virtual string Email_Cliente_Orcamento { get; set; }
        public virtual E.SIS_Usuario Usuario_Vendedor { get; set; }
        public virtual DateTime? Data_Validade_Orcamento { get; set; }
        public virtual PES_Filial Filial_Venda { get; set; }
        /// <summary>
        /// Nsu is a non-nullable int here, while COM_Pre_Venda keeps its Nsu nullable.
        /// </summary>
        public virtual int Nsu { get; set; }
        public virtual short? Id_Tabela_Preco { get; set; }
        /// <summary>
        /// Nothing in this class computes or checks Hash_Md5; it is stored as given.
        /// </summary>
        public virtual string Hash_Md5 { get; set; }
        public virtual bool Situacao_Impressao { get; set; }
        public virtual bool? Exportado_Modamix { get; set; }
        public virtual LGT_Documento_Estoque Documento_Estoque_Reserva { get; set; }
        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }
        /// <summary>
        /// Codigo_Loja_Virtual is stored beside the Loja_Virtual reference and is not derived from
        /// it.
        /// </summary>
        public virtual int Codigo_Loja_Virtual { get; set; }
        public virtual Enumerados.OrigemPedidoVenda Origem_Pedido_Venda { get; set; }
        public virtual string Codigo_Integracao_uMovme { get; set; }
        public virtual Enumerados.SituacaoEntregaPedido Situacao_Entrega { get; set; }
        public virtual bool Controlar_Entrega_Itens { get; set; }
        public virtual string SituacaoLojaVirtual
        {
            get
            {
                // Maps the status to a lowercase external label: EmCadastramento and Bloqueado
                // give on-hold, Liberado gives processing, Finalizado and Faturado give completed,
                // and Cancelado gives cancelled. AguardandoFaturamento, EmProducao,
                // ProducaoConcluida and unknown codes fall through to an empty string, which
                // callers must handle.
                switch (Situacao)
                {
                    case ((short)Enumerados.SituacaoPedidoVenda.EmCadastramento):
                    case ((short)Enumerados.SituacaoPedidoVenda.Bloqueado):
                        return "on-hold";
                    case ((short)Enumerados.SituacaoPedidoVenda.Liberado):
                        return "processing";
                    case ((short)Enumerados.SituacaoPedidoVenda.Finalizado):
                    case ((short)Enumerados.SituacaoPedidoVenda.Faturado):
                        return "completed";
                    case ((short)Enumerados.SituacaoPedidoVenda.Cancelado):
                        return "cancelled";
                }
                return string.Empty;
            }
        }
        public virtual short? Id_Local_Estoque { get; set; }
        public virtual bool Cliente_Consumidor_Final { get; set; }
        public virtual decimal Peso_Bruto { get; set; }
        public virtual decimal Peso_Liquido { get; set; }
        public virtual string Nome_Transportadora { get; set; }
        public virtual string Numero_Rastreio { get; set; }
        public virtual string Url_Rastreio { get; set; }
        public virtual DateTime? Data_Rastreio { get; set; }
        public virtual DateTime? Data_Entregue_Transportadora { get; set; }
        public virtual DateTime? Data_Estimada_Entrega { get; set; }
        public virtual FIS_Nota_Fiscal_Intermediador Intermediador_Nota { get; set; }
        public virtual short Quantidade_Volumes { get; set; }
        public virtual bool Controlar_Entrega_Futura_Itens { get; set; }
        public virtual PES_Entidade_Endereco Endereco_Entrega { get; set; }
        /// <summary>
        /// Self-reference to another order; no getter here follows it, so totals cover only this
        /// order's own items.
        /// </summary>
        public virtual COM_Pedido_Venda Pedido_Englobamento { get; set; }
        /// <summary>
        /// Bloqueio_Edicao, together with the user and computer name below it, records an edit
        /// lock; this class only stores these values, so setting and clearing the lock is up to
        /// callers.
        /// </summary>
        public virtual bool Bloqueio_Edicao { get; set; }
        public virtual E.SIS_Usuario Usuario_Bloqueio_Edicao { get; set; }
        public virtual string Nome_Computador_Bloqueio_Edicao { get; set; }
        public virtual PES_Veiculo Veiculo { get; set; }
        public virtual string Observacao_Interna { get; set; }
        public virtual decimal ValorTotalPedido
        {
            get
            {
                // Where is lazy, so each of the three Sum calls re-runs the Cancelado filter over
                // ItensPedidoVenda. For example, two active items with discounted totals 100 and
                // 50, Valor_Total_Custos 10 and 0, ValorTotalAcrescimo 5 and 0, and Valor_Frete 20
                // give 150 + 10 + 5 + 20 = 185. A cancelled item of any value adds nothing.
                IEnumerable<COM_Item_Pedido_Venda> itens = ItensPedidoVenda.Where(x => !x.Cancelado);
                return itens.Sum(x => x.ValorTotalComDescontoItem) + itens.Sum(x => x.Valor_Total_Custos) + itens.Sum(x => x.ValorTotalAcrescimo) + Valor_Frete;
            }
        }
        public virtual decimal ValorTotalLiquidoItensPedido
        {
            get
            {
                // Sums only the discounted item totals, so it equals ValorTotalPedido minus costs,
                // surcharges and freight; with no active items, Sum on the empty sequence returns
                // 0.
                return ItensPedidoVenda.Where(x => !x.Cancelado).Sum(x => x.ValorTotalComDescontoItem);
            }
        }
        public virtual decimal ValorTotalBrutoPedido
        {
            get
            {
                // Same filter but over ValorTotalItem instead of ValorTotalComDescontoItem;
                // cancelled items are excluded here as in every item total.
                return ItensPedidoVenda.Where(x => !x.Cancelado).Sum(x => x.ValorTotalItem);
            }
        }
        public virtual decimal CustoVendaTotalPedido
        {
            get
            {
                // Custo_Total_Venda is summed as stored on each item and is not part of
                // ValorTotalPedido.
                return ItensPedidoVenda.Where(x => !x.Cancelado).Sum(x => x.Custo_Total_Venda);
            }
        }
        public virtual decimal SaldoTotalPedido
        {
            get
            {
                // Sums each active item's ValorSaldoTotalItem, whose own rule sits on
                // COM_Item_Pedido_Venda.
                return ItensPedidoVenda.Where(x => !x.Cancelado).Sum(x => x.ValorSaldoTotalItem);
            }
        }
        public virtual decimal ValorTotalOutrosPedido
        {
            get
            {
                // ValorOutros is summed here but, unlike Valor_Total_Custos and
                // ValorTotalAcrescimo, is not added into ValorTotalPedido.
                return ItensPedidoVenda.Where(x => !x.Cancelado).Sum(x => x.ValorOutros);
            }
        }

        public virtual decimal ValorTotalPagamentosPedido
        {
            get
            {
                // Unlike the item totals, payments have no cancellation filter: every row's
                // Valor_Pagamento counts, and an empty list yields 0.
                decimal vlTotalPagtosPed = 0;
                if (PagamentosPedidoVenda.Count() > 0)
                {
                    vlTotalPagtosPed = PagamentosPedidoVenda.Sum(x => x.Valor_Pagamento);
                }
                return vlTotalPagtosPed;
            }
        }
    }
}
