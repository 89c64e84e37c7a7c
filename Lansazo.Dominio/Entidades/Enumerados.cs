/*
 * Groups the domain's enumerations as nested types of one class, so code refers to them as
 * Enumerados.Name or through a using static import. Every enum except ModoOperacao and
 * Indicador_IE is backed by short. Many members carry a System.ComponentModel.Description
 * attribute with Portuguese display text, which can be read by reflection; members without one
 * have only their identifier. Values are set explicitly and often skip numbers, so code turning a
 * stored number into an enum should check it with Enum.IsDefined instead of assuming a dense
 * range.
 */
namespace Lansazo.Dominio.Entidades
{
    public class Enumerados
    {       
        /// <summary>
        /// Numbered from 1, so 0 is not a member and a default-initialized field holds an unnamed
        /// value. Only ForaLinha has a Description, giving the spaced label its identifier cannot
        /// hold.
        /// </summary>
        public enum SituacaoProduto : short
        {
            Ativo = 1,
            Inativo = 2,
            [System.ComponentModel.Description("Fora de Linha")]
            ForaLinha = 3,
        }
        /// <summary>
        /// Starts at 0, so a default-initialized value reads as Aberto. SituacaoCaixaComanda uses 1
        /// and 2 for the same two names, so a value cast from one type to the other changes
        /// meaning.
        /// </summary>
        public enum SituacaoCaixa : short
        {
            Aberto = 0,
            Fechado = 1
        }

        /// <summary>
        /// Seven period choices numbered 1 to 7 in order of increasing span, each labelled. The
        /// enum holds no dates. UltimosDozeMeses (6) and UltimoAno (7) are distinct members with
        /// different labels even though both cover a year.
        /// </summary>
        public enum TipoPeriodoData : short
        {
            [System.ComponentModel.Description("Este mês")]
            EsteMes = 1,
            [System.ComponentModel.Description("Último mês")]
            UltimoMes = 2,
            [System.ComponentModel.Description("Últimos 2 meses")]
            UltimosDoisMeses = 3,
            [System.ComponentModel.Description("Últimos 3 meses")]
            UltimosTresMeses = 4,
            [System.ComponentModel.Description("Últimos 6 meses")]
            UltimosSeisMeses = 5,
            [System.ComponentModel.Description("Últimos 12 meses")]
            UltimosDozeMeses = 6,
            [System.ComponentModel.Description("Último ano")]
            UltimoAno = 7,
        }

        /// <summary>
        /// Two values, 1 and 2, without labels, so any displayed text comes from the identifiers. 0
        /// is undefined.
        /// </summary>
        public enum TipoEntidade : short
        {
            PessoaFisica = 1,
            PessoaJuridica = 2
        }

        public enum SituacaoCancelamento : short
        {
            NaoCancelado = 0,
            CanceladoOperacao = 1,
            Todos = 2
        }

        /// <summary>
        /// Eleven members numbered 0 to 10 with no gaps, so default(TipoOperacao) is
        /// VendaNaoConcluida. Every member is labelled. The label for LancamentoValeCredito reads
        /// as a purchase of a credit voucher, so the label and identifier differ.
        /// </summary>
        public enum TipoOperacao : short
        {
            [System.ComponentModel.Description("Venda não concluída")]
            VendaNaoConcluida = 0,
            [System.ComponentModel.Description("Venda")]
            Venda = 1,
            [System.ComponentModel.Description("Recebimento")]
            Recebimento = 2,
            [System.ComponentModel.Description("Lançamento de pagamento")]
            LancamentoPagamento = 3,
            [System.ComponentModel.Description("Lançamento de recebimento")]
            LancamentoRecebimento = 4,
            [System.ComponentModel.Description("Recebimento de suprimento")]
            RecebimentoSuprimento = 5,
            [System.ComponentModel.Description("Pagamento de suprimento")]
            PagamentoSuprimento = 6,
            [System.ComponentModel.Description("Sangria")]
            Sangria = 7,
            [System.ComponentModel.Description("Recebimento não concluído")]
            RecebimentoNaoConcluido = 8,
            [System.ComponentModel.Description("Compra de vale crédito")]
            LancamentoValeCredito = 9,
            [System.ComponentModel.Description("Emissão de Pedido de Venda")]
            EmissaoPedidoVenda = 10
        }

        /// <summary>
        /// Entrada is 0 and Saida is 1, so the default is Entrada. TipoOperacaoEntradaSaida,
        /// TipoOperacaoNop and TipoDocumentoEstoque put Entrada at 1 and Saida at 2, so converting
        /// between them is not a plain cast.
        /// </summary>
        public enum OperacaoNotaFiscal : short
        {
            [System.ComponentModel.Description("Entrada")]
            Entrada = 0,
            [System.ComponentModel.Description("Saída")]
            Saida = 1
        }

        /// <summary>
        /// Six freight modes numbered 1 to 6, each labelled. TipoFretePedidoVenda repeats the same
        /// values and labels and renames only members 1 and 2, so a cast between the two keeps the
        /// meaning. TipoFrete has just two members.
        /// </summary>
        public enum TipoFreteNotaFiscal : short
        {
            [System.ComponentModel.Description("Contratação do Frete por conta do Remetente (CIF)")]
            PorContaEmitente = 1,
            [System.ComponentModel.Description("Contratação do Frete por conta do Destinatário (FOB)")]
            PorContaDestinatarioRemetente = 2,
            [System.ComponentModel.Description("Contratação do Frete por conta de Terceiros")]
            PorContaTerceiros = 3,
            [System.ComponentModel.Description("Sem Ocorrência de Transporte")]
            SemCobrancaFrete = 4,
            [System.ComponentModel.Description("Transporte Próprio por conta do Remetente")]
            ProprioPorContaRemetente = 5,
            [System.ComponentModel.Description("Transporte Próprio por conta do Destinatário")]
            ProprioPorContaDestinatario = 6,
        }

        /// <summary>
        /// NaoImprimir is 0 and so is the default. NuncaImprimir (2) is a second non-printing
        /// member with its own label. A check that tests only for Imprimir treats both the same.
        /// </summary>
        public enum ImprimirItemPreVenda : short
        {
            [System.ComponentModel.Description("Não imprimir")]
            NaoImprimir = 0,
            [System.ComponentModel.Description("Imprimir")]
            Imprimir = 1,
            [System.ComponentModel.Description("Nunca Imprimir")]
            NuncaImprimir = 2
        }

        /// <summary>
        /// Label printer languages 1 to 3. TipoLinguagemEtiqueta declares the same three members
        /// with the same values and labels, so a cast between the two keeps the meaning.
        /// </summary>
        public enum LinguagemEtiqueta : short
        {
            [System.ComponentModel.Description("PPLA")]
            PPLA = 1,
            [System.ComponentModel.Description("PPLB")]
            PPLB = 2,
            [System.ComponentModel.Description("EPL")]
            EPL = 3
        }

        /// <summary>
        /// Form kinds 1 to 7. NotaFiscal and Duplicata have no label. The 80mm label belongs to
        /// Comprovante, and Comprovante_detalhado is labelled as an A4 invoice, so text shown to
        /// users should come from the attribute, not the identifier.
        /// </summary>
        public enum TipoFormulario : short
        {
            NotaFiscal = 1,
            Duplicata = 2,
            [System.ComponentModel.Description("Comprovante 80mm")]
            Comprovante = 3,
            [System.ComponentModel.Description("Comprovante simplificado com ficha para itens")]
            Comprovante_simplificado_com_ficha_itens = 4,
            [System.ComponentModel.Description("Nota Fiscal tamanho A4")]
            Comprovante_detalhado = 5,
            [System.ComponentModel.Description("Comprovante 58mm")]
            Comprovante_58mm = 6,
            [System.ComponentModel.Description("Comprovante 80mm simplificado")]
            Comprovante_80mm_simplificado = 7,
        }


        
        /// <summary>
        /// Ten emission origins 1 to 10, without labels. TipoOrigemEmissaoNfe reuses several of
        /// these names with other numbers, for example Comanda is 7 here but 6 there and
        /// ConsignacaoSaida is 10 here but 7 there.
        /// </summary>
        public enum TipoEmissao : short
        {
            Normal = 1,
            FaturamentoPedido = 2,
            Faturamento = 3,
            DevolucaoVenda = 4,
            OrdemServico = 5,
            DevolucaoCompra = 6,
            Comanda = 7,
            ConsignacaoRetorno = 8,
            ConsignacaoVenda = 9,
            ConsignacaoSaida = 10

        }

        /// <summary>
        /// Same numbers as SituacaoProduto (1, 2, 3) with feminine identifiers and no labels. A
        /// cast between the two keeps positions but not names.
        /// </summary>
        public enum SituacaoVariacao : short
        {
            Ativa = 1,
            Inativa = 2,
            ForaLinha = 3
        }

        /// <summary>
        /// Product attribute kinds 1 to 4, each labelled. 0 is undefined, so an unset field does
        /// not match any member.
        /// </summary>
        public enum TipoAtributo : short
        {
            [System.ComponentModel.Description("Marca")]
            Marca = 1,
            [System.ComponentModel.Description("Classificação")]
            Classificacao = 2,
            [System.ComponentModel.Description("Genêro")]
            Genero = 3,
            [System.ComponentModel.Description("Modelo")]
            Modelo = 4,
        }

        /// <summary>
        /// NaoPossui is 0, so a default value means no variation. TipoVariacaoProduto repeats these
        /// three members and values exactly.
        /// </summary>
        public enum TipoVariacao : short
        {
            NaoPossui = 0,
            VariacaoSimples = 1,
            VariacaoComposta = 2
        }

        /// <summary>
        /// Priorities are spaced 1, 5 and 10, so comparing the numbers orders them from low to
        /// high. A cast from an arbitrary short such as 3 gives an unnamed value.
        /// PrioridadeOrdemServico uses 0, 1 and 2 for similar names.
        /// </summary>
        public enum TarefaPrioridade : short
        {
            Baixa = 1,
            Media = 5,
            Alta = 10
        }

        /// <summary>
        /// Task states 1 to 3 without labels. 0 is undefined.
        /// </summary>
        public enum TarefaSituacao : short
        {
            Pendente = 1,
            Finalizada = 2,
            Cancelada = 3
        }

        /// <summary>
        /// Appointment statuses 1 to 6, each labelled. The numeric order is the declaration order,
        /// ending with Reservado at 6.
        /// </summary>
        public enum StatusAgendamento : short
        {
            [System.ComponentModel.Description("Agendado")]
            Agendado = 1,
            [System.ComponentModel.Description("Ausente")]
            Ausente = 2,
            [System.ComponentModel.Description("Presente")]
            Presente = 3,
            [System.ComponentModel.Description("Finalizado")]
            Finalizado = 4,
            [System.ComponentModel.Description("Desmarcado")]
            Desmarcado = 5,
            [System.ComponentModel.Description("Reservado")]
            Reservado = 6,
        }

        /// <summary>
        /// Two home-screen shortcut groups, 1 and 2, each labelled.
        /// </summary>
        public enum TipoAtalhoTelaInicial : short
        {
            [System.ComponentModel.Description("Administrativo")]
            Administrativo = 1,
            [System.ComponentModel.Description("Relatórios")]
            Relatorios = 2
        }

        /// <summary>
        /// Seven grouping choices for the tax summary report, 1 to 7, each labelled. Produto and
        /// Listagem_Produto are separate values with different labels.
        /// </summary>
        public enum AgrupamentoRelatorioResumoImpostos : short
        {
            [System.ComponentModel.Description("Data")]
            Data = 1,
            [System.ComponentModel.Description("Produtos")]
            Produto = 2,
            [System.ComponentModel.Description("Listagem Produtos")]
            Listagem_Produto = 3,
            [System.ComponentModel.Description("Filial")]
            Filial = 4,
            [System.ComponentModel.Description("NOP")]
            Nop = 5,
            [System.ComponentModel.Description("Impostos")]
            Impostos = 6,
            [System.ComponentModel.Description("CST de imposto")]
            Cst_Imposto = 7
        }

        /// <summary>
        /// Four product report kinds, 1 to 4, each labelled.
        /// </summary>
        public enum TipoRelatorioProduto : short
        {
            [System.ComponentModel.Description("Listagem geral de produto")]
            ListagemProduto = 1,
            [System.ComponentModel.Description("Lista de preços")]
            ListaPreco = 2,
            [System.ComponentModel.Description("Lista de preços com imagem")]
            ListaPrecoImagem = 3,
            [System.ComponentModel.Description("Lote e Validade")]
            LoteValidade = 4,            
        }

        /// <summary>
        /// Two cash-flow report layouts, 1 and 2. Each label sets two things side by side with an
        /// "x".
        /// </summary>
        public enum TipoRelatorioFluxoCaixa : short
        {
            [System.ComponentModel.Description("Entrada x Saídas")]
            EntradasESaidas = 1,
            [System.ComponentModel.Description("Previsto x Realizado")]
            PrevistoPorRealizado = 2
        }

        /// <summary>
        /// Fifteen sales-analysis reports numbered 1 to 15 with no gaps, each labelled. TicketMedio
        /// is 1 here but 3 in TipoRelatorioAnaliseProduto, so equal names do not mean equal
        /// numbers.
        /// </summary>
        public enum TipoRelatorioAnaliseVenda : short
        {
            [System.ComponentModel.Description("Ticket médio")]
            TicketMedio = 1,
            [System.ComponentModel.Description("Por faixa de horários")]
            FaixaHorario = 2,
            [System.ComponentModel.Description("Curva de clientes por valor")]
            CurvaClienteValor = 3,
            [System.ComponentModel.Description("Curva de produtos por valor")]
            CurvaProdutoValor = 4,
            [System.ComponentModel.Description("Curva de produtos por valor de lucro bruto")]
            CurvaProdutoLucro = 5,
            [System.ComponentModel.Description("Curva de produtos por percentual lucro bruto")]
            CurvaProdutoLucroPercentual = 6,
            [System.ComponentModel.Description("Curva de produtos por quantidade")]
            CurvaProdutoQuantidade = 7,
            [System.ComponentModel.Description("Vendas por meio de pagamento")]
            VendasPorMeioPagamento = 8,
            [System.ComponentModel.Description("Vendas por operadora de cartão")]
            VendasPorOperadoraCartao = 9,
            [System.ComponentModel.Description("Produtos por tipo de preço")]
            VendasTipoPreco = 10,
            [System.ComponentModel.Description("Análise de promoções")]
            AnalisePromocoes = 11,
            [System.ComponentModel.Description("Análise de tabela preço")]
            AnaliseTabelaPreco = 12,
            [System.ComponentModel.Description("Comparativo mensal")]
            ComparativoMensal = 13,
            [System.ComponentModel.Description("Frequência de clientes")]
            Frequencia_cliente = 14,
            [System.ComponentModel.Description("Última compra de clientes")]
            Clientes_Ultima_Compra = 15
        }

        /// <summary>
        /// Six product-analysis reports, 1 to 6, each labelled. UltimaVendaProdutos is labelled
        /// only "Última venda".
        /// </summary>
        public enum TipoRelatorioAnaliseProduto : short
        {
            [System.ComponentModel.Description("Vendas gerais")]
            VendaGeral = 1,
            [System.ComponentModel.Description("Lucratividade")]
            Lucratividade = 2,
            [System.ComponentModel.Description("Ticket médio")]
            TicketMedio = 3,
            [System.ComponentModel.Description("Descontos")]
            Descontos = 4,
            [System.ComponentModel.Description("Última venda")]
            UltimaVendaProdutos = 5,
            [System.ComponentModel.Description("Giro de estoque")]
            GiroEstoque = 6
        }

        /// <summary>
        /// Seven grouping choices for the general purchases report, 1 to 7, each labelled.
        /// </summary>
        public enum AgrupamentoRelComprasGeral : short
        {
            [System.ComponentModel.Description("Data")]
            Data = 1,
            [System.ComponentModel.Description("Produto")]
            Produto = 2,
            [System.ComponentModel.Description("Fornecedor")]
            Fornecedor = 3,
            [System.ComponentModel.Description("Filial")]
            Filial = 4,
            [System.ComponentModel.Description("Nota Fiscal")]
            Nota_Fiscal = 5,
            [System.ComponentModel.Description("Hierarquia")]
            Hierarquia = 6,
            [System.ComponentModel.Description("Marca")]
            Marca = 7
        }

        /// <summary>
        /// Three grouping choices, each labelled. The ContaContabil and CentroCusto labels match
        /// those in AgrupamentoRelFinanceiroGeral, where the same names are 4 and 5 rather than 2
        /// and 3.
        /// </summary>
        public enum AgrupamentoRelFluxoCaixa : short
        {
            [System.ComponentModel.Description("Data")]
            Data = 1,
            [System.ComponentModel.Description("Conta Contábil")]
            ContaContabil = 2,
            [System.ComponentModel.Description("Centro de custo / receita")]
            CentroCusto = 3
        }

        //Financeiro
        public enum OperacaoDocFinanceiro : short
        {
            /// <summary>
            /// Two members, Mais = 1 and Menos = 2, without labels. OperacaoDevolucaoVenda declares
            /// the identical pair.
            /// </summary>
            Mais = 1,
            Menos = 2
        }

        /// <summary>
        /// Financial document states 1 to 3 without labels. 0 is undefined.
        /// </summary>
        public enum SituacaoDocFinanceiro : short
        {
            Aberto = 1,
            Quitado = 2,
            Estornado = 3
        }

        /// <summary>
        /// Four date kinds, each labelled: Vencimento 1, Emissao 2, Cadastro 3, Quitacao 4.
        /// TipoRegimeApuracaoFinanceiro numbers the shared names differently.
        /// </summary>
        public enum TipoDataDocumentoFinanceiro : short
        {
            [System.ComponentModel.Description("Vencimento")]
            Vencimento = 1,
            [System.ComponentModel.Description("Emissão")]
            Emissao = 2,            
            [System.ComponentModel.Description("Cadastro")]
            Cadastro = 3,
            [System.ComponentModel.Description("Quitação")]
            Quitacao = 4
        }

        /// <summary>
        /// Eight grouping choices for the general financial report, 1 to 8, each labelled.
        /// </summary>
        public enum AgrupamentoRelFinanceiroGeral : short
        {
            [System.ComponentModel.Description("Entidade")]
            Entidade = 1,
            [System.ComponentModel.Description("Data")]
            Data = 2,
            [System.ComponentModel.Description("Documento")]
            Documento = 3,
            [System.ComponentModel.Description("Conta Contábil")]
            ContaContabil = 4,
            [System.ComponentModel.Description("Centro de custo / receita")]
            CentroCusto = 5,
            [System.ComponentModel.Description("Tipo de ocorrência")]
            TipoOcorrencia = 6,
            [System.ComponentModel.Description("Mensal por conta")]
            Mensal_Conta = 7,
            [System.ComponentModel.Description("Balancete")]
            Balancete = 8
        }

        /// <summary>
        /// Two scale indicators, 1 and 2, each labelled. Labels and identifiers differ in wording.
        /// </summary>
        public enum IndicadorEscala : short
        {
            [System.ComponentModel.Description("Escala Relevante")]
            ProduzidoEscalaRelevante = 1,
            [System.ComponentModel.Description("Escala NÃO Relevante")]
            ProduzidoEscalaNaoRelevante = 2
        }

        /// <summary>
        /// Sim (1) has no label and Nao (2) has one, so only Nao gets accented display text.
        /// TipoSimNao uses the same 1/2 pair with both members labelled.
        /// </summary>
        public enum IndicadorIncentivoFiscal : short
        {
            Sim = 1,
            [System.ComponentModel.Description("Não")]
            Nao = 2
        }

        /// <summary>
        /// Commission group kinds 1 to 4, each labelled.
        /// </summary>
        public enum TipoGrupoComissao : short
        {
            [System.ComponentModel.Description("Vendedor")]
            Vendedor = 1,
            [System.ComponentModel.Description("Representante")]
            Representante = 2,
            [System.ComponentModel.Description("Guia")]
            Guia = 3,
            [System.ComponentModel.Description("Funcionário")]
            Funcionario = 4,
        }

        /// <summary>
        /// Four summary report areas, 1 to 4, each labelled.
        /// </summary>
        public enum TipoRelatorioSumarioGeral : short
        {
            [System.ComponentModel.Description("Vendas")]
            Vendas = 1,
            [System.ComponentModel.Description("Compras")]
            Compras = 2,
            [System.ComponentModel.Description("Financeiro")]
            Financeiro = 3,
            [System.ComponentModel.Description("Estoque")]
            Estoque = 4
        }

        /// <summary>
        /// Loyalty point movement kinds 1 to 5, each labelled. Label and identifier wording differ
        /// for several members.
        /// </summary>
        public enum TipoUsoFidelidade : short
        {
            [System.ComponentModel.Description("Compra de mercadorias")]
            CompraCliente = 1,
            [System.ComponentModel.Description("Resgate de pontos")]
            UsoPontosCliente = 2,
            [System.ComponentModel.Description("Estorno de compra")]
            Estorno = 3,
            [System.ComponentModel.Description("Retorno de pontuação")]
            RetornoPontos = 4,
            [System.ComponentModel.Description("Zeramento de pontos expirados")]
            ZeramentoPontosExpirados = 5
        }

        /// <summary>
        /// Two grouping choices for the loyalty report, each labelled.
        /// </summary>
        public enum AgrupamentoRelFidelidade : short
        {
            [System.ComponentModel.Description("Cliente")]
            Cliente = 1,
            [System.ComponentModel.Description("Data")]
            Data = 2
        }

        /// <summary>
        /// Six grouping choices for the consignment report, 1 to 6, each labelled.
        /// </summary>
        public enum AgrupamentoRelConsignacao : short
        {
            [System.ComponentModel.Description("Cliente")]
            Cliente = 1,
            [System.ComponentModel.Description("Produto")]
            Produto = 2,
            [System.ComponentModel.Description("Consignação")]
            Consignacao = 3,
            [System.ComponentModel.Description("Data")]
            Data = 4,
            [System.ComponentModel.Description("Vendedor")]
            Vendedor = 5,
            [System.ComponentModel.Description("Representante")]
            Representante = 6,
        }

        /// <summary>
        /// Eleven grouping choices for the general sales report, 1 to 11, each labelled.
        /// </summary>
        public enum AgrupamentoRelVendasGeral : short
        {
            [System.ComponentModel.Description("Data")]
            Data = 1,
            [System.ComponentModel.Description("Produto")]
            Produto = 2,
            [System.ComponentModel.Description("Produto Detalhado")]
            Produto_Detalhado = 3,
            [System.ComponentModel.Description("Cliente")]
            Cliente = 4,
            [System.ComponentModel.Description("Filial")]
            Filial = 5,
            [System.ComponentModel.Description("Hierarquia")]
            Hierarquia = 6,
            [System.ComponentModel.Description("Marca")]
            Marca = 7,
            [System.ComponentModel.Description("Fornecedor")]
            Fornecedor = 8,
            [System.ComponentModel.Description("Vendedor")]
            Vendedor = 9,
            [System.ComponentModel.Description("Número de série")]
            NumeroSerie = 10,
            [System.ComponentModel.Description("Lotes e validade")]
            LotesValidade = 11,
        }

        /// <summary>
        /// Payment means with gaps: 1 to 5, 10 to 13, 15 to 19, then 90 and 99. The values 6 to 9
        /// and 14 are undefined, so a stored number should be checked with Enum.IsDefined. Dinheiro
        /// and Cheque have no label. Finalizador numbers similar means differently, for example a
        /// credit card is 3 here and 4 there.
        /// </summary>
        public enum MeioPagamento : short
        {
            Dinheiro = 1,
            Cheque = 2,
            [System.ComponentModel.Description("Cartão de Crédito")]
            CartaoCredito = 3,
            [System.ComponentModel.Description("Cartão de Débito")]
            CartaoDebio = 4,
            [System.ComponentModel.Description("Crédito Loja")]
            CreditoLoja = 5,
            [System.ComponentModel.Description("Vale Alimentação")]
            ValeAlimentacao = 10,
            [System.ComponentModel.Description("Vale Refeição")]
            ValeRefeicao = 11,
            [System.ComponentModel.Description("Vale Presente")]
            ValePresente = 12,
            [System.ComponentModel.Description("Vale Combustível")]
            ValeCombustivel = 13,
            [System.ComponentModel.Description("Boleto Bancário")]
            BoletoBancario = 15,
            [System.ComponentModel.Description("Depósito Bancário")]
            DepositoBancario = 16,
            [System.ComponentModel.Description("Pagamento Instantâneo (PIX)")]
            PIX = 17,
            [System.ComponentModel.Description("Transferência bancária")]
            TransferenciaBancaria = 18,
            [System.ComponentModel.Description("Programa de fidelidade, Cashback, Crédito Virtual")]
            FidelidadeCreditoVirtual = 19,
            [System.ComponentModel.Description("Sem Pagamento")]
            SemPagamento = 90,
            [System.ComponentModel.Description("Outros")]
            Outros = 99,
        }

        /// <summary>
        /// Two entry directions, 1 and 2, without labels.
        /// </summary>
        public enum TipoOperacaoLancamentoCaixaComanda : short
        {
            Entrada = 1,
            Saida = 2
        }

        /// <summary>
        /// Aberto is 1 and Fechado is 2, unlike SituacaoCaixa, where they are 0 and 1.
        /// </summary>
        public enum SituacaoCaixaComanda : short
        {
            Aberto = 1,
            Fechado = 2
        }

        /// <summary>
        /// Eleven entry kinds, 1 to 11. Only the reversal and credit-voucher members (8 to 11)
        /// carry labels; 1 to 7 show their identifiers.
        /// </summary>
        public enum TipoLancamentoCaixaComanda : short
        {
            Abertura = 1,
            Venda = 2,
            Suprimento = 3,
            Sangria = 4,
            Fechamento = 5,
            Recebimento = 6,
            Pacote = 7,
            [System.ComponentModel.Description("Estorno de venda")]
            EstornoVenda = 8,
            [System.ComponentModel.Description("Vale crédito")]
            ValeCredito = 9,
            [System.ComponentModel.Description("Estorno de pacote")]
            EstornoPacote = 10,
            [System.ComponentModel.Description("Estorno de vale crédito")]
            EstornoValeCredito = 11
        }

        /// <summary>
        /// Order states 1 to 6. The first three have no label; the three billed states have labels
        /// that spell out what was billed.
        /// </summary>
        public enum SituacaoComanda : short
        {
            Aberta = 1,
            Finalizada = 2,
            Cancelada = 3,
            [System.ComponentModel.Description("Serviços Faturados")]
            Servicos_Faturados = 4,
            [System.ComponentModel.Description("Produtos Faturados")]
            Produtos_Faturados = 5,
            [System.ComponentModel.Description("Produtos e Serviços Faturados")]
            Produtos_Servicos_Faturados = 6
        }        

        /// <summary>
        /// Item states 1 to 4 without labels. 0 is undefined.
        /// </summary>
        public enum SituacaoItemComanda : short
        {
            Aberto = 1,
            Andamento = 2,
            Concluido = 3,
            Entregue = 4,
        }

        /// <summary>
        /// Six price kinds, 1 to 6, each labelled. PrecoVendaAtacado is 4 here but 2 in
        /// TipoPrecoVenda, so a cast between the two changes meaning.
        /// </summary>
        public enum TipoPreco : short
        {
            [System.ComponentModel.Description("Preço de aquisição")]
            PrecoAquisicao = 1,
            [System.ComponentModel.Description("Preço de custo")]
            PrecoCusto = 2,
            [System.ComponentModel.Description("Preço de venda varejo")]
            PrecoVenda = 3,
            [System.ComponentModel.Description("Preço de venda atacado")]
            PrecoVendaAtacado = 4,
            [System.ComponentModel.Description("Preço de aquisição Médio")]
            PrecoAquisicaoMedio = 5,
            [System.ComponentModel.Description("Preço de custo Médio")]
            PrecoCustoMedio = 6
        }

        /// <summary>
        /// Eleven e-mail purposes, 1 to 11, each labelled.
        /// </summary>
        public enum TipoEmail : short
        {
            [System.ComponentModel.Description("Pedido de vendas")]
            PedidoVendas = 1,
            [System.ComponentModel.Description("Nota fiscal eletrônica")]
            NotaFiscalEletronica = 2,
            [System.ComponentModel.Description("Ordem de Serviço")]
            OrdemServico = 3,
            [System.ComponentModel.Description("Ordem de Compra")]
            OrdemCompra = 4,
            [System.ComponentModel.Description("Devolução de venda")]
            Devolucao = 5,
            [System.ComponentModel.Description("Consignação de venda")]
            Consignacao = 6,
            [System.ComponentModel.Description("Manifesto de Documento Eletrônico")]
            MDFe = 7,
            [System.ComponentModel.Description("Boleto de documento a receber")]
            BoletoDocumentoReceber = 8,
            [System.ComponentModel.Description("Nota fiscal de serviço eletrônica")]
            NotaFiscalDeServicoEletronica = 9,
            [System.ComponentModel.Description("Cobrança PIX")]
            Cobranca_Pix = 10,
            [System.ComponentModel.Description("Dados para contabilidade")]
            Dados_Contabilidade = 11

        }

        /// <summary>
        /// Seven e-mail account groups, 1 to 7, each labelled.
        /// </summary>
        public enum TipoContaEmail : short
        {
            [System.ComponentModel.Description("Geral")]
            Geral = 1,
            [System.ComponentModel.Description("Entidades")]
            Entidades = 2,
            [System.ComponentModel.Description("Logística")]
            Logistica = 3,
            [System.ComponentModel.Description("Comercial")]
            Comercial = 4,
            [System.ComponentModel.Description("Fiscal")]
            Fiscal = 5,
            [System.ComponentModel.Description("Financeiro")]
            Financeiro = 6,
            [System.ComponentModel.Description("Serviços")]
            Servicos = 7,
        }

        /// <summary>
        /// Two freight choices, each labelled with who bears the cost. Only values 1 and 2 exist
        /// here, while TipoFreteNotaFiscal has six.
        /// </summary>
        public enum TipoFrete : short
        {
            [System.ComponentModel.Description("CIF - Por conta do fornecedor")]
            CIF = 1,
            [System.ComponentModel.Description("FOB - Por conta do comprador")]
            FOB = 2
        }

        /// <summary>
        /// Three sales-order date kinds, each labelled. The identifiers for 2 and 3 are spelled
        /// PevisaoEntrega and must be used as spelled.
        /// </summary>
        public enum TipoDataPedidoVenda : short
        {
            [System.ComponentModel.Description("Geração")]
            Geracao = 1,
            [System.ComponentModel.Description("Previsão de entrega inicial")]
            PevisaoEntregaInicial = 2,
            [System.ComponentModel.Description("Previsão de entrega final")]
            PevisaoEntregaFinal = 3
        }

        /// <summary>
        /// Three invoice date kinds, 1 to 3, each labelled.
        /// </summary>
        public enum TipoDataNotaFiscal : short
        {
            [System.ComponentModel.Description("Emissão")]
            Emissao = 1,
            [System.ComponentModel.Description("Lançamento")]
            Lancamento = 2,
            [System.ComponentModel.Description("Entrada/Saída")]
            EntradaSaida = 3
        }

        /// <summary>
        /// Three purchase-order date kinds, 1 to 3, each labelled.
        /// </summary>
        public enum TipoDataOrdemCompra : short
        {
            [System.ComponentModel.Description("Emissão")]
            Emissao = 1,
            [System.ComponentModel.Description("Previsão de entrega")]
            Previsao_Entrega = 2,
            [System.ComponentModel.Description("Entrega real")]
            Entrega_Real = 3
        }

        /// <summary>
        /// Four product date kinds, 1 to 4, each labelled.
        /// </summary>
        public enum TipoDataProduto : short
        {
            [System.ComponentModel.Description("Cadastro")]
            DataCadastro = 1,
            [System.ComponentModel.Description("Alteração")]
            DataAlteracao = 2,
            [System.ComponentModel.Description("Alteração preço venda")]
            DataAlteracaoPrecoVenda = 3,
            [System.ComponentModel.Description("Alteração preço atacado")]
            DataAlteracaoPrecoAtacado = 4
        }

        /// <summary>
        /// Two date kinds for fiscal classification, each labelled.
        /// </summary>
        public enum TipoDataClassificacaoFiscal : short
        {
            [System.ComponentModel.Description("Data Inclusão")]
            DataInclusao = 1,
            [System.ComponentModel.Description("Data Atualização")]
            DataAtualizacao = 2,
        }

        /// <summary>
        /// Five consignment date kinds, 1 to 5, each labelled.
        /// </summary>
        public enum TipoDataConsignacao : short
        {
            [System.ComponentModel.Description("Cadastro")]
            Cadastro = 1,
            [System.ComponentModel.Description("Cancelamento")]
            Cancelamento = 2,
            [System.ComponentModel.Description("Previsão devolução")]
            PrevisaoDevolucao = 3,
            [System.ComponentModel.Description("Finalização")]
            Finalizacao = 4,
            [System.ComponentModel.Description("Retirada")]
            Retirada = 5,
        }

        /// <summary>
        /// Consignment states 1 to 7, each labelled. Pedido (7) is labelled as an order having been
        /// generated.
        /// </summary>
        public enum SituacaoConsignacaoVenda : short
        {
            [System.ComponentModel.Description("Liberada")]
            Liberada = 1,
            [System.ComponentModel.Description("Cancelada")]
            Cancelada = 2,
            [System.ComponentModel.Description("Enviada ao cliente")]
            EnviadaCliente = 3,
            [System.ComponentModel.Description("Retorno do cliente")]
            RetornoCliente = 4,
            [System.ComponentModel.Description("Aguardando finalização")]
            AguardandoFinalizacao = 5,
            [System.ComponentModel.Description("Finalizada")]
            Finalizada = 6,
            [System.ComponentModel.Description("Pedido gerado")]
            Pedido = 7
        }

        /// <summary>
        /// Eight print layouts, 1 to 8, each labelled. Odd values are views and even values are
        /// receipts of the same variant, for example 5 and 6 both show items by state.
        /// </summary>
        public enum TipoImpressaoConsignacao : short
        {
            [System.ComponentModel.Description("Visualizar")]
            Visualizar = 1,
            [System.ComponentModel.Description("Visualizar detalhado")]
            Visualizar_Detalhado = 2,
            [System.ComponentModel.Description("Comprovante")]
            Comprovante = 3,
            [System.ComponentModel.Description("Comprovante detalhado")]
            Comprovante_Detalhado = 4,
            [System.ComponentModel.Description("Visualizar Itens Situação")]
            Visualizar_Itens_Situacao = 5,
            [System.ComponentModel.Description("Comprovante Itens Situação")]
            Comprovante_Itens_Situacao = 6,
            [System.ComponentModel.Description("Itens devolvidos")]
            Visualizar_Itens_Devolvidos = 7,
            [System.ComponentModel.Description("Comprovante itens devolvidos")]
            Comprovante_Itens_Devolvidos = 8
        }

        /// <summary>
        /// Modules with values 1, 2 and 5 to 11; 3 and 4 are undefined. Pedido_venda (5) and
        /// Operacao_pdv (7) carry the same numbers in LogAcoesModulos, and Ordem_servico (11)
        /// matches TipoOrigemTarefa.
        /// </summary>
        public enum ModuloAprovacaoAcoes : short
        {
            [System.ComponentModel.Description("Produto")]
            Produto = 1,
            [System.ComponentModel.Description("Consignação de venda")]
            Consignacao = 2,            
            [System.ComponentModel.Description("Pedido de venda")]
            Pedido_venda = 5,
            [System.ComponentModel.Description("Pré-venda")]
            Pre_venda = 6,
            [System.ComponentModel.Description("Operacao PDV")]
            Operacao_pdv = 7,
            [System.ComponentModel.Description("Nota Fiscal")]
            Nota_fiscal = 8,
            [System.ComponentModel.Description("Documento a pagar")]
            Documentos_pagar = 9,
            [System.ComponentModel.Description("Documento a receber")]
            Documentos_receber = 10,
            [System.ComponentModel.Description("Ordem de serviço")]
            Ordem_servico = 11
        }

        /// <summary>
        /// Declaration order differs from numeric order: after 1 to 5 come 15, 9, 6, 7, 8, then 10
        /// to 14. Each value from 1 to 15 is used once, so code should rely on the value, not on
        /// the position.
        /// </summary>
        public enum AcaoAprovacaoAcoes : short
        {
            [System.ComponentModel.Description("Alterar tipo de preço")]
            Alterar_Tipo_Preco = 1,
            [System.ComponentModel.Description("Desconto")]
            Desconto = 2,
            [System.ComponentModel.Description("Alterar valor unitário")]
            Alterar_Val_Unitario_Item = 3,
            [System.ComponentModel.Description("Desbloquear módulo")]
            Desbloquear_Modulo = 4,
            [System.ComponentModel.Description("Alterar item PDV/Faturamento")]
            Alterar_Item_Pdv = 5,
            [System.ComponentModel.Description("Recebimento PDV")]
            Recebimento_Pdv = 15,
            [System.ComponentModel.Description("Lançamento PDV")]
            Lancamento_Pdv = 9,
            [System.ComponentModel.Description("Consultar produto no PDV")]
            Consultar_Produto_Pdv = 6,
            [System.ComponentModel.Description("Parcelamento")]
            Limite_Parcelas_Parcelamento = 7,
            [System.ComponentModel.Description("Limite de crédito")]
            Limite_Credito = 8,
            [System.ComponentModel.Description("Cancelamento")]
            Cancelamento = 10,
            [System.ComponentModel.Description("Abrir gaveta")]
            Abrir_Gaveta = 11,
            [System.ComponentModel.Description("Cancelamento item")]
            Cancelamento_item = 12,
            [System.ComponentModel.Description("Acréscimo PDV")]
            Acrescimo_Pdv = 13,
            [System.ComponentModel.Description("Gerar pendêcia cliente")]
            Incluir_Pendencia_Cliente = 14
        }

        /// <summary>
        /// Approval states 1 to 4, plus Ignorada at 99, each labelled. 0 is undefined.
        /// </summary>
        public enum SituacaoAprovacaoAcao : short
        {
            [System.ComponentModel.Description("Pendente")]
            Pendente = 1,
            [System.ComponentModel.Description("Cancelada Requisitante")]
            CanceladaRequisitante = 2,
            [System.ComponentModel.Description("Não aprovada")]
            NaoAprovada = 3,
            [System.ComponentModel.Description("Aprovada")]
            Aprovada = 4,
            [System.ComponentModel.Description("Ignorada")]
            Ignorada = 99
        }

        /// <summary>
        /// Two approval date kinds, each labelled. The label for Requisicao has no accent.
        /// </summary>
        public enum TipoDataAprovacaoAcao : short
        {
            [System.ComponentModel.Description("Requisicao")]
            Requisicao = 1,
            [System.ComponentModel.Description("Aprovação")]
            Aprovacao = 2
        }

        /// <summary>
        /// Receipt delivery choices 1 to 4, plus Nenhuma_acao at 99, each labelled.
        /// SelecionarImpressoEmail is labelled as a choice between printing and sharing.
        /// </summary>
        public enum TipoComprovanteFinalizacaoPdv : short
        {
            [System.ComponentModel.Description("Impresso")]
            Impresso = 1,
            [System.ComponentModel.Description("E-mail")]
            Email = 2,
            [System.ComponentModel.Description("WhatsApp")]
            WhatsApp = 3,
            [System.ComponentModel.Description("Selecionar entre impresso ou compartilhar")]
            SelecionarImpressoEmail = 4,
            [System.ComponentModel.Description("Nenhuma ação")]
            Nenhuma_acao = 99
        }

        /// <summary>
        /// Two account indicators, 1 and 2, each labelled.
        /// </summary>
        public enum IndicadorConta : short
        {
            [System.ComponentModel.Description("Sintética")]
            Sintetica = 1,
            [System.ComponentModel.Description("Analítica")]
            Analitica = 2
        }

        /// <summary>
        /// Account natures 1 to 5 plus Outras at 9, each labelled. The values 6 to 8 are undefined.
        /// </summary>
        public enum TipoNaturezaConta : short
        {
            [System.ComponentModel.Description("Contas de ativo")]
            ContasAtivo = 1,
            [System.ComponentModel.Description("Contas de passivo")]
            ContasPassivo = 2,
            [System.ComponentModel.Description("Patrimônio líquido")]
            PatrimonioLiquido = 3,
            [System.ComponentModel.Description("Contas de resultado")]
            ContasResultado = 4,
            [System.ComponentModel.Description("Contas de compensação")]
            ContasCompensacao = 5,
            [System.ComponentModel.Description("Outras")]
            Outras = 9
        }

        /// <summary>
        /// Two center kinds, 1 and 2, each labelled.
        /// </summary>
        public enum TipoCentroCusto : short
        {
            [System.ComponentModel.Description("Custo")]
            Custo = 1,
            [System.ComponentModel.Description("Receita")]
            Receita = 2
        }

        /// <summary>
        /// Five production-order date kinds, 1 to 5, each labelled.
        /// </summary>
        public enum TipoDataOrdemProducao : short
        {
            [System.ComponentModel.Description("Cadastro")]
            Cadastro = 1,
            [System.ComponentModel.Description("Alteração")]
            Alteracao = 2,
            [System.ComponentModel.Description("Previsão Finalização")]
            Previsao_Finalizacao = 3,
            [System.ComponentModel.Description("Finalização")]
            Finalizacao = 4,
            [System.ComponentModel.Description("Cancelamento")]
            Cancelamento = 5
        }

        /// <summary>
        /// Two barcode sources, 1 and 2, each labelled.
        /// </summary>
        public enum TipoCodigoBarras : short
        {
            [System.ComponentModel.Description("Id do produto")]
            IdProduto = 1,
            [System.ComponentModel.Description("EAN 13")]
            Ean13 = 2
        }

        /// <summary>
        /// Holds a single member with value 1. Its name also appears in TipoIntegracaoLojaVirtual
        /// as 2 and in AplicativoPortal as 28.
        /// </summary>
        public enum TipoLojaVirtualPromocao : short
        {
            [System.ComponentModel.Description("Bagy")]
            Bagy = 1
        }

        /// <summary>
        /// Backed by int, not short. Starts at 0, so a default value means Incluir.
        /// </summary>
        public enum ModoOperacao
        {
            Incluir = 0,
            Alterar = 1,
            Visualizar = 2
        }

        /// <summary>
        /// Indefinido is 0 and is the default. Regular finalizers run from 1 to 12, and
        /// adjustment-like members sit at 96 to 99, so 13 to 95 are undefined. Every member is
        /// labelled.
        /// </summary>
        public enum Finalizador : short
        {
            [System.ComponentModel.Description("Indefinido")]
            Indefinido = 0,
            [System.ComponentModel.Description("Dinheiro")]
            Dinheiro = 1,
            [System.ComponentModel.Description("Cheque")]
            Cheque = 2,
            [System.ComponentModel.Description("Devolução")]
            Devolucao = 3,
            [System.ComponentModel.Description("Cartão de crédito")]
            CartaoCredito = 4,
            [System.ComponentModel.Description("Cartão de débito")]
            CartaoDebito = 5,
            [System.ComponentModel.Description("Pendência")]
            Pendencia = 6,
            [System.ComponentModel.Description("TEF")]
            TEF = 7,
            [System.ComponentModel.Description("Vale crédito")]
            ValeCredito = 8,
            [System.ComponentModel.Description("Ticket")]
            Ticket = 9,
            [System.ComponentModel.Description("Pacote")]
            Pacote = 10,
            [System.ComponentModel.Description("Transferência bancária")]
            TransferenciaBancaria = 11,
            [System.ComponentModel.Description("PIX Cobrança")]
            PixCobranca = 12,
            [System.ComponentModel.Description("Consulta cheque")]
            ConsultaCheque = 96,
            [System.ComponentModel.Description("Sobra de caixa")]
            SobraCaixa = 97,
            [System.ComponentModel.Description("Falta de caixa")]
            FaltaCaixa = 98,
            [System.ComponentModel.Description("Ajuste")]
            Ajuste = 99
        }
        
        /// <summary>
        /// Two surcharge calculation modes, 1 and 2, each labelled. The enum only selects the mode
        /// and holds no rates.
        /// </summary>
        public enum TipoCalculoParcelamento : short
        {
            [System.ComponentModel.Description("Acréscimo simples")]
            Simples = 1,
            [System.ComponentModel.Description("Acréscimo composto")]
            Composto = 2,
        }

        /// <summary>
        /// Three price-table kinds, each labelled. Value 3 means a percentage over cost here, as in
        /// TipoTabelaPrecoProduto.
        /// </summary>
        public enum TipoTabelaPreco : short
        {
            [System.ComponentModel.Description("Desconto")]
            Desconto = 1,
            [System.ComponentModel.Description("Acréscimo")]
            Acrescimo = 2,
            [System.ComponentModel.Description("Percentual sobre custo")]
            PercentualSobreCusto = 3
        }

        /// <summary>
        /// Three per-product price-table kinds, 1 to 3, each labelled. The label "Preco final" has
        /// no accent.
        /// </summary>
        public enum TipoTabelaPrecoProduto : short
        {
            [System.ComponentModel.Description("Preco final")]
            PrecoFinal = 1,
            [System.ComponentModel.Description("Percentual")]
            Percentual = 2,
            [System.ComponentModel.Description("Percentual sobre custo")]
            PercentualCusto = 3
        }

        /// <summary>
        /// Task origins with values 5, 6 and 11. Pedido_venda and Ordem_servico match
        /// ModuloAprovacaoAcoes, but Consignacao is 6 here and 2 there.
        /// </summary>
        public enum TipoOrigemTarefa : short
        {
            [System.ComponentModel.Description("Pedido de venda")]
            Pedido_venda = 5,
            [System.ComponentModel.Description("Consignação")]
            Consignacao = 6,
            [System.ComponentModel.Description("Ordem de serviço")]
            Ordem_servico = 11
        }

        /// <summary>
        /// Discount kinds 1 to 3, each labelled. Percentual (2) and PrecoFinal (1) share their
        /// numbers with TipoTabelaPrecoProduto.
        /// </summary>
        public enum TipoDesconto : short
        {
            [System.ComponentModel.Description("Preco final")]
            PrecoFinal = 1,
            [System.ComponentModel.Description("Percentual")]
            Percentual = 2,
            [System.ComponentModel.Description("Valor de desconto")]
            ValorDesconto = 3
        }

        /// <summary>
        /// Two card-fee calculation modes, 1 and 2, each labelled.
        /// </summary>
        public enum TipoCalculoTaxaCartaoCredito : short
        {
            [System.ComponentModel.Description("Percentual para cada parcela")]
            PercentualCadaParcela = 1,
            [System.ComponentModel.Description("Percentual sobre todas parcelas anteriores")]
            PercentualSobreParcelasAnteriores = 2
        }

        /// <summary>
        /// Nine billing read modes numbered 0 to 8 with no gaps, so the default is VendaNormal.
        /// Every member is labelled. DocumentoAuxiliarVenda is labelled as importing a sales order.
        /// </summary>
        public enum ModoLeituraFaturamento : short
        {
            [System.ComponentModel.Description("Venda Normal")]
            VendaNormal = 0,
            [System.ComponentModel.Description("Cancelamento")]
            Cancelamento = 1,
            [System.ComponentModel.Description("Finalização de operação")]
            FinalizacaoOperacao = 2,            
            [System.ComponentModel.Description("Recuperar operação")]
            RecuperacaoOperacao = 3,
            [System.ComponentModel.Description("Importar Pré-venda")]
            PreVenda = 4,
            [System.ComponentModel.Description("Cancelamento de Pré-venda")]
            CancelamentoPreVenda = 5,
            [System.ComponentModel.Description("Importar Pedido de Venda")]
            DocumentoAuxiliarVenda = 6,
            [System.ComponentModel.Description("Importar Ordem de Serviço")]
            OrdemServico = 7,
            [System.ComponentModel.Description("Emissão de pedido de venda")]
            EmissaoPedidoVenda = 8
        }

        //Fiscal
        public enum TipoNotaFiscalServico : short
        {
            /// <summary>
            /// Three service invoice kinds, 1 to 3, each labelled.
            /// </summary>
            [System.ComponentModel.Description("Compra")]
            Compra = 1,
            [System.ComponentModel.Description("Venda")]
            Venda = 2,
            [System.ComponentModel.Description("Complementar")]
            Complementar = 3
        }

        /// <summary>
        /// Three profile letters mapped to 1 to 3, each labelled.
        /// </summary>
        public enum PerfilSped : short
        {
            [System.ComponentModel.Description("Perfil A")]
            PerfilA = 1,
            [System.ComponentModel.Description("Perfil B")]
            PerfilB = 2,
            [System.ComponentModel.Description("Perfil C")]
            PerfilC = 3
        }

        /// <summary>
        /// Two registration states, 1 and 2, each labelled.
        /// </summary>
        public enum SituacaoRegistroNotaFiscal : short
        {
            [System.ComponentModel.Description("Em digitação")]
            EmDigitacao = 1,
            [System.ComponentModel.Description("Registro confirmado")]
            RegistroConfirmado = 2
        }

        /// <summary>
        /// Nine fiscal document states, 1 to 9, without labels. 0 is undefined.
        /// </summary>
        public enum SituacaoDocumentoFiscal : short
        {
            DocumentoRegular = 1,
            EscrituracaoExtemporaneaDocumentoRegular = 2,
            DocumentoCancelado = 3,
            EscrituracaoExtemporaneaDocumentoCancelado = 4,
            NfeCteDenegado = 5,
            NfeCteNumeracaoInutilizada = 6,
            DocumentoFiscalComplementar = 7,
            EscrituracaoExtemporaneaDocumentoComplementar = 8,
            DocumentoFiscalEmitidoBaseRegimeEspecialNormaEspecifica = 9

        }

        /// <summary>
        /// Starts at 0, so the default is the unclassified state. The identifier NãoClassificado
        /// contains an accented letter, which C# accepts and callers must type as written. Values
        /// run 0 to 5, each labelled.
        /// </summary>
        public enum SituacaoIntegracaoClassificacaoFiscal : short
        {
            [System.ComponentModel.Description("Não classificado")]
            NãoClassificado = 0,
            [System.ComponentModel.Description("Pendente")]
            Pendente = 1,
            [System.ComponentModel.Description("Atualizado")]
            Atualizado = 2,
            [System.ComponentModel.Description("Em análise")]
            EmAnalise = 3,
            [System.ComponentModel.Description("Devolvido")]
            Devolvido = 4,
            [System.ComponentModel.Description("Sem Código de Barras")]
            SemCodigoBarras = 5
        }

        /// <summary>
        /// Values 1, 2 and 99 without labels. 3 to 98 are undefined.
        /// </summary>
        public enum Sexo : short
        {
            Masculino = 1,
            Feminino = 2,
            Outros = 99
        }

        /// <summary>
        /// Replication states 0, 1, 2, 9 and 10 without labels. 0 is the default, and the values 3
        /// to 8 are undefined.
        /// </summary>
        public enum SituacaoReplicacao : short
        {
            NaoDefinido = 0,
            ReplicacaoPendente = 1,
            ReplicacaoComErro = 2,
            ReplicacaoEfetuada = 9,
            ReplicacaoRemotaEfetuada = 10

        }

        /// <summary>
        /// Modules 5, 7 and 90, each labelled. 5 and 7 reuse the numbers of ModuloAprovacaoAcoes.
        /// </summary>
        public enum LogAcoesModulos : short
        {
            [System.ComponentModel.Description("Pedido de venda")]
            Pedido_venda = 5,
            [System.ComponentModel.Description("Operacao PDV")]
            Operacao_pdv = 7,
            [System.ComponentModel.Description("Executar scripts")]
            Executar_Scripts = 90
        }

        /// <summary>
        /// Seven fiscal document models, 1 to 7, each labelled. ModeloDocumentoFiscalReferenciado
        /// also starts with an electronic invoice at 1 but diverges after that.
        /// </summary>
        public enum ModeloDocumentoFiscal : short
        {
            [System.ComponentModel.Description("Nota fiscal")]
            NotaFiscal = 1,
            [System.ComponentModel.Description("Nota fiscal eletrônica")]
            NotaFiscalEletronica = 2,
            [System.ComponentModel.Description("Conhecimento de transporte")]
            ConhecimentoTransporte = 3,
            [System.ComponentModel.Description("Conhecimento de transporte eletrônico")]
            ConhecimentoTransporteEletronico = 4,
            [System.ComponentModel.Description("Energia elétrica")]
            EnergiaEletrica = 5,
            [System.ComponentModel.Description("Telecomunicação")]
            Telecomunicacao = 6,
            [System.ComponentModel.Description("Nota fiscal de venda a consumidor")]
            NotaFiscalConsumidor = 7
        }

        /// <summary>
        /// Two promotion formats, 1 and 2, each labelled.
        /// </summary>
        public enum FormatoPromocao : short
        {
            [System.ComponentModel.Description("Padrão")]
            Padrao = 1,
            [System.ComponentModel.Description("Condições e Benefícios")]
            CondicoesBeneficios = 2
        }

        /// <summary>
        /// Two detail kinds, condition (1) and benefit (2), each labelled.
        /// </summary>
        public enum FormatoPromocaoDetalhe : short
        {
            [System.ComponentModel.Description("Condição")]
            Condicao = 1,
            [System.ComponentModel.Description("Benefício")]
            Beneficio = 2
        }

        /// <summary>
        /// Values 1, 4 and 5; 2 and 3 are undefined. The identifiers are uppercase and not
        /// Portuguese, while the labels are Portuguese, so displayed text must come from the
        /// attribute.
        /// </summary>
        public enum TiposPromocoesCondicoesBeneficios : short
        {            
            [System.ComponentModel.Description("Leva e Paga")]
            LLEVA_PAGA = 1,            
            [System.ComponentModel.Description("Preço Fixo")]
            PRECIO_FIJO = 4,
            [System.ComponentModel.Description("Desconto Variável")]
            DESCUENTO_VARIABLE = 5,
        }

        /// <summary>
        /// Ten profiles, 1 to 10, each labelled. The letters do not follow the values
        /// alphabetically: 1 to 4 are W to Z, 5 is ND, and 6 to 10 are R to V.
        /// </summary>
        public enum TipoPerilPafEcf : short
        {
            [System.ComponentModel.Description("Perfil W")]
            Perfil_W = 1,
            [System.ComponentModel.Description("Perfil X")]
            Perfil_X = 2,
            [System.ComponentModel.Description("Perfil Y")]
            Perfil_Y = 3,
            [System.ComponentModel.Description("Perfil Z")]
            Perfil_Z = 4,
            [System.ComponentModel.Description("Perfil ND")]
            Perfil_ND = 5,
            [System.ComponentModel.Description("Perfil R")]
            Perfil_R = 6,
            [System.ComponentModel.Description("Perfil S")]
            Perfil_S = 7,
            [System.ComponentModel.Description("Perfil T")]
            Perfil_T = 8,
            [System.ComponentModel.Description("Perfil U")]
            Perfil_U = 9,
            [System.ComponentModel.Description("Perfil V")]
            Perfil_V = 10
        }

        /// <summary>
        /// Twelve item kinds, 1 to 12, each labelled. 0 is undefined.
        /// </summary>
        public enum TipoItem : short
        {
            [System.ComponentModel.Description("Mercadoria para revenda")]
            MercadoriaRevenda = 1,
            [System.ComponentModel.Description("Matéria-prima")]
            MateriaPrima = 2,
            [System.ComponentModel.Description("Embalagem")]
            Embalagem = 3,
            [System.ComponentModel.Description("Produto em processo")]
            ProdutoProcesso = 4,
            [System.ComponentModel.Description("Produto acabado")]
            ProdutoAcabado = 5,
            [System.ComponentModel.Description("Subproduto")]
            Subproduto = 6,
            [System.ComponentModel.Description("Produto intermediário")]
            ProdutoIntermediario = 7,
            [System.ComponentModel.Description("Material de uso e consumo")]
            MaterialUsoConsumo = 8,
            [System.ComponentModel.Description("Ativo imobilizado")]
            AtivoImobilizado = 9,
            [System.ComponentModel.Description("Serviços")]
            Servicos = 10,
            [System.ComponentModel.Description("Outros insumos")]
            OutrosInsumos = 11,
            [System.ComponentModel.Description("Outras")]
            Outras = 12

        }

        /// <summary>
        /// Starts at 0, so the default means not integrated. Values run 0 to 3, each labelled.
        /// </summary>
        public enum SituacaoLojaVirtual : short
        {
            [System.ComponentModel.Description("Não integrado")]
            NaoIntegrado = 0,
            [System.ComponentModel.Description("Inclusão Pendente")]
            PendenteInclusao = 1,
            [System.ComponentModel.Description("Atualização Pendente")]
            PendenteAtualizacao = 2,
            [System.ComponentModel.Description("Atualizado")]
            Atualizado = 3
        }

        /// <summary>
        /// Three integration targets numbered from 0, so a default value selects the first target
        /// rather than meaning none. Each is labelled with the same text as its identifier.
        /// </summary>
        public enum TipoIntegracaoLojaVirtual : short
        {
            [System.ComponentModel.Description("WooCommerce")]
            WooCommerce = 0,
            [System.ComponentModel.Description("AnyMarket")]
            AnyMarket = 1,
            [System.ComponentModel.Description("Bagy")]
            Bagy = 2
        }


        /// <summary>
        /// Entries occupy 1 to 3 and exits 5 to 7, with 4 unused, so a value below 4 marks an
        /// entry. No labels.
        /// </summary>
        public enum OperacaoNop : short
        {
            EntradaInterna = 1,
            EntradaInterEstadual = 2,
            EntradaInternacional = 3,
            SaidaInterna = 5,
            SaidaInterEstadual = 6,
            SaidaInternacional = 7
        }     

        /// <summary>
        /// Three scopes, 1 to 3, without labels.
        /// </summary>
        public enum IdentificacaoOperacaoNop : short
        {
            OperacaoInterna = 1,
            OperacaoInterestadual = 2,
            OperacaoComExterior = 3
        }

        /// <summary>
        /// Values 1 to 11 are not the two-digit codes in the labels. For example,
        /// TributadoIntegralmente is 1 but labelled "00", and Outros is 11 but labelled "90". To
        /// obtain the code, read the label's prefix, not the numeric value.
        /// </summary>
        public enum SituacaoTributariaIcms : short
        {
            [System.ComponentModel.Description("00 - Tributado integralmente")]
            TributadoIntegralmente = 1,
            [System.ComponentModel.Description("10 - Tributado com cobrança de ICMS por ST")]
            TributadoComCobrancaIcmsSt = 2,
            [System.ComponentModel.Description("20 - Redução de base de cálculo")]
            ReducaoBaseCalculo = 3,
            [System.ComponentModel.Description("30 - Isento ou não tributado com cobrança de ICMS ST")]
            IsentoNaoTributadoComCobrancaIcmsSt = 4,
            [System.ComponentModel.Description("40 - Isento")]
            Isento = 5,
            [System.ComponentModel.Description("41 - Não tributado")]
            NaoTributado = 6,
            [System.ComponentModel.Description("50 - Suspensão")]
            Suspensao = 7,
            [System.ComponentModel.Description("51 - Diferido")]
            Diferido = 8,
            [System.ComponentModel.Description("60 - ICMS cobrado anteriormente por ST")]
            IcmsCobradoAnteriormentePorSt = 9,
            [System.ComponentModel.Description("70 - Redução na base de cálculo e cobrança do ICMS por ST")]
            ReducaoBaseCalculoCobrancaIcmsSt = 10,
            [System.ComponentModel.Description("90 - Outros")]
            Outros = 11
        }

        /// <summary>
        /// Four movement kinds, 1 to 4, without labels. The transfer variants (3 and 4) follow
        /// plain entry and exit.
        /// </summary>
        public enum OperacaoCme : short
        {
            Entrada = 1,
            Saida = 2,
            EntradaTransferencia = 3,
            SaidaTransferencia = 4
        }

        /// <summary>
        /// Five reservation origins, 1 to 5, each labelled. Member 5's identifier is Quitacao,
        /// while its label names an online store, so displayed and coded names differ.
        /// </summary>
        public enum TipoMovimentacaoEstoqueReserva : short
        {
            [System.ComponentModel.Description("Pedido de venda")]
            PedidoVenda = 1,
            [System.ComponentModel.Description("Consignação")]
            Consignacao = 2,
            [System.ComponentModel.Description("Ordem de Serviço")]
            OrdemServico = 3,
            [System.ComponentModel.Description("Ordem de Compra")]
            OrdemCompra = 4,
            [System.ComponentModel.Description("Loja Virtual")]
            Quitacao = 5
        }


        /// <summary>
        /// Four repeat intervals, 1 to 4, without labels.
        /// </summary>
        public enum TipoAgendamentoFixo : short
        {
            Mensal = 1,
            Quinzenal = 2,
            Semanal = 3,
            TodosDias = 4
        }

        /// <summary>
        /// Values 0, 1, 3 and 4; 2 is undefined. Credito is 0 and so is the default.
        /// </summary>
        public enum TefTipoCartao : short
        {
            [System.ComponentModel.Description("Crédito")]
            Credito = 0,
            [System.ComponentModel.Description("Débito")]
            Debito = 1,
            [System.ComponentModel.Description("Cartão")]
            Cartao = 3,
            [System.ComponentModel.Description("Pix")]
            Pix = 4,
        }

        /// <summary>
        /// Starts at 0, so the default is the unauthorized state. Values run 0 to 8, then
        /// Registro_Excluido at 90. Every member is labelled.
        /// </summary>
        public enum StatusNfe : short
        {
            [System.ComponentModel.Description("Sem autorização de uso")]
            SemAutorizacaoUso = 0,
            [System.ComponentModel.Description("Aguardando autorizacao de uso")]
            AguardandoAutorizacaoUso = 1,
            [System.ComponentModel.Description("Autorizacao rejeitada")]
            AutorizacaoRejeitada = 2,
            [System.ComponentModel.Description("Denegada")]
            Denegada = 3,
            [System.ComponentModel.Description("Uso autorizado")]
            UsoAutorizado = 4,
            [System.ComponentModel.Description("Cancelada")]
            Cancelada = 5,
            [System.ComponentModel.Description("Em contingência")]
            EmContingencia = 6,
            [System.ComponentModel.Description("Inutilizada")]
            Inutilizada = 7,
            [System.ComponentModel.Description("Lote em processamento pela SEFAZ")]
            EmProcessamento = 8,
            [System.ComponentModel.Description("Registro excluído")]
            Registro_Excluido = 90
        }

        /// <summary>
        /// Values 0 to 7. Transmitida, Cancelada and Inutilizada have no label; the others do.
        /// LoteEnviado is 0 and so is the default.
        /// </summary>
        public enum StatusNFSe : short
        {
            [System.ComponentModel.Description("Lote enviado")]
            LoteEnviado = 0,
            [System.ComponentModel.Description("Lote rejeitado")]
            LoteRejeitado = 1,
            [System.ComponentModel.Description("Aguardando retorno")]
            Aguardando = 2,
            Transmitida = 3,
            Cancelada = 4,
            Inutilizada = 5,
            [System.ComponentModel.Description("Retorno atualizado")]
            RetornoAtualizado = 6,
            [System.ComponentModel.Description("Não transmitida")]
            NaoTransmitida = 7,
        }

        /// <summary>
        /// Nine XML kinds, 1 to 9, without labels. Request and return variants are separate
        /// members, for example 3 and 7 for cancellation.
        /// </summary>
        public enum TipoXml : short
        {
            Envio = 1,
            Distribuicao = 2,
            Cancelamento = 3,
            Inutilizacao = 4,
            CartaCorrecao = 5,
            ConsultaReciboRet = 6,
            CancelamentoRet = 7,
            DistribuicaoCancelamento = 8,
            InutilizacaoRet = 9
        }

        /// <summary>
        /// Entrada 1 and Saida 2, each labelled. This is a different numbering from
        /// OperacaoNotaFiscal.
        /// </summary>
        public enum TipoOperacaoEntradaSaida : short
        {
            [System.ComponentModel.Description("Entrada")]
            Entrada = 1,
            [System.ComponentModel.Description("Saída")]
            Saida = 2
        }

        /// <summary>
        /// Two purchase-order views, with and without values, 1 and 2.
        /// </summary>
        public enum TipoImpressaoOrdemCompra : short
        {
            [System.ComponentModel.Description("Visualizar com valores")]
            Visualizar_com_valor = 1,
            [System.ComponentModel.Description("Visualizar sem valores")]
            Visualizar_sem_valor = 2
        }

        /// <summary>
        /// Emissao 1, Vencimento 2, Quitacao 3. TipoDataDocumentoFinanceiro puts Vencimento at 1,
        /// Emissao at 2 and Quitacao at 4, so the two cannot be cast into each other.
        /// </summary>
        public enum TipoRegimeApuracaoFinanceiro : short
        {
            [System.ComponentModel.Description("Emissão")]
            Emissao = 1,
            [System.ComponentModel.Description("Vencimento")]
            Vencimento = 2,
            [System.ComponentModel.Description("Quitação")]
            Quitacao = 3
        }        

        /// <summary>
        /// NaoDefinada is 0 and so is the default. Specific models are 1 to 5, and a generic
        /// 40-column PDF output is 9, leaving 6 to 8 undefined. Models 3 and 4 share a family and
        /// are told apart only by the firmware version in the label.
        /// </summary>
        public enum ModeloImpressora : short
        {
            [System.ComponentModel.Description("Não definida")]
            NaoDefinada = 0,
            [System.ComponentModel.Description("Bematech MP-4200-TH")]
            Bematech_MP4200 = 1,
            [System.ComponentModel.Description("Epson TM-T20")]
            Epson_MT_T20 = 2,
            [System.ComponentModel.Description("Elgin I9")]
            Elgin_i9 = 3,
            [System.ComponentModel.Description("Elgin I9 V 1.1.0.4")]
            Elgin_i9Nova = 4,
            [System.ComponentModel.Description("Daruma DR800")]
            Daruma_DR800 = 5,
            [System.ComponentModel.Description("Genérica 40 colunas (PDF)")]
            Generica40Colunas = 9
        }

        /// <summary>
        /// Two printer connection modes, 1 and 2, each labelled.
        /// </summary>
        public enum TipoComunicacaoImpressora : short
        {
            [System.ComponentModel.Description("Mapeada")]
            Mapeada = 1,
            [System.ComponentModel.Description("Comunicação direta")]
            ComunicacaoDireta = 2
        }

        /// <summary>
        /// Two XML storage targets, database (1) and server directory (2).
        /// </summary>
        public enum TipoSalvamentoXml : short
        {
            [System.ComponentModel.Description("Banco de dados")]
            BancoDados = 1,
            [System.ComponentModel.Description("Diretório físico servidor")]
            DiretorioServidor = 2
        }

        /// <summary>
        /// Three adjustment scopes, 1 to 3, each labelled.
        /// </summary>
        public enum TipoMovimentacaoAjusteEstoque : short
        {
            [System.ComponentModel.Description("Apenas Entrada")]
            ApenasEntradas = 1,
            [System.ComponentModel.Description("Apenas Saída")]
            ApenasSaida = 2,
            [System.ComponentModel.Description("Ajuste geral")]
            AjusteGeral = 3
        }

        /// <summary>
        /// Entrada 1, Saida 2 and Sem_Movimentacao 9. The values 3 to 8 are undefined.
        /// </summary>
        public enum TipoOperacaoAjusteEstoque : short
        {
            [System.ComponentModel.Description("Entrada")]
            Entrada = 1,
            [System.ComponentModel.Description("Saída")]
            Saida = 2,
            [System.ComponentModel.Description("Sem Movimentação")]
            Sem_Movimentacao = 9
        }

        /// <summary>
        /// Three service-order print layouts, 1 to 3, each labelled.
        /// </summary>
        public enum TipoImpressaoOrdemServico : short
        {
            [System.ComponentModel.Description("Visualizar")]
            Visualizar = 1,
            [System.ComponentModel.Description("Visualizar Simplificado")]
            Visualizar_Simplificado = 2,
            [System.ComponentModel.Description("Comprovante")]
            Comprovante = 3
        }

        /// <summary>
        /// Three production-order print layouts, 1 to 3, each labelled.
        /// </summary>
        public enum TipoImpressaoOrdemProducao : short
        {
            [System.ComponentModel.Description("Visualizar")]
            Visualizar = 1,
            [System.ComponentModel.Description("Visualizar Insumos")]
            Visualizar_Insumos = 2,
            [System.ComponentModel.Description("Comprovante")]
            Comprovante = 3
        }

        /// <summary>
        /// Nenhum is 1, not 0, so a default-initialized value is undefined rather than meaning
        /// none. Ambos (4) covers both product and complement.
        /// </summary>
        public enum TipoImpressaoProdutoNegritoFood : short
        {
            [System.ComponentModel.Description("Nenhum")]
            Nenhum = 1,
            [System.ComponentModel.Description("Produto")]
            Produto = 2,
            [System.ComponentModel.Description("Complemento")]
            Complemento = 3,
            [System.ComponentModel.Description("Ambos")]
            Ambos = 4
        }

        /// <summary>
        /// Three group structure kinds, 1 to 3, each labelled.
        /// </summary>
        public enum TipoGrupoEstruturaFood : short
        {
            [System.ComponentModel.Description("Marcação")]
            Marcacao = 1,
            [System.ComponentModel.Description("Numérico")]
            Numerico = 2,
            [System.ComponentModel.Description("Seleção")]
            Selecao = 3
        }

        /// <summary>
        /// Three delivery states in order 1 to 3, each labelled.
        /// </summary>
        public enum SituacaoEntregaPedido : short
        {
            [System.ComponentModel.Description("Em Separação")]
            EmSeparacao = 1,
            [System.ComponentModel.Description("Aguardando Entrega")]
            AguardandoEntrega = 2,
            [System.ComponentModel.Description("Entregue")]
            Entregue = 3
        }

        /// <summary>
        /// Same six values and labels as TipoFreteNotaFiscal. Only members 1 and 2 are renamed, to
        /// CIF and FOB.
        /// </summary>
        public enum TipoFretePedidoVenda : short
        {
            [System.ComponentModel.Description("Contratação do Frete por conta do Remetente (CIF)")]
            CIF = 1,
            [System.ComponentModel.Description("Contratação do Frete por conta do Destinatário (FOB)")]
            FOB = 2,
            [System.ComponentModel.Description("Contratação do Frete por conta de Terceiros")]
            PorContaTerceiros = 3,
            [System.ComponentModel.Description("Sem Ocorrência de Transporte")]
            SemCobrancaFrete = 4,
            [System.ComponentModel.Description("Transporte Próprio por conta do Remetente")]
            ProprioPorContaRemetente = 5,
            [System.ComponentModel.Description("Transporte Próprio por conta do Destinatário")]
            ProprioPorContaDestinatario = 6,
        }

        public enum TipoSituacaoGeral : short
        {
            [System.ComponentModel.Description("Ativo")]
            Ativo = 1,
            [System.ComponentModel.Description("Inativo")]
            Inativo = 2,
            [System.ComponentModel.Description("Todos")]
            Todos = 3
        }
        

        /// <summary>
        /// Fourteen origins, 0 to 13, each labelled. The default is Indefinida. Names shared with
        /// TipoEmissao do not share numbers from 6 upward.
        /// </summary>
        public enum TipoOrigemEmissaoNfe : short
        {
            [System.ComponentModel.Description("Indefinido")]
            Indefinida = 0,
            [System.ComponentModel.Description("Emissão normal")]
            Normal = 1,
            [System.ComponentModel.Description("Pedido de venda")]
            FaturamentoPedido = 2,
            [System.ComponentModel.Description("Faturamento")]
            Faturamento = 3,
            [System.ComponentModel.Description("Devolução de venda")]
            DevolucaoVenda = 4,
            [System.ComponentModel.Description("Ordem de Serviço")]
            OrdemServico = 5,
            [System.ComponentModel.Description("Comanda")]
            Comanda = 6,
            [System.ComponentModel.Description("Saída de consignação")]
            ConsignacaoSaida = 7,
            [System.ComponentModel.Description("Retorno de consignação")]
            ConsignacaoRetorno = 8,
            [System.ComponentModel.Description("Venda de consignação")]
            ConsignacaoVenda = 9,
            [System.ComponentModel.Description("Por importação de XML")]
            ArquivoXml = 10,
            [System.ComponentModel.Description("Operação de PDV")]
            OperacaoPdv = 11,
            [System.ComponentModel.Description("Dedobramento de produto")]
            DesdobramentoProduto = 12,
            [System.ComponentModel.Description("Operação Flex")]
            OperacaoPdvFlex = 13
        }

        /// <summary>
        /// Four invoice purposes, 1 to 4, each labelled.
        /// </summary>
        public enum FinalidadeNotaFiscal : short
        {
            [System.ComponentModel.Description("NF-e normal")]
            NotaNormal = 1,
            [System.ComponentModel.Description("NF-e complementar")]
            NotaComplementar = 2,
            [System.ComponentModel.Description("NF-e de ajuste")]
            NotaAjuste = 3,
            [System.ComponentModel.Description("Devolução de mercadoria")]
            DevolucaoMercadoria = 4
        }

        /// <summary>
        /// Values 0 to 4 plus 9, each labelled. The values 5 to 8 are undefined.
        /// </summary>
        public enum IndicadorPresencaNF : short
        {
            [System.ComponentModel.Description("Não se aplica")]
            NaoSeAplica = 0,
            [System.ComponentModel.Description("Operação presencial")]
            OperacaoPresencial = 1,
            [System.ComponentModel.Description("Operação não presencial, pela Internet")]
            OperacaoNaoPresencialPelaInternet = 2,
            [System.ComponentModel.Description("Operação não presencial, Teleatendimento")]
            OperacaoNaoPresencialTeleatendimento = 3,
            [System.ComponentModel.Description("NFC-e em operação com entrega a domicílio")]
            NfceEntregaDomicilio = 4,
            [System.ComponentModel.Description("Operação não presencial, outros")]
            OperacaoNaoPresencial = 9,
        }

        /// <summary>
        /// Cash 0 and term 1, each labelled. FormaPagamentoNotaFiscal repeats this pair and adds
        /// Outros at 2, while TipoPagamentoNotaFiscal uses 1, 2 and 9.
        /// </summary>
        public enum IndicadorFormaPagamento : short
        {
            [System.ComponentModel.Description("Pagamento à Vista")]
            PagamentoAvista = 0,
            [System.ComponentModel.Description("Pagamento à Prazo")]
            PagamentoAprazo = 1
        }

        /// <summary>
        /// Gram 1 and kilogram 2. The enum names the unit only and does no conversion.
        /// </summary>
        public enum UnidadePesoProduto : short
        {
            [System.ComponentModel.Description("Grama")]
            Grama = 1,
            [System.ComponentModel.Description("Quilo")]
            Quilo = 2
        }

        /// <summary>
        /// Centimetre 1 and metre 2. The enum names the unit only and does no conversion.
        /// </summary>
        public enum UnidadeDimensaoProduto : short
        {
            [System.ComponentModel.Description("Centímetro")]
            Centimetro = 1,
            [System.ComponentModel.Description("Metro")]
            Metro = 2
        }

        /// <summary>
        /// Production-order states 1 to 7, each labelled. 0 is undefined.
        /// </summary>
        public enum SituacaoOrdemProducao : short
        {
            [System.ComponentModel.Description("Em Cadastramento")]
            EmCadastramento = 1,
            [System.ComponentModel.Description("Liberada")]
            Liberada = 2,
            [System.ComponentModel.Description("Em Produção")]
            EmProducao = 3,
            [System.ComponentModel.Description("Bloqueada")]
            Bloqueada = 4,
            [System.ComponentModel.Description("Cancelada")]
            Cancelada = 5,
            [System.ComponentModel.Description("Aguardando finalização")]
            AguardandoFinalizacao = 6,
            [System.ComponentModel.Description("Concluída")]
            Concluida = 7
        }

        /// <summary>
        /// Starts at 0 (EmCadastramento), unlike SituacaoOrdemProducao, which starts at 1. Shared
        /// names such as Liberada, Bloqueada and Cancelada therefore carry different numbers in the
        /// two types.
        /// </summary>
        public enum SituacaoOrdemCompra : short
        {
            [System.ComponentModel.Description("Em Cadastramento")]
            EmCadastramento = 0,
            [System.ComponentModel.Description("Emitida")]
            Emitida = 1,
            [System.ComponentModel.Description("Liberada")]
            Liberada = 2,
            [System.ComponentModel.Description("Bloqueada")]
            Bloqueada = 3,
            [System.ComponentModel.Description("Cancelada")]
            Cancelada = 4,
            [System.ComponentModel.Description("Recebimento parcial")]
            Recebimento_Parcial = 5,
            [System.ComponentModel.Description("Concluída")]
            Concluida = 6,
            [System.ComponentModel.Description("Recebimento a mais")]
            Recebimento_Adicional = 7
        }

        /// <summary>
        /// Values 1, 3 and 4; 2 is undefined. Every member is labelled.
        /// </summary>
        public enum AgrupamentoRelatorioVisualizarComissoes : short
        {
            [System.ComponentModel.Description("Vendedor/Técnico")]
            Vendedor = 1,
            [System.ComponentModel.Description("Produto/Serviço")]
            Produto = 3,
            [System.ComponentModel.Description("Cliente")]
            Cliente = 4
        }


        /// <summary>
        /// Twenty-eight portal applications numbered 1 to 28 with no gaps, each labelled. Several
        /// labels differ in wording from their identifiers, so displayed text should come from the
        /// attribute.
        /// </summary>
        public enum AplicativoPortal : short
        {
            [System.ComponentModel.Description("Administrativo")]
            Administrativo = 1,
            [System.ComponentModel.Description("Frente de caixa")]
            FrenteCaixa = 2,
            [System.ComponentModel.Description("Módulo SPED Fiscal")]
            ModuloSpedFiscal = 3,
            [System.ComponentModel.Description("Administrativo Light")]
            AdministrativoLight = 4,
            [System.ComponentModel.Description("Food")]
            Food = 5,
            [System.ComponentModel.Description("Beauty")]
            Beauty = 6,
            [System.ComponentModel.Description("E-commerce")]
            Ecommerce = 7,
            [System.ComponentModel.Description("Logística")]
            Logistica = 8,
            [System.ComponentModel.Description("Multiloja")]
            Multiloja = 9,
            [System.ComponentModel.Description("Nota de Serviço Eletrônica")]
            NFSe = 10,
            [System.ComponentModel.Description("Força de Vendas")]
            ForcaVendas = 11,
            [System.ComponentModel.Description("AnyMarket Marketplace")]
            AnyMarket = 12,
            [System.ComponentModel.Description("PIX Shipay")]
            Pix_Shipay = 13,
            [System.ComponentModel.Description("IxmeVel")]
            IxmeVel = 14,
            [System.ComponentModel.Description("Plataforma Contador - SAC Fiscal")]
            SacFiscal = 15,
            [System.ComponentModel.Description("Classificação Fiscal - SAC Fiscal")]
            ClassificacaoFiscalSacFiscal = 16,
            [System.ComponentModel.Description("Marketing")]
            Marketing = 17,
            [System.ComponentModel.Description("Venda Flex")]
            VendaFlex = 18,
            [System.ComponentModel.Description("Bring Marketplace")]
            BringMarketplace = 19,
            [System.ComponentModel.Description("Moderniza TEF")]
            ModernizaTef = 20,
            [System.ComponentModel.Description("App Garçon")]
            AppGarcon = 21,
            [System.ComponentModel.Description("TEF App Garçon")]
            TEFAppGarcon = 22,
            [System.ComponentModel.Description("Dominio")]
            Dominio = 23,
            [System.ComponentModel.Description("Módulo Oticas")]
            ModuloOticas = 24,
            [System.ComponentModel.Description("ScannTech")]
            ScannTech = 25,
            [System.ComponentModel.Description("TEF customização visual")]
            TEFCustomizacaoVisual = 26,
            [System.ComponentModel.Description("API BriraBex")]
            ApiLoja = 27,
            [System.ComponentModel.Description("Bagy")]
            Bagy = 28
        }

        /// <summary>
        /// Backed by int. Values 1, 2 and 9 without labels, so 0 and 3 to 8 are undefined.
        /// </summary>
        public enum Indicador_IE
        {
            Contribuinte_ICMS = 1,
            Isento = 2,
            Nao_Contribuinte = 9
        }

        /// <summary>
        /// Each label starts with its own numeric value, for example "3=Varejista" for 3. The value
        /// 5 is not declared. Some identifiers contain accented letters and must be typed as
        /// written.
        /// </summary>
        public enum CaracteristicaTributaria : short
        {
            [System.ComponentModel.Description("0=Industrial")]
            Industrial = 0,
            [System.ComponentModel.Description("1=Distribuidor")]
            Distribuidor = 1,
            [System.ComponentModel.Description("2=Atacadista")]
            Atacadista = 2,
            [System.ComponentModel.Description("3=Varejista")]
            Varejista = 3,
            [System.ComponentModel.Description("4=Produtor Rural PJ")]
            ProdutorRuralPessoaJurídica = 4,
            [System.ComponentModel.Description("6=Produtor Rural PF")]
            ProdutorRuralPessoaFísica = 6,
            [System.ComponentModel.Description("7=PJ não Contribuinte")]
            PessoaJurídicaNaoContribuinteICMS = 7,
            [System.ComponentModel.Description("8=PF não Contribuinte")]
            PessoaFísicaNaoContribuinteICMS = 8
        }

        /// <summary>
        /// Two warranty states, sent (1) and returned (2).
        /// </summary>
        public enum SituacaoGarantiaItemOrdemServico : short
        {
            [System.ComponentModel.Description("Enviado")]
            Enviado = 1,
            [System.ComponentModel.Description("Retornado")]
            Retornado = 2
        }

        /// <summary>
        /// Two service-order kinds, 1 and 2, each labelled.
        /// </summary>
        public enum TipoOperacaoOrdemServico : short
        {
            [System.ComponentModel.Description("Ordem de serviço")]
            OrdemServico = 1,
            [System.ComponentModel.Description("Orçamento")]
            Orcamento = 2
        }

        /// <summary>
        /// Values 1 to 3. Each label ends with a three-digit code that is not the enum value and
        /// not in the same order, so the code must be read from the label.
        /// </summary>
        public enum EnquadramentoSimplesNacional : short
        {
            [System.ComponentModel.Description("Microempresa - 103")]
            ME = 1,
            [System.ComponentModel.Description("Empresa Pequeno Porte - ICMS sob faturamento - 101")]
            EppIcmsSobFat = 2,
            [System.ComponentModel.Description("Empresa Pequeno Porte - ICMS fixo - 102")]
            EppIcmsFixo = 3
        }

        /// <summary>
        /// Three sales-order emission kinds, 1 to 3, each labelled.
        /// </summary>
        public enum TipoEmissaoPedidoVenda : short
        {
            [System.ComponentModel.Description("Normal")]
            Normal = 1,
            [System.ComponentModel.Description("Simplificado")]
            Simplificado = 2,
            [System.ComponentModel.Description("Por Faturamento")]
            Faturamento = 3
        }

        /// <summary>
        /// Four SQL statement kinds, 1 to 4, each labelled with the statement word.
        /// </summary>
        public enum TipoScriptBancoDados : short
        {
            [System.ComponentModel.Description("Select")]
            Select = 1,
            [System.ComponentModel.Description("Update")]
            Update = 2,
            [System.ComponentModel.Description("Insert")]
            Insert = 3,
            [System.ComponentModel.Description("Delete")]
            Delete = 4
        }

        /// <summary>
        /// Two message targets, note (1) and product (2), without labels.
        /// </summary>
        public enum TipoMensagemInfoComplementarNota : short
        {
            Nota = 1,
            Produto = 2
        }

        /// <summary>
        /// Values 1, 3, 4 and 6 to 12; 2 and 5 are undefined. Every member is labelled.
        /// </summary>
        public enum MotivoDesoneracao : short
        {
            [System.ComponentModel.Description("Táxi")]
            Taxi = 1,
            [System.ComponentModel.Description("Uso na agropecuária")]
            UsoNaAgropecuaria = 3,
            [System.ComponentModel.Description("Frotista/Locadora")]
            FrotistaLocadora = 4,
            [System.ComponentModel.Description("Utilitários e Motocicletas da Amazônia Ocidental e Áreas de Livre Comércio")]
            UtilitMotoAmazOcAreaLivre = 6,
            [System.ComponentModel.Description("SUFRAMA")]
            Suframa = 7,
            [System.ComponentModel.Description("Venda a Órgão Público;")]
            VendaOrgaoPublico = 8,
            [System.ComponentModel.Description("Outros")]
            Outros = 9,
            [System.ComponentModel.Description("Deficiente Condutor")]
            DeficienteCondutor = 10,
            [System.ComponentModel.Description("Deficiente Não Condutor")]
            DeficienteNaoCondutor = 11,
            [System.ComponentModel.Description("Órgão de fomento e desenvolvimento agropecuário")]
            OrgaoFomentoDevAgro = 12
        }

        /// <summary>
        /// Padrao is 0 and so is the default. Adicional (1) has no label. AdicionalComValor (2) is
        /// labelled as an addition with a value.
        /// </summary>
        public enum TipoInsumoProduto : short
        {
            [System.ComponentModel.Description("Padrão")]
            Padrao = 0,
            Adicional = 1,
            [System.ComponentModel.Description("Adicional com valor")]
            AdicionalComValor = 2
        }


        /// <summary>
        /// Values 0 to 8 equal the leading digit of each label, so the numeric value is also the
        /// printed code. SituacaoTributariaIcms does not work this way.
        /// </summary>
        public enum OrigemProduto : short
        {
            [System.ComponentModel.Description("0 - Nacional, exceto as indicadas nos códigos 3, 4, 5 e 8")]
            Nacional = 0,
            [System.ComponentModel.Description("1 - Estrangeira - Importação direta, exceto a indicada no código 6")]
            EstrangeiraDireta = 1,
            [System.ComponentModel.Description("2 - Estrangeira - Adquirida no mercado interno, exceto a indicada no código 7")]
            EstrangeiraInterna = 2,
            [System.ComponentModel.Description("3 - Nacional, mercadoria ou bem com Conteúdo de Importação superior a 40% e inferior ou igual a 70%")]
            NacionalImportacaoSuperior40PC = 3,
            [System.ComponentModel.Description("4 - Nacional, cuja produção tenha sido feita em conformidade com os processos produtivos básicos de que tratam as legislações citadas nos Ajustes")]
            NacionalProcProdutivoBasico = 4,
            [System.ComponentModel.Description("5 - Nacional, mercadoria ou bem com Conteúdo de Importação inferior ou igual a 40%")]
            NacionalImportacaoInferior40PC = 5,
            [System.ComponentModel.Description("6 - Estrangeira - Importação direta, sem similar nacional, constante em lista da CAMEX e gás natural")]
            EstrangeiraImpDiretaSemSimilar = 6,
            [System.ComponentModel.Description("7 - Estrangeira - Adquirida no mercado interno, sem similar nacional, constante lista CAMEX e gás natural")]
            EstrangeiraInternaSemSimilar = 7,
            [System.ComponentModel.Description("8 - Nacional, mercadoria ou bem com Conteúdo de Importação superior a 70%")]
            NacionalImportacaoSuperior70PC = 8,
        }

        /// <summary>
        /// Five label kinds, 1 to 5, each labelled.
        /// </summary>
        public enum TipoEtiquetaCodigoBarras : short
        {
            [System.ComponentModel.Description("Produto")]
            Produto = 1,
            [System.ComponentModel.Description("Informações Nutricionais")]
            InformacoesNutricionais = 2,
            [System.ComponentModel.Description("Folha A4 produtos (pré-configurada)")]
            A4_Pre_Configurada = 3,
            [System.ComponentModel.Description("Pedido de Venda")]
            PedidoVenda = 4,
            [System.ComponentModel.Description("Ordem de Serviço")]
            OrdemServico = 5
        }

        /// <summary>
        /// Three preconfigured sheets, 1 to 3. Each label gives the column count and the label
        /// size, which the identifier repeats.
        /// </summary>
        public enum TipoEtiquetaCodigoBarrasPreConfigurada : short
        {
            [System.ComponentModel.Description("5 colunas A4351 38x21 completa")]
            Colunas_5_38x21_completa = 1,
            [System.ComponentModel.Description("3 colunas A4361 63x47 completa")]
            Colunas_3_63x47_completa = 2,
            [System.ComponentModel.Description("4 colunas 6187 44x13 completa")]
            Colunas_4_44x13_completa = 3
        }

        /// <summary>
        /// Quote (1) and sales order (2), each labelled.
        /// </summary>
        public enum OperacaoPedidoVenda : short
        {            
            [System.ComponentModel.Description("Orçamento")]
            Orcamento = 1,
            [System.ComponentModel.Description("Pedido de venda")]
            PedidoVenda = 2
        }

        /// <summary>
        /// Values 1, 2, 3 and 5 to 10; 4 is undefined. Every member is labelled.
        /// </summary>
        public enum SituacaoPedidoVenda : short
        {
            [System.ComponentModel.Description("Em cadastramento")]
            EmCadastramento = 1,
            [System.ComponentModel.Description("Liberado")]
            Liberado = 2,
            [System.ComponentModel.Description("Bloqueado")]
            Bloqueado = 3,
            [System.ComponentModel.Description("Finalizado")]
            Finalizado = 5,
            [System.ComponentModel.Description("Cancelado")]
            Cancelado = 6,
            [System.ComponentModel.Description("Faturado")]
            Faturado = 7,
            [System.ComponentModel.Description("Aguardando Faturamento")]
            AguardandoFaturamento = 8,
            [System.ComponentModel.Description("Em produção")]
            EmProducao = 9,
            [System.ComponentModel.Description("Produção concluída")]
            ProducaoConcluida = 10
        }

        /// <summary>
        /// Comprovante_simplificado (7) is declared between 3 and 4, so the declaration order is
        /// not the numeric order. Each value from 1 to 13 is used once.
        /// </summary>
        public enum TipoImpressaoPedidoVenda : short
        {
            [System.ComponentModel.Description("Visualizar")]
            Visualizar = 1,
            [System.ComponentModel.Description("Visualizar simplificado")]
            Visualizar_Simplificado = 2,
            [System.ComponentModel.Description("Comprovante")]
            Comprovante = 3,
            [System.ComponentModel.Description("Comprovante Simplificado")]
            Comprovante_simplificado = 7,
            [System.ComponentModel.Description("Separação de itens")]
            Separacao = 4,
            [System.ComponentModel.Description("Insumos")]
            Insumos = 5,
            [System.ComponentModel.Description("Matricial")]
            Matricial = 6,
            [System.ComponentModel.Description("Etiqueta expedição")]
            EtiquetaExpedicao = 8,
            [System.ComponentModel.Description("Visualizar cód barras")]
            Visualizar_Cod_Barras = 9,
            [System.ComponentModel.Description("Visualizar preços separados")]
            Visualizar_2_Precos = 10,
            [System.ComponentModel.Description("Visualizar entrega")]
            Visualizar_Entrega = 11,
            [System.ComponentModel.Description("Visualizar Imagem Produto")]
            Visualizar_Imagem_Produto = 12,
            [System.ComponentModel.Description("Comprovante cód barras")]
            Comprovante_cod_barras = 13
        }

        /// <summary>
        /// Nacional 0 is the default and Importado is 1.
        /// </summary>
        public enum IndicadorOrigemImportacaoCombustivel : short
        {
            [System.ComponentModel.Description("Nacional")]
            Nacional = 0,
            [System.ComponentModel.Description("Importado")]
            Importado = 1
        }

        /// <summary>
        /// Two emission kinds, own (1) and third party (2), each labelled.
        /// </summary>
        public enum IndicacaoEmissaoNotaFiscal : short
        {
            [System.ComponentModel.Description("Própria")]
            Propria = 1,
            [System.ComponentModel.Description("Terceiros")]
            Terceiros = 2
        }

        /// <summary>
        /// Three transmission states in order 1 to 3, each labelled.
        /// </summary>
        public enum SituacaoTransmissaoNFSe : short
        {
            [System.ComponentModel.Description("Em Edição")]
            EmEdicao = 1,
            [System.ComponentModel.Description("Transmitida")]
            Transmitida = 2,
            [System.ComponentModel.Description("Finalizada")]
            Finalizada = 3
        }
        
        /// <summary>
        /// Pendente is 0 and so is the default. Indefinido comes next at 1, and Enviado and Erro
        /// follow.
        /// </summary>
        public enum SituacaoEnvioContador : short
        {
            [System.ComponentModel.Description("Pendente")]
            Pendente = 0,
            [System.ComponentModel.Description("Indefinido")]
            Indefinido = 1,
            [System.ComponentModel.Description("Enviado")]
            Enviado = 2,
            [System.ComponentModel.Description("Erro")]
            Erro = 3
        }

        /// <summary>
        /// Three basket states, 1 to 3, each labelled.
        /// </summary>
        public enum SituacaoCestaProdutoLojaVirtual : short
        {
            [System.ComponentModel.Description("Ativa")]
            Ativa = 1,
            [System.ComponentModel.Description("Bloqueada")]
            Bloqueada = 2,
            [System.ComponentModel.Description("Cancelada")]
            Cancelada = 3
        }

        /// <summary>
        /// Nine service locations, 1 to 9, each labelled. The labels of 2 and 4 end with a trailing
        /// space, which matters if a label is compared as a string.
        /// </summary>
        public enum LocalPrestacaoServico : short
        {
            [System.ComponentModel.Description("No Município Sem Retenção")]
            NoMunicipioSemRetencao = 1,
            [System.ComponentModel.Description("No Município Com Retenção ")]
            NoMunicipioComRetencao = 2,
            [System.ComponentModel.Description("Fora do Município Sem Retenção")]
            ForadoMunicipioSemRetencao = 3,
            [System.ComponentModel.Description("Fora do Município Com Retenção ")]
            ForadoMunicipioComRetencao = 4,
            [System.ComponentModel.Description("Fora do Município com pagamento no local")]
            ForadoMunicipiocompagamentonolocal = 5,
            [System.ComponentModel.Description("Outro Município (Exterior)")]
            OutroMunicipio = 6,            
            [System.ComponentModel.Description("No Município sem retenção Simples Nacional")]
            NoMunicipiosemretencaoSimplesNacional = 7,
            [System.ComponentModel.Description("No Município Tributacao Fixa Anual")]
            NoMunicipioTributacaoFixaAnual = 8,
            [System.ComponentModel.Description("No Município sem recolhimento")]
            NoMunicipiosemrecolhimento = 9

        }

        /// <summary>
        /// Thirteen regimes, 1 to 13, each labelled. The labels of 7 to 13 carry a parenthetical
        /// "Exclusivo" qualifier tying them to specific cases.
        /// </summary>
        public enum RegimeEspecialTributacaoNFSe : short
        {
            [System.ComponentModel.Description("Microempresa municipal")]
            MicroempresaMunicipal = 1,
            [System.ComponentModel.Description("Estimativa")]
            Estimativa = 2,
            [System.ComponentModel.Description("Sociedade de profissionais")]
            SociedadeDeProfissionais = 3,
            [System.ComponentModel.Description("Cooperativa")]
            Cooperativa = 4,
            [System.ComponentModel.Description("Microempresário Individual (MEI)")]
            MicroempresarioIndividualMEI = 5,
            [System.ComponentModel.Description("Microempresário e Empresa de Pequeno Porte (ME EPP)")]
            MicroempresarioEEmpresaDePequenoPorteMEEPP = 6,
            [System.ComponentModel.Description("Optante pelo Simples Nacional (Exclusivo Elotech e GLC Consultoria 2.0)")]
            OptantePeloSimplesNacional = 7,
            [System.ComponentModel.Description("Tributação Normal (Exclusivo E&L)")]
            TributacaoNormal = 8,
            [System.ComponentModel.Description("Autônomo (Exclusivo E&L)")]
            Autonomo = 9,
            [System.ComponentModel.Description("Variável (Exclusivo GLC Consultoria 2.0)")]
            Variavel = 10,
            [System.ComponentModel.Description("Lucro Real (Exclusivo Digifred)")]
            LucroReal = 11,
            [System.ComponentModel.Description("Lucro Presumido (Exclusivo Digifred)")]
            LucroPresumido = 12,
            [System.ComponentModel.Description("Sociedade de Profissionais Pessoa Jurídica (Exclusivo SEMFAZ)")]
            SociedadeDeProfissionaisPessoaJuridica = 13
        }

        /// <summary>
        /// Seven bank-slip states, 1 to 7, each labelled.
        /// </summary>
        public enum SituacaoBoleto : short
        {
            [System.ComponentModel.Description("Gerado")]
            Gerado = 1,
            [System.ComponentModel.Description("Remessa Gerada")]
            Remessa_Gerada = 2,
            [System.ComponentModel.Description("Registrado")]
            Registrado = 3,
            [System.ComponentModel.Description("Rejeitado")]
            Rejeitado = 4,
            [System.ComponentModel.Description("Baixa realizada")]
            Baixa = 5,
            [System.ComponentModel.Description("Baixa parcial")]
            Baixa_Parcial = 6,
            [System.ComponentModel.Description("Solicitação de baixa")]
            Solicitacao_Baixa = 7,
        }

        /// <summary>
        /// Values 1, 3, 5, 8, 9 and 10; the others are undefined. Every member is labelled.
        /// </summary>
        public enum TipoAssistentePromocao : short
        {
            [System.ComponentModel.Description("Produto sem vendas")]
            ProdutoSemVendaPeriodo = 1,
            [System.ComponentModel.Description("Produtos com menor giro de estoque")]
            ProdutoMenorGiroEstoque = 3,
            [System.ComponentModel.Description("Produtos com muito estoque")]
            ProdutoMuitoEstoque = 5,
            [System.ComponentModel.Description("Produtos prestes a vencer")]
            ProdutoVencimento = 8,
            [System.ComponentModel.Description("Produtos cadastrados no período")]
            ProdutoCadastradoPeriodo = 9,
            [System.ComponentModel.Description("Produtos com preço alterado no período")]
            ProdutoPrecoAlterado = 10
        }

        /// <summary>
        /// With charge (1) and without charge (2), each labelled.
        /// </summary>
        public enum DocumentoReceberCobrancaPix : short
        {
            [System.ComponentModel.Description("Com Cobrança")]
            Tem_Cobranca_Pix = 1,
            [System.ComponentModel.Description("Sem Cobrança")]
            Sem_Cobranca_Pix = 2

        }

        public enum DocumentoReceberSituacaoBoleto : short
        {
            [System.ComponentModel.Description("Todos")]
            Todos = 1,
            [System.ComponentModel.Description("Com Boleto")]
            Tem_Boleto = 2,
            [System.ComponentModel.Description("Sem Boleto")]
            Sem_Boleto = 3
        }

        /// <summary>
        /// Imported (1) and not imported (2), each labelled.
        /// </summary>
        public enum SituacaoImportacaoNfeDest : short
        {
            [System.ComponentModel.Description("Importadas")]
            Xml_Importado = 1,
            [System.ComponentModel.Description("Não Importadas")]
            Xml_Nao_Importado = 2
        }
        
        /// <summary>
        /// Two labelling rules, 1 and 2. Each label gives the regulation number.
        /// </summary>
        public enum TipoLeiRotulagem : short
        {
            [System.ComponentModel.Description("RDC 359/360")]
            Lei_360 = 1,
            [System.ComponentModel.Description("RDC 429")]
            Lei_429 = 2
        }

        /// <summary>
        /// Two reference quantities, 100 g (1) and 100 ml (2).
        /// </summary>
        public enum TipoQuantidadeInfoNutricional : short
        {
            [System.ComponentModel.Description("100 G (100 gramas)")]
            Grama = 1,
            [System.ComponentModel.Description("100 ML (100 mililitros)")]
            Mililitro = 2
        }

        /// <summary>
        /// Pre-sale states 1 to 4, each labelled. PagamentoRealizado is labelled "Pago".
        /// </summary>
        public enum SituacaoPreVenda : short
        {
            [System.ComponentModel.Description("Em edição")]
            EmEdicao = 1,
            [System.ComponentModel.Description("Concluída")]
            Concluida = 2,
            [System.ComponentModel.Description("Pago")]
            PagamentoRealizado = 3,
            [System.ComponentModel.Description("Cancelada")]
            Cancelada = 4
        }

        /// <summary>
        /// Seven order origins, 1 to 7, each labelled.
        /// </summary>
        public enum OrigemPedidoVenda : short
        {
            [System.ComponentModel.Description("Interna")]
            Interna = 1,
            [System.ComponentModel.Description("Loja virtual")]
            LojaVirtual = 2,
            [System.ComponentModel.Description("Força de vendas")]
            ForcaVendas = 3,
            [System.ComponentModel.Description("Delivery")]
            Delivery = 4,
            [System.ComponentModel.Description("Faturamento")]
            Faturamento = 5,
            [System.ComponentModel.Description("Venda Flex")]
            VendaFlex = 6,
            [System.ComponentModel.Description("Interna Simplificada")]
            Interna_Simplificada = 7


        }

        /// <summary>
        /// Three swap scopes, 1 to 3, each labelled.
        /// </summary>
        public enum TipoProdutoComboTrocarPorFood : short
        {
            [System.ComponentModel.Description("Família")]
            Familia = 1,
            [System.ComponentModel.Description("Hirarquia")]
            Hierarquia = 2,
            [System.ComponentModel.Description("Produto")]
            Produto = 3
        }

        /// <summary>
        /// Homologacao is 0 and so is the default. Producao is 1.
        /// </summary>
        public enum AmbienteEmissaoBoleto : short
        {
            [System.ComponentModel.Description("Homologação")]
            Homologacao = 0,
            [System.ComponentModel.Description("Produção")]
            Producao = 1
        }

        /// <summary>
        /// Two database roles, 1 and 2, without labels.
        /// </summary>
        public enum TipoBancoDadosMultiloja : short
        {
            Publicador = 1,
            Assinante = 2
        }

        /// <summary>
        /// Three promotion kinds, 1 to 3. Geral has no label.
        /// </summary>
        public enum TipoPromocao : short
        {
            Geral = 1,
            [System.ComponentModel.Description("Loja Virtual")]
            LojaVirtual = 2,
            [System.ComponentModel.Description("Cupom Desconto PDV")]
            CupomDescontoPdv = 3
        }

        /// <summary>
        /// Values 1, 2 and 99, each labelled.
        /// </summary>
        public enum TipoTransferenciaBancaria : short
        {
            [System.ComponentModel.Description("PIX")]
            Pix = 1,
            [System.ComponentModel.Description("TED")]
            Ted = 2,
            [System.ComponentModel.Description("Outros")]
            Outros = 99
        }

        /// <summary>
        /// NaoDefinida is 0 and is the default, followed by non-recurring (1) and recurring (2).
        /// </summary>
        public enum TipoOcorrenciaDocumentoFinanceiro : short
        {
            [System.ComponentModel.Description("Não definida")]
            NaoDefinida = 0,
            [System.ComponentModel.Description("Não recorrente")]
            Nao_Recorrente = 1,
            [System.ComponentModel.Description("Recorrente")]
            Recorrente = 2,
        }

        /// <summary>
        /// Six referenced document models, 1 to 6, each labelled.
        /// </summary>
        public enum ModeloDocumentoFiscalReferenciado : short
        {
            [System.ComponentModel.Description("NF-e / NFC-e")]
            NotaFiscalEletronica = 1,
            [System.ComponentModel.Description("NF modelo 01/1A")]
            NotaFiscalModelo1 = 2,
            [System.ComponentModel.Description("Produtor modelo 01")]
            NotaFiscalProdutorModelo1 = 3,
            [System.ComponentModel.Description("Produtor modelo 04")]
            NotaFiscalProdutorModelo4 = 4,
            [System.ComponentModel.Description("Cupom Fiscal PDV - 2C")]
            Ecf2C = 5,
            [System.ComponentModel.Description("Cupom Fiscal ECF - 2D")]
            Ecf2D = 6
        }

        /// <summary>
        /// Seven ISS exigibility cases, 1 to 7, each labelled. The label of 7 ends with a trailing
        /// space.
        /// </summary>
        public enum IndicadorExigibilidadeISS : short
        {
            [System.ComponentModel.Description("Exigível")]
            Exigivel = 1,
            [System.ComponentModel.Description("Não incidência")]
            NaoIncidencia = 2,
            [System.ComponentModel.Description("Isenção")]
            Isencao = 3,
            [System.ComponentModel.Description("Exportação")]
            Exportacao = 4,
            [System.ComponentModel.Description("Imunidade")]
            Imunidade = 5,
            [System.ComponentModel.Description("Exigibilidade Suspensa por Decisão Judicial")]
            ExigibilidadeSuspensaJudicial = 6,
            [System.ComponentModel.Description("Exigibilidade Suspensa por Processo Administrativo ")]
            ExigibilidadeSuspensaProcessoAdm = 7
        }

        /// <summary>
        /// The identifier Local is labelled "Interna", so text shown to users differs from the
        /// member name.
        /// </summary>
        public enum OrigemPromocao : short
        {
            [System.ComponentModel.Description("Interna")]
            Local = 1,
            [System.ComponentModel.Description("Scanntech")]
            Scanntech = 2
        }

        /// <summary>
        /// Values 0 to 7 plus FaturamentoTotal at 99. Cadastramento is 0 and is the default.
        /// TipoSituacaoOrdemServico also uses 99 for FaturamentoTotal.
        /// </summary>
        public enum TipoDataOrdemServico : short
        {
            [System.ComponentModel.Description("Cadastramento")]
            Cadastramento = 0,
            [System.ComponentModel.Description("Cancelamento")]
            Cancelamento = 1,
            [System.ComponentModel.Description("Finalização")]
            Finalizacao = 2,
            [System.ComponentModel.Description("Entrega")]
            Entrega = 3,
            [System.ComponentModel.Description("Faturamento Serviços")]
            FaturamentoServicos = 4,
            [System.ComponentModel.Description("Faturamento Produtos")]
            FaturamentoProdutos = 5,
            [System.ComponentModel.Description("Faturamento Serviços e Produtos")]
            FaturamentoServicosProdutos = 6,
            [System.ComponentModel.Description("Previsão finalização")]
            PrevisaoFinalizacao = 7,
            [System.ComponentModel.Description("Faturamento total")]
            FaturamentoTotal = 99
        }

        /// <summary>
        /// Values 1 to 4 equal the digit at the start of each label.
        /// </summary>
        public enum CodigoRegimeTributario : short
        {
            [System.ComponentModel.Description("1 - Simples Nacional")]
            SimplesNacional = 1,
            [System.ComponentModel.Description("2 - Simples Nacional - excesso de sublimite de receita bruta")]
            SimplesNacionalSublimite = 2,
            [System.ComponentModel.Description("3 - Regime Normal")]
            RegimeNormal = 3,
            [System.ComponentModel.Description("4 - Microempreendedor Individual - MEI")]
            MEI = 4
        }

        /// <summary>
        /// Four terminal models, 1 to 4. Each label matches its identifier.
        /// </summary>
        public enum ModeloTerminalConsultaPreco : short
        {
            [System.ComponentModel.Description("Gertec")]
            Gertec = 1,
            [System.ComponentModel.Description("Elgin")]
            Elgin = 2,
            [System.ComponentModel.Description("Sweda")]
            Sweda = 3,
            [System.ComponentModel.Description("Tanca")]
            Tanca = 4
        }

        /// <summary>
        /// Values 0 to 2, so the default is Baixa. The identifier Média contains an accented
        /// letter. TarefaPrioridade uses 1, 5 and 10 instead.
        /// </summary>
        public enum PrioridadeOrdemServico : short
        {
            [System.ComponentModel.Description("Baixa")]
            Baixa = 0,
            [System.ComponentModel.Description("Média")]
            Média = 1,
            [System.ComponentModel.Description("Alta")]
            Alta = 2
        }

        /// <summary>
        /// Holds a single member, value 1.
        /// </summary>
        public enum TipoProdutoSimilar : short
        {
            [System.ComponentModel.Description("Similar")]
            Similar = 1
        }

        /// <summary>
        /// Quantity (1) or percentage (2) split, each labelled.
        /// </summary>
        public enum TipoQuantidadeDesdobramentoProduto : short
        {
            [System.ComponentModel.Description("Quantidade")]
            Quantidade = 1,
            [System.ComponentModel.Description("Percentual")]
            Percentual = 2
        }

        /// <summary>
        /// Fifteen evidence records, 1 to 15, each labelled with a letter-number code. ProdutoE2 is
        /// labelled "Estoque-E2", so the identifier and the label prefix differ.
        /// </summary>
        public enum TipoControleEvidencia : short
        {
            [System.ComponentModel.Description("Dav-D2")]
            DavD2 = 1,
            [System.ComponentModel.Description("Dav-D3")]
            DavD3 = 2,
            [System.ComponentModel.Description("Produto-P2")]
            ProdutoP2 = 3,
            [System.ComponentModel.Description("Estoque-E2")]
            ProdutoE2 = 4,
            [System.ComponentModel.Description("Movimentacao-R01")]
            MovimentacaoR01 = 5,
            [System.ComponentModel.Description("Movimentacao-R02")]
            MovimentacaoR02 = 6,
            [System.ComponentModel.Description("Movimentacao-R03")]
            MovimentacaoR03 = 7,
            [System.ComponentModel.Description("Movimentacao-R04")]
            MovimentacaoR04 = 8,
            [System.ComponentModel.Description("Movimentacao-R05")]
            MovimentacaoR05 = 9,
            [System.ComponentModel.Description("Movimentacao-R06")]
            MovimentacaoR06 = 10,
            [System.ComponentModel.Description("Movimentacao-R07")]
            MovimentacaoR07 = 11,
            [System.ComponentModel.Description("Meio de Pagamento-A02")]
            MeioPagamentoA2 = 12,
            [System.ComponentModel.Description("Estoque-E3")]
            EstoqueE3 = 13,
            [System.ComponentModel.Description("Troco-H2")]
            TrocoH2 = 14,
            [System.ComponentModel.Description("Dav-D4")]
            DavD4 = 15
        }

        /// <summary>
        /// Ativo is 0 and so is the default. Inativo is 1.
        /// </summary>
        public enum SituacaoObjeto : short
        {
            [System.ComponentModel.Description("Ativo")]
            Ativo = 0,
            [System.ComponentModel.Description("Inativo")]
            Inativo = 1
        }

        /// <summary>
        /// Two integration kinds, 1 and 2, without labels.
        /// </summary>
        public enum TipoIntegracaoPagamento : short
        {
            TEF = 1,
            POS = 2
        }

        /// <summary>
        /// Four transport document kinds, 0 to 3, each labelled. Normal is the default.
        /// </summary>
        public enum TipoConhecimentoTransporte : short
        {
            [System.ComponentModel.Description("Normal")]
            Normal = 0,
            [System.ComponentModel.Description("Complemento de valores")]
            ComplementoValores = 1,
            [System.ComponentModel.Description("Anulação de valores")]
            AnulacaoValores = 2,
            [System.ComponentModel.Description("Substituto")]
            Substituto = 3
        }


        /// <summary>
        /// Values 0 to 3. NaoIdentificado is the default.
        /// </summary>
        public enum TipoIdentificacaoProduto : short
        {
            [System.ComponentModel.Description("Não identificado")]
            NaoIdentificado = 0,
            [System.ComponentModel.Description("Sinônimo")]
            Sinonimo = 1,
            [System.ComponentModel.Description("Número de série")]
            NumeroSerie = 2,
            [System.ComponentModel.Description("Id")]
            Id = 3
        }

        /// <summary>
        /// Two user actions, 1 and 2, without labels.
        /// </summary>
        public enum TipoAcaoUsuarioAgendamento : short
        {
            Cadastro = 1,
            Desmarque = 2
        }

        /// <summary>
        /// Last value (1) or average value (2), each labelled.
        /// </summary>
        public enum TipoReajusteAquisicaoCustoProduto : short
        {
            [System.ComponentModel.Description("Último Valor")]
            Ultimo_Valor = 1,
            [System.ComponentModel.Description("Valor médio")]
            Valor_Medio = 2
        }


        /// <summary>
        /// Two statement layouts, summary (1) and with items (2).
        /// </summary>
        public enum TipoRelExtratoFinanceiroEntidade : short
        {
            [System.ComponentModel.Description("Extrato financeiro resumido")]
            FinanceiroSimplificado = 1,
            [System.ComponentModel.Description("Extrato com itens")]
            FinanceiroComItens = 2
        }

        /// <summary>
        /// Four address kinds, 1 to 4, each labelled.
        /// </summary>
        public enum TipoEnderecoEntidade : short
        {
            [System.ComponentModel.Description("Residencial")]
            Residencial = 1,
            [System.ComponentModel.Description("Comercial")]
            Comercial = 2,
            [System.ComponentModel.Description("Entrega")]
            Entrega = 3,
            [System.ComponentModel.Description("Cobrança")]
            Cobranca = 4
        }

        /// <summary>
        /// Seven entity roles, 1 to 7, each labelled. The values are plain sequential numbers, not
        /// bit flags, so they cannot be combined with bitwise OR.
        /// </summary>
        public enum FlagEntidade : short
        {
            [System.ComponentModel.Description("Cliente")]
            Cliente = 1,
            [System.ComponentModel.Description("Fornecedor")]
            Fornecedor = 2,
            [System.ComponentModel.Description("Guia")]
            Guia = 3,
            [System.ComponentModel.Description("Transportadora")]
            Transportadora = 4,
            [System.ComponentModel.Description("Funcionário")]
            Funcionario = 5,
            [System.ComponentModel.Description("Contador")]
            Contador = 6,
            [System.ComponentModel.Description("Profissional")]
            Profissional = 7,
        }

        /// <summary>
        /// Duplicates LinguagemEtiqueta member for member, with the same values and labels.
        /// </summary>
        public enum TipoLinguagemEtiqueta : short
        {
            [System.ComponentModel.Description("PPLA")]
            PPLA = 1,
            [System.ComponentModel.Description("PPLB")]
            PPLB = 2,
            [System.ComponentModel.Description("EPL")]
            EPL = 3
        }

        /// <summary>
        /// Four permission kinds, 1 to 4, without labels.
        /// </summary>
        public enum TipoPermissao : short
        {
            Aplicativo = 1,
            FuncionalidadeBooleana = 2,
            FuncionalidadeMultivalor = 3,
            FuncionalidadeLivre = 4
        }

        /// <summary>
        /// Credit (1) and debit (2), each labelled.
        /// </summary>
        public enum OperacaoLancamentoBancario : short
        {
            [System.ComponentModel.Description("Crédito")]
            Credito = 1,
            [System.ComponentModel.Description("Débito")]
            Debito = 2
        }

        /// <summary>
        /// Four voucher entry kinds, 1 to 4, without labels.
        /// </summary>
        public enum TipoLancamentoValeCredito : short
        {
            Abertura = 1,
            LancamentoDebito = 2,
            LancamentoCredito = 3,
            Estorno = 4
        }
        
        /// <summary>
        /// Two TEF library models, 1 and 2, each labelled with its own name.
        /// </summary>
        public enum ModeloTefDll : short
        {
            [System.ComponentModel.Description("Sitef")]
            Sitef = 1,
            [System.ComponentModel.Description("Auttar")]
            Auttar = 2
        }

        
        /// <summary>
        /// Active (1) and inactive (2), each labelled.
        /// </summary>
        public enum SituacaoContaBancaria : short
        {
            [System.ComponentModel.Description("Ativa")]
            Ativa = 1,
            [System.ComponentModel.Description("Inativa")]
            Inativa = 2
        }

        /// <summary>
        /// Fourteen product kinds, 0 to 13, each labelled. Comprado is 0 and so is the default.
        /// </summary>
        public enum FoodTipoVenda : short
        {
            [System.ComponentModel.Description("Comprado")]
            Comprado = 0,
            [System.ComponentModel.Description("Fabricado")]
            Fabricado = 1,
            [System.ComponentModel.Description("Terceirizado")]
            Terceirizado = 2,
            [System.ComponentModel.Description("Balança")]
            Balanca = 3,
            [System.ComponentModel.Description("Matéria-prima")]
            Materia_Prima = 4,
            [System.ComponentModel.Description("Insumo")]
            Insumo = 5,
            [System.ComponentModel.Description("Sub-produto")]
            Subproduto = 6,
            [System.ComponentModel.Description("Composto")]
            Composto = 7,
            [System.ComponentModel.Description("Borda")]
            Borda = 8,
            [System.ComponentModel.Description("Kit")]
            Kit = 9,
            [System.ComponentModel.Description("Combo")]
            Combo = 10,
            [System.ComponentModel.Description("Receita")]
            Receita = 11,
            [System.ComponentModel.Description("Serviço")]
            Servico = 12,
            [System.ComponentModel.Description("Configurado")]
            Configurado = 13
        }

        /// <summary>
        /// Values 0 to 12 plus Outros at 99, each labelled. Venda is 0 and so is the default.
        /// </summary>
        public enum TipoOperacaoNotaFiscal : short
        {
            [System.ComponentModel.Description("Venda")]
            Venda = 0,
            [System.ComponentModel.Description("Devolução")]
            Devolucao = 1,
            [System.ComponentModel.Description("Transferência de saída")]
            Transferencia_Saida = 2,
            [System.ComponentModel.Description("Remessa")]
            Remessa = 3,
            [System.ComponentModel.Description("Demonstração")]
            Demonstracao = 4,
            [System.ComponentModel.Description("Perdas")]
            Perdas = 5,
            [System.ComponentModel.Description("Consignação")]
            Consignacao = 6,
            [System.ComponentModel.Description("Compra")]
            Compra = 7,
            [System.ComponentModel.Description("Devolução de vendas")]
            Devolucao_Venda = 8,
            [System.ComponentModel.Description("Retorno de consignação")]
            Retorno_consignacao = 9,
            [System.ComponentModel.Description("Transferência de entrada")]
            Transferencia_Entrada = 10,
            [System.ComponentModel.Description("Entrada de Remessa")]
            Remessa_Entrada = 11,
            [System.ComponentModel.Description("Saída de estoque venda futura")]
            Saida_Estoque_Venda_Futura = 12,
            [System.ComponentModel.Description("Outros")]
            Outros = 99
        }

        /// <summary>
        /// Same Mais = 1 and Menos = 2 pair as OperacaoDocFinanceiro.
        /// </summary>
        public enum OperacaoDevolucaoVenda : short
        {
            Mais = 1,
            Menos = 2
        }


        /// <summary>
        /// Three return states, 1 to 3, each labelled.
        /// </summary>
        public enum SituacaoDevolucaoVenda : short
        {
            [System.ComponentModel.Description("Em edição")]
            EmEdicao = 1,
            [System.ComponentModel.Description("Concluída")]
            Concluida = 2,
            [System.ComponentModel.Description("Cancelada")]
            Cancelada = 3
        }

        /// <summary>
        /// Three commission batch states, 1 to 3, each labelled.
        /// </summary>
        public enum SituacaoLoteComissao : short
        {
            [System.ComponentModel.Description("Em aberto")]
            Aberto = 1,
            [System.ComponentModel.Description("Pagamento concluído")]
            PagamentoConcluido = 2,
            [System.ComponentModel.Description("Estornado")]
            Estornado = 3
        }
        
        /// <summary>
        /// PDV only (1), invoice only (2), or both (3). Value 3 is its own member, not 1 combined
        /// with 2.
        /// </summary>
        public enum TipoUtilizacaoOperadoraCartao : short
        {
            [System.ComponentModel.Description("Apenas no PDV")]
            Pdv = 1,
            [System.ComponentModel.Description("Apenas na nota fiscal")]
            NF = 2,
            [System.ComponentModel.Description("PDV e nota fiscal")]
            PdvNF = 3
        }

        /// <summary>
        /// Values 0 to 2 equal the digit at the start of each label.
        /// </summary>
        public enum IMendesDestinacaoMercadoria : short
        {
            [System.ComponentModel.Description("0=Revenda")]
            Revenda = 0,
            [System.ComponentModel.Description("1=Insumo")]
            Insumo = 1,
            [System.ComponentModel.Description("2=Uso e Consumo ou Ativo Imobilizado")]
            UsoConsumoAtivoImobilizado = 2
        }

        /// <summary>
        /// Twelve transport routes, 1 to 12. Fluvial, Lacustre, Postal, Courier and HandCarry have
        /// no label; the others do.
        /// </summary>
        public enum TipoViaTransporteDI : short
        {
            [System.ComponentModel.Description("Marítima")]
            Maritima = 1,
            Fluvial = 2,
            Lacustre = 3,
            [System.ComponentModel.Description("Aérea")]
            Aerea = 4,
            Postal = 5,
            [System.ComponentModel.Description("Ferroviária")]
            Ferroviaria = 6,
            [System.ComponentModel.Description("Rodoviária")]
            Rodoviaria = 7,
            [System.ComponentModel.Description("Conduto / Rede Transmissão")]
            Conduto = 8,
            [System.ComponentModel.Description("Meios Próprios")]
            MeiosProprios = 9,
            [System.ComponentModel.Description("Entrada / Saída ficta")]
            EntradaSaidaFicta = 10,
            Courier = 11,
            HandCarry = 12
        }

        /// <summary>
        /// Three import intermediation kinds, 1 to 3, each labelled.
        /// </summary>
        public enum TipoIntermedioDI : short
        {
            [System.ComponentModel.Description("Importação por conta própria")]
            ImportacaoPorContaPropria = 1,
            [System.ComponentModel.Description("Importação por conta e ordem")]
            ImportacaoPorContaEOrdem = 2,
            [System.ComponentModel.Description("Importação por encomenda")]
            ImportacaoPorEncomenda = 3
        }

        /// <summary>
        /// Like IndicadorFormaPagamento at 0 and 1, with Outros added at 2.
        /// </summary>
        public enum FormaPagamentoNotaFiscal : short
        {
            [System.ComponentModel.Description("Á Vista")]
            PagamentoAvista = 0,
            [System.ComponentModel.Description("Á Prazo")]
            PagamentoAprazo = 1,
            [System.ComponentModel.Description("Outros")]
            Outros = 2
        }

        /// <summary>
        /// Values 1, 2 and 9, each labelled. 0 is undefined.
        /// </summary>
        public enum TipoPagamentoNotaFiscal : short
        {
            [System.ComponentModel.Description("À vista")]
            AVista = 1,
            [System.ComponentModel.Description("À prazo")]
            APrazo = 2,
            [System.ComponentModel.Description("Sem pagamento")]
            SemPagamento = 9
        }

        /// <summary>
        /// Values 0 to 6 plus FaturamentoTotal at 99, each labelled. Pendente is 0 and so is the
        /// default.
        /// </summary>
        public enum TipoSituacaoOrdemServico : short
        {
            [System.ComponentModel.Description("Pendente")]
            Pendente = 0,
            [System.ComponentModel.Description("Cancelada")]
            Cancelada = 1,
            [System.ComponentModel.Description("Finalizada")]
            Finalizada = 2,
            [System.ComponentModel.Description("Faturada")]
            Faturada = 3,
            [System.ComponentModel.Description("Docs a Receber Gerados")]
            Docs_Rec_Gerados = 4,
            [System.ComponentModel.Description("Serviços Faturado")]
            ServicosFaturado = 5,
            [System.ComponentModel.Description("Produtos e Serviços Faturados")]
            ProdutosServicosFaturados = 6,
            [System.ComponentModel.Description("Faturamento total")]
            FaturamentoTotal = 99
        }

        /// <summary>
        /// File (0) or online (1). Arquivo is the default.
        /// </summary>
        public enum TipoEmissaoBoleto : short
        {
            [System.ComponentModel.Description("Arquivo")]
            Arquivo = 0,
            [System.ComponentModel.Description("Online")]
            Online = 1
        }

        /// <summary>
        /// Values are the IBGE two-digit state codes given by each label. They fall into the ranges
        /// 11–17, 21–29, 31–35, 41–43 and 50–53, plus 91 and 99, so most numbers in between are
        /// undefined.
        /// </summary>
        public enum Tipo_Cod_Estados_IBGE : short
        {
            [System.ComponentModel.Description("Rondônia - RO")] RO = 11,
            [System.ComponentModel.Description("Acre - AC")] AC = 12,
            [System.ComponentModel.Description("Amazonas - AM")] AM = 13,
            [System.ComponentModel.Description("Roraima - RR")] RR = 14,
            [System.ComponentModel.Description("Pará - PA")] PA = 15,
            [System.ComponentModel.Description("Amapá - AP")] AP = 16,
            [System.ComponentModel.Description("Tocantins - TO")] TO = 17,
            [System.ComponentModel.Description("Maranhão - MA")] MA = 21,
            [System.ComponentModel.Description("Piauí - PI")] PI = 22,
            [System.ComponentModel.Description("Ceará - CE")] CE = 23,
            [System.ComponentModel.Description("Rio Grande do Norte - RN")] RN = 24,
            [System.ComponentModel.Description("Paraíba - PB")] PB = 25,
            [System.ComponentModel.Description("Pernambuco - PE")] PE = 26,
            [System.ComponentModel.Description("Alagoas - AL")] AL = 27,
            [System.ComponentModel.Description("Sergipe - SE")] SE = 28,
            [System.ComponentModel.Description("Bahia - BA")] BA = 29,
            [System.ComponentModel.Description("Minas Gerais - MG")] MG = 31,
            [System.ComponentModel.Description("Espírito Santo - ES")] ES = 32,
            [System.ComponentModel.Description("Rio de Janeiro - RJ")] RJ = 33,
            [System.ComponentModel.Description("São Paulo - SP")] SP = 35,
            [System.ComponentModel.Description("Paraná - PR")] PR = 41,
            [System.ComponentModel.Description("Santa Catarina - SC")] SC = 42,
            [System.ComponentModel.Description("Rio Grande do Sul - RS")] RS = 43,
            [System.ComponentModel.Description("Mato Grosso do Sul - MS")] MS = 50,
            [System.ComponentModel.Description("Mato Grosso - MT")] MT = 51,
            [System.ComponentModel.Description("Goiás - GO")] GO = 52,
            [System.ComponentModel.Description("Distrito Federal - DF")] DF = 53,
            [System.ComponentModel.Description("Ambiente Nascional - AN")] AN = 91,
            [System.ComponentModel.Description("Exterior - EX")] EX = 99
        }

        /// <summary>
        /// Values 0 to 3, then 9 and 99. NaoDefinido is 0 and is the default. OperacaoIgnorada is
        /// labelled as processing ignored.
        /// </summary>
        public enum SituacaoProcessamento : short
        {
            [System.ComponentModel.Description("Não definido")]
            NaoDefinido = 0,
            [System.ComponentModel.Description("Processamento pendente")]
            ProcessamentoPendente = 1,
            [System.ComponentModel.Description("Processamento em transferência")]
            ProcessamentoEmTransferencia = 2,
            [System.ComponentModel.Description("Processamento com pendências")]
            ProcessamentoComPendencias = 3,
            [System.ComponentModel.Description("Processamento efetuado")]
            ProcessamentoEfetuado = 9,
            [System.ComponentModel.Description("Processamento ignorado")]
            OperacaoIgnorada = 99
        }

        /// <summary>
        /// Three grouping choices for the voucher report, 1 to 3, each labelled.
        /// </summary>
        public enum AgrupamentoRelValeCredito : short
        {
            [System.ComponentModel.Description("Data")]
            Data = 1,
            [System.ComponentModel.Description("Cliente")]
            Cliente = 2,
            [System.ComponentModel.Description("Código")]
            Codigo = 3
        }

        /// <summary>
        /// Two grouping choices, by professional (1) or by date (2).
        /// </summary>
        public enum AgrupamentoRelatorioComissoesBeauty : short
        {
            [System.ComponentModel.Description("Profissional")]
            Profissional = 1,
            [System.ComponentModel.Description("Data")]
            Data = 2
        }

        /// <summary>
        /// Five grouping choices for the critical stock report, 1 to 5, each labelled.
        /// </summary>
        public enum AgrupamentoRelatorioEstoqueCritico : short
        {
            [System.ComponentModel.Description("Produto")]
            Produto = 1,
            [System.ComponentModel.Description("Referencia")]
            Referencia = 2,
            [System.ComponentModel.Description("Marca")]
            Marca = 3,
            [System.ComponentModel.Description("Hierarquia")]
            Hierarquia = 4,
            [System.ComponentModel.Description("Fornecedor")]
            Fornecedor = 5
        }

        /// <summary>
        /// Five grouping choices for the stock movement report, 1 to 5, each labelled.
        /// </summary>
        public enum AgrupamentoRelatorioMovimentacaoEstoque : short
        {
            [System.ComponentModel.Description("Filial")]
            Filial = 1,
            [System.ComponentModel.Description("Local de estoque")]
            LocalEstoque = 2,
            [System.ComponentModel.Description("Produto")]
            Produto = 3,
            [System.ComponentModel.Description("Data")]
            Data = 4,
            [System.ComponentModel.Description("Produto por saldo")]
            Produto_Saldo = 5
        }

        /// <summary>
        /// Ten grouping choices for the invoice report, 1 to 10, each labelled.
        /// </summary>
        public enum AgrupamentoRelatorioNotasFiscais : short
        {
            [System.ComponentModel.Description("Número")]
            Numero = 1,
            [System.ComponentModel.Description("Data")]
            Data = 2,
            [System.ComponentModel.Description("Cliente")]
            Cliente = 3,
            [System.ComponentModel.Description("Filial")]
            Filial = 4,
            [System.ComponentModel.Description("Produto")]
            Produto = 5,
            [System.ComponentModel.Description("CFOP")]
            Cfop = 6,
            [System.ComponentModel.Description("ICMS/ICMS ST")]
            Icms_IcmsSt = 7,
            [System.ComponentModel.Description("Unidade Logística")]
            UnidadeLogistica = 8,
            [System.ComponentModel.Description("Número de Série")]
            NumeroSerie = 9,
            [System.ComponentModel.Description("Modelo / Situação")]
            ModeloSituacao = 10
        }

        /// <summary>
        /// Six grouping choices, 1 to 6. The OrdemProducao identifier is labelled "NSU".
        /// </summary>
        public enum AgrupamentoRelatorioOrdemProducao : short
        {
            [System.ComponentModel.Description("Data")]
            Data = 1,
            [System.ComponentModel.Description("NSU")]
            OrdemProducao = 2,
            [System.ComponentModel.Description("Produto")]
            Produto = 3,
            [System.ComponentModel.Description("Filial")]
            Filial = 4,
            [System.ComponentModel.Description("Situação")]
            Situacao = 5,
            [System.ComponentModel.Description("Responsável")]
            Responsavel = 6
        }

        /// <summary>
        /// Seven grouping choices for the service-order report, 1 to 7, each labelled.
        /// </summary>
        public enum AgrupamentoRelatorioOrdemServico : short
        {
            [System.ComponentModel.Description("Ordem de serviço")]
            OrdemServico = 1,
            [System.ComponentModel.Description("Data")]
            Data = 2,
            [System.ComponentModel.Description("Cliente")]
            Cliente = 3,
            [System.ComponentModel.Description("Filial")]
            Filial = 4,
            [System.ComponentModel.Description("Data garantia de itens")]
            DataGarantia = 5,
            [System.ComponentModel.Description("Técnico")]
            Tecnico = 6,
            [System.ComponentModel.Description("Objeto")]
            Objeto = 7
        }

        /// <summary>
        /// Six grouping choices for the sales-order report, 1 to 6, each labelled.
        /// </summary>
        public enum AgrupamentoRelatorioPedidoVenda : short
        {
            [System.ComponentModel.Description("Pedido")]
            Pedido = 1,
            [System.ComponentModel.Description("Data")]
            Data = 2,
            [System.ComponentModel.Description("Produto")]
            Produto = 3,
            [System.ComponentModel.Description("Cliente")]
            Cliente = 4,
            [System.ComponentModel.Description("Filial")]
            Filial = 5,
            [System.ComponentModel.Description("Entrega")]
            Entrega = 6
        }

        /// <summary>
        /// Values 1 to 7 plus InventarioP7 at 99, each labelled.
        /// </summary>
        public enum AgrupamentoRelatorioSaldoEstoque : short
        {
            [System.ComponentModel.Description("Produto")]
            Produto = 1,
            [System.ComponentModel.Description("Variação")]
            Variacao = 2,
            [System.ComponentModel.Description("Filial")]
            Filial = 3,
            [System.ComponentModel.Description("Local de estoque")]
            LocalEstoque = 4,
            [System.ComponentModel.Description("Endereço de estoque")]
            EnderecoEstoque = 5,
            [System.ComponentModel.Description("Data")]
            Data = 6,
            [System.ComponentModel.Description("Hierarquia")]
            Hierarquia = 7,
            [System.ComponentModel.Description("Inventário P7")]
            InventarioP7 = 99
        }

        /// <summary>
        /// Six grouping choices for PDV finalizer values, 1 to 6, each labelled.
        /// </summary>
        public enum AgrupamentoRelatorioValoresFinalizadorPdv : short
        {
            [System.ComponentModel.Description("Data")]
            Data = 1,
            [System.ComponentModel.Description("Modelo (ECF/NFC-e/SAT)")]
            Modelo = 2,
            [System.ComponentModel.Description("Caixa")]
            Caixa = 3,
            [System.ComponentModel.Description("Filial")]
            Filial = 4,
            [System.ComponentModel.Description("Tipo de operação")]
            TipoOperacao = 5,
            [System.ComponentModel.Description("Finalizador")]
            Finalizador = 6
        }

        /// <summary>
        /// Seven timeline operation kinds, 1 to 7, each labelled.
        /// </summary>
        public enum OperacoesTimelineCliente : short
        {
            [System.ComponentModel.Description("Pedido de Venda")]
            Pedido = 1,
            [System.ComponentModel.Description("Consignação")]
            Consignacao = 2,
            [System.ComponentModel.Description("Ordem de Serviço")]
            OS = 3,
            [System.ComponentModel.Description("Documentos a Pagar")]
            DocsPagar = 4,
            [System.ComponentModel.Description("Documentos a Receber")]
            DocsReceber = 5,
            [System.ComponentModel.Description("Documentos Fiscais")]
            DocsFiscais = 6,
            [System.ComponentModel.Description("Operações")]
            Operacoes = 7
        }

        /// <summary>
        /// Three tax regimes, 1 to 3, each labelled.
        /// </summary>
        public enum RegimeClassificacao : short
        {
            [System.ComponentModel.Description("Simples Nacional")]
            SimplesNacional = 1,
            [System.ComponentModel.Description("Lucro Real")]
            LucroReal = 2,
            [System.ComponentModel.Description("Lucro Presumido")]
            LucroPresumido = 3
        }

        /// <summary>
        /// Values 0 to 4, each labelled. SemManifestacao is 0 and so is the default.
        /// </summary>
        public enum SituacaoManifestoDestinatario : short
        {
            [System.ComponentModel.Description("Sem Manifestação")]
            SemManifestacao = 0,
            [System.ComponentModel.Description("Operação confirmada")]
            OperacaoConfirmada = 1,
            [System.ComponentModel.Description("Operação desconhecida")]
            Desconhecida = 2,
            [System.ComponentModel.Description("Operação não realizada")]
            OperacaoNaoRealizada = 3,
            [System.ComponentModel.Description("Ciência")]
            Ciencia = 4
        }

        /// <summary>
        /// Three received-invoice states, 1 to 3, each labelled.
        /// </summary>
        public enum SituacaoNFeDestinada : short
        {
            [System.ComponentModel.Description("Uso autorizado")]
            UsoAutorizado = 1,
            [System.ComponentModel.Description("Uso denegado")]
            UsoDenegado = 2,
            [System.ComponentModel.Description("NFe cancelada")]
            NFeCancelada = 3
        }

        /// <summary>
        /// Four package states, 1 to 4, without labels.
        /// </summary>
        public enum SituacaoPacoteEntidade : short
        {
            Aberto = 1,
            Liberado = 2,
            Encerrado = 3,
            Cancelado = 4
        }

        /// <summary>
        /// Five voucher states, 1 to 5, each labelled.
        /// </summary>
        public enum SituacaoValeCredito : short
        {
            [System.ComponentModel.Description("Em edição")]
            EmEdicao = 1,
            [System.ComponentModel.Description("Liberado")]
            Liberado = 2,
            [System.ComponentModel.Description("Saldo em aberto")]
            Saldo_em_aberto = 3,
            [System.ComponentModel.Description("Cancelado")]
            Cancelado = 4,
            [System.ComponentModel.Description("Encerrado")]
            Encerrado = 5
        }

        /// <summary>
        /// Values 1 to 3 without labels. Entrada and Saida match TipoOperacaoEntradaSaida, not
        /// OperacaoNotaFiscal.
        /// </summary>
        public enum TipoDocumentoEstoque : short
        {
            Entrada = 1,
            Saida = 2,
            TransferenciaInterna = 3
        }

        /// <summary>
        /// Three document kinds for the daily total, 1 to 3, without labels.
        /// </summary>
        public enum TipoDocumentoTotalizadorDiario : short
        {
            CupomFiscal = 1,
            ComprovanteNaoFiscal = 2,
            NotaFiscal = 3
        }

        /// <summary>
        /// Two portal billing kinds, 1 and 2, each labelled.
        /// </summary>
        public enum TipoFaturamentoPortal : short
        {
            [System.ComponentModel.Description("Cliente")]
            Cliente = 1,
            [System.ComponentModel.Description("Parceiro")]
            Parceiro = 2
        }

        /// <summary>
        /// Seven print layouts for receivable documents, 1 to 7, each labelled.
        /// </summary>
        public enum TipoImpressaoDocumentoReceber : short
        {
            [System.ComponentModel.Description("Documento")]
            Documento = 1,
            [System.ComponentModel.Description("Comprovante")]
            Comprovante = 2,
            [System.ComponentModel.Description("Listagem")]
            Listagem = 3,
            [System.ComponentModel.Description("Listagem Comprovante")]
            Listagem_Comprovante = 4,
            [System.ComponentModel.Description("Nota promissória")]
            Promissoria = 5,
            [System.ComponentModel.Description("Duplicata")]
            Duplicata = 6,
            [System.ComponentModel.Description("Carnê 20x10")]
            Carne_20x10 = 7
        }

        /// <summary>
        /// Two inventory input modes, 1 and 2, each labelled.
        /// </summary>
        public enum TipoInventarioEstoque : short
        {
            [System.ComponentModel.Description("Por arquivo")]
            Arquivo = 1,
            [System.ComponentModel.Description("Informar produtos")]
            InformarProduto = 2
        }

        /// <summary>
        /// Entrada 1 and Saida 2 without labels. OperacaoNop carries the finer in-state,
        /// inter-state and foreign split.
        /// </summary>
        public enum TipoOperacaoNop : short
        {
            Entrada = 1,
            Saida = 2
        }

        /// <summary>
        /// Two account plan kinds, 1 and 2, each labelled.
        /// </summary>
        public enum TipoPlanoConta : short
        {
            [System.ComponentModel.Description("Financeiro")]
            Financeiro = 1,
            [System.ComponentModel.Description("Fiscal")]
            Fiscal = 2
        }

        /// <summary>
        /// PrecoVendaAtacado is 2 here but 4 in TipoPreco, so the two cannot be cast into each
        /// other.
        /// </summary>
        public enum TipoPrecoVenda : short
        {
            [System.ComponentModel.Description("Preço Varejo")]
            PrecoVendaVarejo = 1,
            [System.ComponentModel.Description("Preço Atacado")]
            PrecoVendaAtacado = 2
        }

        /// <summary>
        /// Two product sequence kinds, 1 and 2, each labelled.
        /// </summary>
        public enum TipoSequenciaProduto : short
        {
            [System.ComponentModel.Description("Sequência reduzida")]
            SequenciaReduzida = 1,
            [System.ComponentModel.Description("Sequência normal")]
            SequenciaNormal = 2
        }

        /// <summary>
        /// Sim is 1 and Nao is 2, so a default-initialized value of 0 is neither member.
        /// </summary>
        public enum TipoSimNao : short
        {
            [System.ComponentModel.Description("Sim")]
            Sim = 1,
            [System.ComponentModel.Description("Não")]
            Nao = 2
        }

        /// <summary>
        /// Four inventory states, 1 to 4, each labelled.
        /// </summary>
        public enum TipoSituacaoInventarioEstoque : short
        {
            [System.ComponentModel.Description("Aberto")]
            Aberto = 1,
            [System.ComponentModel.Description("Em andamento")]
            EmAndamento = 2,
            [System.ComponentModel.Description("Concluído")]
            Concluido = 3,
            [System.ComponentModel.Description("Cancelado")]
            Cancelado = 4
        }

        /// <summary>
        /// Three valuation bases, 1 to 3, without labels.
        /// </summary>
        public enum TipoValoracao : short
        {
            Aquisicao = 1,
            Custo = 2,
            Venda = 3
        }

        /// <summary>
        /// Repeats TipoVariacao exactly, with NaoPossui at 0 as the default.
        /// </summary>
        public enum TipoVariacaoProduto : short
        {
            NaoPossui = 0,
            VariacaoSimples = 1,
            VariacaoComposta = 2
        }
    }
}
