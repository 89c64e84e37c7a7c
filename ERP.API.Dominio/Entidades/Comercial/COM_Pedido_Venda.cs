using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.PDV;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.Sistema;
using ERP.API.Framework.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Sales order aggregate. It holds the header fields plus child collections for items, grid
    /// entries, payment dates, linked invoices, PDV operations and payments. Situacao and Operacao
    /// are stored as raw shorts. The description properties below translate them, so a new code
    /// must be added to those switches as well. The totals read only ItensPedidoVenda and skip
    /// cancelled items.
    /// </summary>
    public class COM_Pedido_Venda : IEntidade
    {
        /// <summary>
        /// Every child collection starts as an empty list, so a freshly created order can be
        /// totalled and iterated without null checks.
        /// </summary>
        public COM_Pedido_Venda()
        {
            // The total properties call Where on this list directly. If it is replaced with null
            // through the public setter, reading any total throws NullReferenceException.
            this.ItensPedidoVenda = new List<COM_Item_Pedido_Venda>();
            this.GradePedidoVenda = new List<COM_Grade_Pedido_Venda>();
            this.DatasPagamentoPedidoVenda = new List<COM_Data_Pagamento_Pedido_Venda>();
            this.NotasFiscaisPedidoVenda = new List<COM_Pedido_Venda_Nota_Fiscal>();
            this.OperacoesPdvPedidoVenda = new List<COM_Pedido_Venda_Operacao_Pdv>();
            this.PagamentosPedidoVenda = new List<COM_Pagamento_Pedido_Venda>();
        }

        /// <summary>
        /// Items flagged Cancelado stay in this list but are excluded from every total below.
        /// </summary>
        public virtual IList<COM_Item_Pedido_Venda> ItensPedidoVenda { get; set; }
        public virtual IList<COM_Grade_Pedido_Venda> GradePedidoVenda { get; set; }
        public virtual IList<COM_Data_Pagamento_Pedido_Venda> DatasPagamentoPedidoVenda { get; set; }
        public virtual IList<COM_Pedido_Venda_Nota_Fiscal> NotasFiscaisPedidoVenda { get; set; }
        public virtual IList<COM_Pedido_Venda_Operacao_Pdv> OperacoesPdvPedidoVenda { get; set; }
        public virtual IList<COM_Pagamento_Pedido_Venda> PagamentosPedidoVenda { get; set; }

        /// <summary>
        /// Identificador de pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Id_Pedido_Venda
        /// Chave Primária = True
        /// Auto-Incremento = True
        /// </summary>
        public virtual int Id_Pedido_Venda { get; set; }
        /// <summary>
        /// Identificador de entidade (Cliente).
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Id_Entidade_Cliente
        /// Not-Null = True
        /// </summary>
        public virtual PES_Pessoa Entidade_Cliente { get; set; }
        /// <summary>
        /// Tipo de frete.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Tipo_Frete
        /// Not-Null = True
        /// </summary>
        public virtual short Tipo_Frete { get; set; }
        /// <summary>
        /// Valor do frete.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Valor_Frete
        /// Not-Null = True
        /// </summary>
        public virtual decimal Valor_Frete { get; set; }
        /// <summary>
        /// Identificador da entidade (transportadora).
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Id_Entidade_Transportadora
        /// Not-Null = False
        /// </summary>
        public virtual PES_Pessoa Entidade_Transportadora { get; set; }        
        /// <summary>
        /// Código pedido cliente.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: codigo_pedido_cliente
        /// Not-Null = False
        /// </summary>
        public virtual string Codigo_Pedido_Cliente { get; set; }
        /// <summary>
        /// Representante responsável pelo pedido (editado através de dataset compartilhado entre [Pedidos de venda] e [Cadastro]), é usado para relatório de comissão.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Id_Representante
        /// Not-Null = False
        /// </summary>
        public virtual COM_Representante Representante { get; set; }
        /// <summary>
        /// Data de previsão de entrega inicial do pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Data_Previsao_Entrega_Inicial
        /// Not-Null = True
        /// </summary>
        public virtual DateTime Data_Previsao_Entrega_Inicial { get; set; }
        /// <summary>
        /// Data de previsão de entrega final do pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Data_Previsao_Entrega_Final
        /// Not-Null = True
        /// </summary>
        public virtual DateTime Data_Previsao_Entrega_Final { get; set; }
        /// <summary>
        /// Data de previsão de faturamento do pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Data_Previsao_Faturamento
        /// Not-Null = True
        /// </summary>
        public virtual DateTime Data_Previsao_Faturamento { get; set; }
        /// <summary>
        /// Observação do pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Observacao
        /// Not-Null = False
        /// </summary>
        public virtual string Observacao { get; set; }        
        /// <summary>
        /// Situação do pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Situacao
        /// Not-Null = True
        /// </summary>
        public virtual short Situacao { get; set; }
        /// <summary>
        /// Descrição da situação do pedido de venda.        
        /// </summary>
        public virtual string SituacaoDescricao
        {
            // Codes 1, 2, 3, 5, 6 and 7 map to SituacaoPedidoVenda members. No case handles 4, so
            // 4 and any other unmapped value fall through to "Sem situação".
            get
            {
                switch (Situacao)
                {
                    case 1:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.EmCadastramento);
                    case 2:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Liberado);
                    case 3:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Bloqueado);
                    case 5:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Finalizado);
                    case 6:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Cancelado);
                    case 7:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoPedidoVenda.Faturado);
                    // This fallback text is returned instead of throwing, so an unknown stored
                    // status still renders.
                    default:
                        return "Sem situação";
                }
            }
        }
        /// <summary>
        /// Usuário quer gerou o pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Id_Usuario_Geracao
        /// Not-Null = True
        /// </summary>
        public virtual SIS_Usuario Usuario_Geracao { get; set; }
        /// <summary>
        /// Data hora que o pedido foi gerado.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Data_Hora_Geracao
        /// Not-Null = True
        /// </summary>
        public virtual DateTime Data_Hora_Geracao { get; set; }        
        /// <summary>
        /// Usuario que realizou o englobamento.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: englobado_usuario_id
        /// </summary>
        public virtual SIS_Usuario Usuario_Englobamento { get; set; }
        /// <summary>
        /// Data hora de englobamento.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: englobado_data_hora
        /// </summary>
        public virtual DateTime? Data_Hora_Englobamento { get; set; }
        /// <summary>
        /// Id do pedido foi do englobamento.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: englobado_id
        /// </summary>
        public virtual int? Id_Englobamento { get; set; }
        /// <summary>
        /// Operação do pedido de venda.
        /// Tabela no banco: COM_Pedido_Venda
        /// Campo na tabela: Operacao
        /// Not-Null = True
        /// </summary>
        public virtual short Operacao { get; set; }
        /// <summary>
        /// operacao do pedido
        /// </summary>
        public virtual string OperacaoDescricao
        {
            // Only 1 (orçamento) and 2 (pedido de venda) are recognised. Every other value,
            // including the default 0 of a new instance, yields "Sem operação".
            get
            {
                switch (this.Operacao)
                {
                    case 1:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.OperacaoPedidoVenda.Orcamento);
                    case 2:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.OperacaoPedidoVenda.PedidoVenda);
                    default:
                        return "Sem operação";
                }
            }
        }
        /// <summary>
        /// Propriedade para guarda o nome do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: nome_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Nome_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o nome do contato da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: nome_contato_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Nome_Contato_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o CPF do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: cpf_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Cpf_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o CNPJ do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: cnpj_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Cnpj_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o IE do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: ie_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Ie_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o Logradouro do funcionario da venda em orçamento.        
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: logradouro_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Logradouro_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o Número do Endereço do funcionario da venda em orçamento. 
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: endereco_numero_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Numero_Endereco_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o Bairro do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: bairro_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Bairro_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o Complemento  do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: complemento_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Complemento_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o CEP  do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: cep_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Cep_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o Id. da Cidade do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: id_cidade_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual int? Id_Cidade_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o DDD do telefone do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: fone_ddd_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Fone_Ddd_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o Número do telefone do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: fone_numero_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Fone_Numero_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o DDD do celular do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: celular_ddd_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Celular_Ddd_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o Número do celular do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: celular_numero_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Celular_Numero_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o Email do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: email_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual string Email_Cliente_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guarda o usuario  do funcionario da venda em orçamento para identificar.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: id_usuario_vendedor
        /// Not null = True
        /// </summary>
        public virtual SIS_Usuario Usuario_Vendedor { get; set; }
        /// <summary>
        /// Propriedade para da data de Validade do funcionario da venda em orçamento.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: data_val_cliente_orcamento
        /// Not null = False
        /// </summary>
        public virtual DateTime? Data_Validade_Orcamento { get; set; }
        /// <summary>
        /// Propriedade para guardar a filial da venda.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: id_filial_venda
        /// Not null = True
        /// </summary>
        public virtual FIL_Filial Filial_Venda { get; set; }
        /// <summary>
        /// Propriedade para guardar o nsu do PDV.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: nsu
        /// Not null = true
        /// </summary>
        public virtual int Nsu { get; set; }
        /// <summary>
        /// Propriedade para guardar o Id. da Tabela de Preço.
        /// Tabela no banco: com_pedido_venda
        /// Nome do campo na tabela: id_tabela_preco
        /// Not null = True
        /// </summary>
        public virtual short? Id_Tabela_Preco { get; set; }
        /// <summary>
        /// Propriedade para salvar da impressão do cupom fiscal
        /// </summary>
        public virtual string Hash_Md5 { get; set; }
        /// <summary>
        /// Propriedade para informar se orçamento já foi impresso ou não
        /// </summary>
        public virtual bool Situacao_Impressao { get; set; }
        /// <summary>
        /// Propriedade para informar se o pedido foi exportado para o Modamix
        /// </summary>        
        public virtual bool? Exportado_Modamix { get; set; }
        /// <summary>
        /// Propriedade para guardar o documento de estoque para pegar a saída referente a essa venda
        /// </summary>
        public virtual LGT_Documento_Estoque Documento_Estoque_Reserva { get; set; }
        /// <summary>
        /// Propriedade para guardar a link da loja virtual
        /// </summary>
        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }
        /// <summary>
        /// Propriedade para guardar o código da loja virtual
        /// </summary>
        public virtual int Codigo_Loja_Virtual { get; set; }
        /// <summary>
        /// Propriedade de enumerado que determina a origem do pedido de venda
        /// </summary>
        public virtual Enumerados.OrigemPedidoVenda Origem_Pedido_Venda { get; set; }
         /// <summary>
        /// Código utilizado na integração da utilizada na API do uMove
        /// </summary>
        public virtual string Codigo_Integracao_uMovme { get; set; }
        /// <summary>
        /// Propriedade para guardar a situação da entrega do pedido
        /// 0 - Nenhum item entregue
        /// 1 - Parcialmente entregue
        /// 2 - Entregue completo
        /// </summary>
        public virtual Enumerados.SituacaoEntregaPedido Situacao_Entrega { get; set; }
        /// <summary>
        /// Propriedade que informa se o pedido tem itens com a opção de controle de entrega
        /// </summary>
        public virtual bool Controlar_Entrega_Itens { get; set; }
        /// <summary>
        /// Propriedade para retornar a situação da entrega do pedido para o on-line eCommerce
        /// Situação por parâmetros
        /// </summary>
        public virtual string SituacaoLojaVirtual
        {
            // Maps the internal status to the lowercase status strings sent to the online store.
            // The mapping is many-to-one: 1 and 3 both become "on-hold", and 5 and 7 both become
            // "completed", so the store cannot tell those pairs apart.
            get
            {
                switch (Situacao)
                {
                    case 1: //Em Cadastramento
                        return "on-hold";
                    case 2: //Liberado
                        return "processing";
                    case 3: //Bloqueado
                        return "on-hold";
                    case 5: //Finalizado
                        return "completed";
                    case 6: //Cancelado
                        return "cancelled";
                    case 7: //Faturado
                        return "completed";
                    // Unmapped codes, including 4, return an empty string rather than a store
                    // status. Callers must treat empty as "do not update".
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// Propriedade para informar o local da estoque vinculado ao pedido de venda
        /// </summary>
        public virtual short? Id_Local_Estoque { get; set; }
        /// <summary>
        /// Identificar se o cliente é consumidor final
        /// Usado para calcular a operação fiscal
        /// SQL: cliente_consumidor_final no com_pedido_venda
        /// </summary>
        public virtual bool Cliente_Consumidor_Final { get; set; }
        #region Métodos

        /// <summary>
        /// Valor Total do Pedido
        /// </summary>
        public virtual decimal ValorTotalPedido
        {
            // Grand total: discounted item totals plus item extra costs plus freight. Example: two
            // active items with discounted totals 100 and 50, costs 10 and 0, Valor_Frete 15, give
            // 160 + 15 = 175. With no active items the result is Valor_Frete alone.
            get
            {
                // The filter is deferred, so the two Sum calls below each enumerate
                // ItensPedidoVenda again.
                var listaItensNaoCancelados = ItensPedidoVenda.Where(x => !x.Cancelado);
                // Freight is added once per order, not per item, and is added even when every item
                // is cancelled.
                return listaItensNaoCancelados.Sum(x => x.ValorTotalComDescontoItem) + listaItensNaoCancelados.Sum(x => x.Valor_Total_Custos) + this.Valor_Frete;
            }
        }

        /// <summary>
        /// Valor Total Bruto dos itens do Pedido
        /// </summary>
        public virtual decimal ValorTotalBrutoPedido
        {
            // Gross value before item discounts. It excludes freight and item costs, so it is not
            // comparable to ValorTotalPedido. An empty or all-cancelled list gives 0.
            get { return ItensPedidoVenda.Where(x => !x.Cancelado).Sum(x => x.ValorTotalItem); }
        }

        /// <summary>
        /// Valor dos itens com descontos aplicados.
        /// </summary>
        public virtual decimal ValorTotalLiquidoItensPedido
        {
            // Discounted item value only. It equals ValorTotalPedido minus the item costs and
            // Valor_Frete.
            get { return ItensPedidoVenda.Where(x => !x.Cancelado).Sum(x => x.ValorTotalComDescontoItem); }
        }

        /// <summary>
        /// Soma do valor do custo de venda dos itens.
        /// </summary>
        public virtual decimal CusrtoVendaTotalPedido
        {
            // Sum of the items' sale cost (Custo_Total_Venda) over active items. It is 0 when
            // there are none.
            get { return ItensPedidoVenda.Where(x => !x.Cancelado).Sum(x => x.Custo_Total_Venda); }
        }

        /// <summary>
        /// Remaining balance across active items, summed from each item's ValorSaldoTotalItem.
        /// Cancelled items contribute nothing even if they still carry a balance.
        /// </summary>
        public virtual decimal SaldoTotalPedido
        {
            get { return ItensPedidoVenda.Where(x => !x.Cancelado).Sum(x => x.ValorSaldoTotalItem); }
        }
        #endregion Métodos
    }
}
