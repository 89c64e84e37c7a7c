/*
 * Turns fiscal invoices and point-of-sale operations into financial and PDV records through
 * NHibernate. For an outgoing invoice, Processar_Faturas_NotaFiscal builds one receivable per
 * installment, adds an opening entry and a settlement entry when the installment is paid, and
 * derives the receivable's balance from those entries. Processar_Operacao_Pdv first makes sure a
 * daily movement row exists for the user, branch and day. It then copies the operation into PDV
 * tables unless it is a transfer between accounts. Finally it dispatches by type: building a sales
 * order, issuing and processing an NF-e, settling receivables, or posting cash-account entries.
 * All methods share one static repository; the transactional ones take its session, commit or roll
 * back, and close it.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Operacao;
using ERP.API.Dominio.Entidades.PDV;
using ERP.API.Dominio.Entidades.Pessoas;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Framework.Repositorio;
using ERP.API.RegraDeNegocio.Regras.Financeiro;
using ERP.API.RegraDeNegocio.Regras.Fiscal;
using ERP.API.RegraDeNegocio.Regras.Parametros;
using NHibernate.Linq;
using System;
using System.Data.SqlClient;
using System.Linq;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using SituacaoProcessamento = Lansazo.Dominio.Entidades.Enumerados.SituacaoProcessamento;
namespace ERP.API.RegraDeNegocio.Regras
{
    /// <summary>
    /// Holds no per-instance state: every member, including the repository, is static, so callers
    /// use it without creating an instance.
    /// </summary>
    public class FaturamentoRN
    {
        /// <summary>
        /// Created once when the type is first used and shared by every call; the transactional
        /// methods work on the session exposed by its RepositorioSession property, so they all
        /// depend on that one repository.
        /// </summary>
        private static IRepositorio<IEntidade> repositorio =
            RepositorioFactory<IEntidade>.CriarRepositorio();

        /// <summary>
        /// Dispatches on the invoice direction, and any other Operacao value does nothing. No
        /// transaction is opened here, so the caller supplies the session and owns its transaction.
        /// </summary>
        public static void Processar_Faturas_NotaFiscal(NHibernate.ISession session, FIS_Nota_Fiscal notaFiscal)
        {
            switch (notaFiscal.Operacao)
            {
                case OperacaoNotaFiscal.Entrada:
                    Processar_Faturas_NotaFiscal_Entrada(session, notaFiscal);
                    break;
                case OperacaoNotaFiscal.Saida:
                    Processar_Faturas_NotaFiscal_Saida(session, notaFiscal);
                    break;
            }
        }

        private static void Processar_Faturas_NotaFiscal_Entrada(NHibernate.ISession session, FIS_Nota_Fiscal notaFiscal)
        {
        }

        /// <summary>
        /// For each installment that has no linked receivable, builds a FIN_Documento_Receber,
        /// saves it and writes its id back onto the installment. Installments already linked are
        /// skipped, so running this again on the same invoice creates no duplicate receivables.
        /// </summary>
        private static void Processar_Faturas_NotaFiscal_Saida(NHibernate.ISession session, FIS_Nota_Fiscal notaFiscal)
        {
            // Copying to a list fixes the set of installments before the loop, which changes their
            // Id_Documento_Receber.
            var duplicatas = notaFiscal.FaturasNotaFiscal.ToList();
            foreach (var duplicata in duplicatas)
            {
                FIN_Documento_Receber docRec;
                if (duplicata.Id_Documento_Receber == null)
                {
                    docRec = new FIN_Documento_Receber();
                    docRec.Data_Emissao = notaFiscal.Data_Hora_Emissao;
                    docRec.Data_Vencimento = duplicata.Data_Vencimento;
                    docRec.Data_Vencimento_Original = duplicata.Data_Vencimento;
                    docRec.Data_Hora_Cadastro = DateTime.Now;
                    docRec.Pessoa = notaFiscal.Pessoa;
                    docRec.Filial_Geracao = notaFiscal.Filial;
                    // Default number combines the invoice number and the installment sequence,
                    // e.g. invoice 1520 with sequence 2 gives "NF-1520/2"; a number already typed
                    // on the installment replaces it.
                    var numeroFatura = string.Format("NF-{0}/{1}", notaFiscal.Numero_Documento_Fiscal, duplicata.Sequencia_Fatura_Nota_Fiscal);
                    if (!string.IsNullOrEmpty(duplicata.Numero_Fatura))
                    {
                        numeroFatura = duplicata.Numero_Fatura;
                    }
                    //Verifica se usuário duplicou a fatura
                    var docRecExist = session.Query<FIN_Documento_Receber>().Where(x => x.Numero_Documento_Receber == numeroFatura).FirstOrDefault();
                    // When a receivable with that number already exists, a new number is formed
                    // from the invoice number, a random value from 0 to 9998 (Next(9999) excludes
                    // the bound) and the sequence, e.g. "1520_437_2".
                    if (docRecExist != null)
                    {
                        Random rnd = new Random();
                        int getRandom = rnd.Next(9999);
                        numeroFatura = notaFiscal.Numero_Documento_Fiscal.ToString() + "_" + getRandom.ToString() + "_" + duplicata.Sequencia_Fatura_Nota_Fiscal.ToString();
                    }
                    docRec.Numero_Documento_Receber = numeroFatura;
                    docRec.Observacao = string.Format("Nota Fiscal: {0}", notaFiscal.Numero_Documento_Fiscal);
                    docRec.Tem_Boleto = false;

                    // The account is copied only when the installment has one; otherwise the new
                    // document keeps whatever its constructor sets.
                    if (duplicata.Conta_Contabil != null)
                    {
                        docRec.Conta = duplicata.Conta_Contabil;
                    }

                    // An explicit document type on the installment is loaded by id; without one,
                    // the type with the lowest id is used, and that is null when the table has no
                    // rows.
                    if (duplicata.Id_Tipo_Documento_Financeiro != null)
                    {
                        docRec.Tipo_Documento_Financeiro = session.Get<FIN_Tipo_Documento_Financeiro>(duplicata.Id_Tipo_Documento_Financeiro);
                    }
                    else
                    {
                        FIN_Tipo_Documento_Financeiro tipoDoc = session.Query<FIN_Tipo_Documento_Financeiro>().OrderBy(x => x.Id_Tipo_Documento_Financeiro).FirstOrDefault();
                        docRec.Tipo_Documento_Financeiro = tipoDoc;
                    }

                    docRec.Usuario_Cadastro = notaFiscal.Usuario_Emissao;
                    docRec.Valor = duplicata.Valor;
                    docRec.Situacao = SituacaoDocFinanceiro.Aberto;

                    // Pago is nullable, so both null and false keep the document Aberto; only true
                    // marks it Quitado. This matches the settlement entry that the entries method
                    // adds in the same case.
                    if (duplicata.Pago != null)
                    {
                        if (duplicata.Pago.Value)
                        {
                            docRec.Situacao = SituacaoDocFinanceiro.Quitado;
                        }
                    }

                    // Must run before the balance is computed, because the balance below is summed
                    // from the entries this call adds to LancamentosDocReceber.
                    Processar_Lancamentos_Fatura_NotaFiscal_Saida(session, docRec, duplicata);

                    // Balance is the sum of Mais entries minus the sum of Menos entries. An unpaid
                    // installment of 100 gives 100 - 0 = 100, and a paid one gives 100 - 100 = 0.
                    decimal credito = docRec.LancamentosDocReceber.Where(x => x.Operacao == OperacaoDocFinanceiro.Mais).Select(x => x.Valor).Sum();
                    decimal debito = docRec.LancamentosDocReceber.Where(x => x.Operacao == OperacaoDocFinanceiro.Menos).Select(x => x.Valor).Sum();


                    decimal saldo = credito - debito;
                    docRec.Saldo = saldo;

                    session.SaveOrUpdate(docRec);
                    // The id is read after SaveOrUpdate so the generated key is available. Storing
                    // it on the installment marks that installment as processed for later runs.
                    duplicata.Id_Documento_Receber = docRec.Id_Documento_Receber;
                }


            }
            // Saves the invoice so the new Id_Documento_Receber links on its installments are
            // persisted.
            session.SaveOrUpdate(notaFiscal);
        }

        /// <summary>
        /// Builds the receivable's entries in memory only and adds them to its collection without
        /// saving anything; the caller saves the document afterwards. One opening entry for the
        /// full installment value is always added. A settlement entry of the same value is added
        /// only when Pago is true, so a paid installment nets to zero.
        /// </summary>
        private static void Processar_Lancamentos_Fatura_NotaFiscal_Saida(NHibernate.ISession session, FIN_Documento_Receber docRec, FIS_Fatura_Nota_Fiscal fatNF)
        {
            FIN_Lancamento_Documento_Receber abertura = new FIN_Lancamento_Documento_Receber();

            // Both entries are dated with the document's emission date, not the current time.
            abertura.Data_Hora_Lancamento = docRec.Data_Emissao;
            abertura.Documento_Receber = docRec;
            abertura.Historico = "Abertura do documento a receber";
            // The entry type is fetched by key from the session, and Get yields null when no row
            // has that key.
            abertura.Tipo_Lancamento_Financeiro = session.Get<FIN_Tipo_Lancamento_Financeiro>((short)1);
            // Mais raises the balance; the settlement entry below uses Menos, so the two cancel
            // out in the caller's balance sum.
            abertura.Operacao = OperacaoDocFinanceiro.Mais;
            abertura.Usuario_Lancamento = docRec.Usuario_Cadastro;
            abertura.Valor = fatNF.Valor;

            docRec.LancamentosDocReceber.Add(abertura);

            if (fatNF.Pago != null)
            {
                if (fatNF.Pago.Value)
                {
                    FIN_Lancamento_Documento_Receber quitacaoAut = new FIN_Lancamento_Documento_Receber();

                    quitacaoAut.Data_Hora_Lancamento = docRec.Data_Emissao;
                    quitacaoAut.Documento_Receber = docRec;
                    quitacaoAut.Historico = "Quitação automática";
                    quitacaoAut.Tipo_Lancamento_Financeiro = session.Get<FIN_Tipo_Lancamento_Financeiro>((short)4);
                    quitacaoAut.Operacao = OperacaoDocFinanceiro.Menos;
                    quitacaoAut.Usuario_Lancamento = docRec.Usuario_Cadastro;
                    quitacaoAut.Valor = fatNF.Valor;

                    docRec.LancamentosDocReceber.Add(quitacaoAut);
                }
            }




        }

        /// <summary>
        /// Works in a fixed order: ensure the daily movement row, copy the operation into PDV
        /// tables, then run the type-specific step. The movement row and PDV copy are written
        /// through the repository before the type-specific step runs.
        /// </summary>
        public static void Processar_Operacao_Pdv(OPR_Operacao operacao)
        {
            // Truncates the registration time to midnight, so every operation of one calendar day
            // maps to the same movement row; e.g. 14:35 on a day looks up 00:00 of that day.
            DateTime dataMovimento = new DateTime(operacao.Data_Hora_Cadastro.Year, operacao.Data_Hora_Cadastro.Month,
                operacao.Data_Hora_Cadastro.Day);

            PDV_Movimento_Diario_Pdv movDia = repositorio.Consulta<PDV_Movimento_Diario_Pdv>(x => x.Usuario == operacao.Usuario_Cadastro
                && x.Filial == operacao.Filial
                && x.Data_Movimento == dataMovimento)
                .FirstOrDefault();

            // Created only for the first operation of the day for this user and branch. Later
            // operations reuse the row and leave its Situacao untouched.
            if (movDia == null)
            {
                movDia = new PDV_Movimento_Diario_Pdv();
                movDia.Usuario = operacao.Usuario_Cadastro;
                movDia.Filial = operacao.Filial;
                movDia.Data_Movimento = operacao.Data_Hora_Cadastro.Date;
                movDia.Situacao = SituacaoCaixa.Aberto;

                repositorio.Salva(movDia);
            }

            // Transfers between accounts get no PDV copy and, in the switch below, no processing
            // either.
            if (operacao.Tipo != TipoOperacao.TransferenciaEntreContas)
                GerarOperacaoPdvLansazo(operacao);


            // Emission and approval of a sales order run the same builder, so each of them creates
            // a new COM_Pedido_Venda. Types not listed fall to default and do nothing.
            switch (operacao.Tipo)
            {
                case TipoOperacao.Venda:
                    Processar_Venda(operacao);
                    break;
                case TipoOperacao.Recebimento:
                    Processar_Recebimento(operacao);
                    break;
                case TipoOperacao.LancamentoPagamento:
                    Processar_Lancamento_Pagamento(operacao);
                    break;
                case TipoOperacao.LancamentoRecebimento:
                    Processar_Lancamento_Recebimento(operacao);
                    break;
                case TipoOperacao.Sangria:
                    Processar_Sangria(operacao);
                    break;
                case TipoOperacao.RecebimentoSuprimento:
                    Processar_Recebimento_Suprimento(operacao);
                    break;
                case TipoOperacao.PagamentoSuprimento:
                    Processar_Pagamento_Suprimento(operacao);
                    break;
                case TipoOperacao.TransferenciaEntreContas:
                    break;
                case TipoOperacao.EmissaoPedidoVenda:
                    Processar_Pedido_Venda(operacao);
                    break;
                case TipoOperacao.AprovarPedidoVenda:
                    Processar_Pedido_Venda(operacao);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a COM_Pedido_Venda from the operation. It then adds one item row and one grid row
        /// per operation item, and one payment row per operation payment, and finally links the
        /// order back to the operation. The order is saved before its children so they can
        /// reference it. A missing customer throws after the NSU is computed but before the order
        /// is saved.
        /// </summary>
        private static void Processar_Pedido_Venda(OPR_Operacao operacao)
        {
            COM_Pedido_Venda pedidoVenda = new COM_Pedido_Venda();

            // Both users are reloaded by id through the repository. The ordering user's
            // Filial_Trabalho decides the order's branch, its NSU sequence and its stock location.
            var usuarioCarrinho = repositorio.Retorna<SIS_Usuario>(operacao.Usuario_Cadastro.Id_Usuario);

            var usuarioVendedor = repositorio.Retorna<SIS_Usuario>(operacao.Usuario_Vendedor.Id_Usuario);

            pedidoVenda.Usuario_Geracao = usuarioCarrinho;
            pedidoVenda.Usuario_Vendedor = usuarioVendedor;
            pedidoVenda.Filial_Venda = usuarioCarrinho.Filial_Trabalho;
            // The NSU is one more than the highest already used by orders of that branch.
            pedidoVenda.Nsu = GerarNsuPedidoVenda(usuarioCarrinho.Filial_Trabalho);
            pedidoVenda.Nome_Cliente_Orcamento = String.Empty;
            pedidoVenda.Nome_Contato_Cliente_Orcamento = String.Empty;
            pedidoVenda.Cpf_Cliente_Orcamento = String.Empty;
            pedidoVenda.Cnpj_Cliente_Orcamento = String.Empty;
            pedidoVenda.Ie_Cliente_Orcamento = String.Empty;
            pedidoVenda.Logradouro_Cliente_Orcamento = String.Empty;
            pedidoVenda.Numero_Endereco_Cliente_Orcamento = String.Empty;
            pedidoVenda.Bairro_Cliente_Orcamento = String.Empty;
            pedidoVenda.Complemento_Cliente_Orcamento = String.Empty;
            pedidoVenda.Cep_Cliente_Orcamento = String.Empty;
            pedidoVenda.Fone_Ddd_Cliente_Orcamento = String.Empty;
            pedidoVenda.Fone_Numero_Cliente_Orcamento = String.Empty;
            pedidoVenda.Celular_Ddd_Cliente_Orcamento = String.Empty;
            pedidoVenda.Email_Cliente_Orcamento = String.Empty;
            pedidoVenda.Hash_Md5 = String.Empty;
            pedidoVenda.Observacao = String.Empty;
            pedidoVenda.Data_Hora_Geracao = DateTime.Now;
            pedidoVenda.Data_Previsao_Faturamento = DateTime.Today;
            pedidoVenda.Data_Previsao_Entrega_Final = DateTime.Today;
            pedidoVenda.Data_Previsao_Entrega_Inicial = DateTime.Today;
            // The price table id is copied only when the operation has a price table; otherwise
            // the order keeps its default.
            if (operacao.Tabela_Preco != null)
                pedidoVenda.Id_Tabela_Preco = operacao.Tabela_Preco.Id_Tabela_Preco;

            // The parameter can be absent (null). Only an explicit true sets Situacao to 2; null
            // or false sets 1.
            var liberarPedidoAposCadastro = ParametroHelper.RetornaValorBool("liberar_pedido_apos_cadastro");
            if (liberarPedidoAposCadastro != null && liberarPedidoAposCadastro.Value)
            {
                pedidoVenda.Situacao = 2;
            }
            else
            {
                pedidoVenda.Situacao = 1;
            }

            pedidoVenda.Origem_Pedido_Venda = OrigemPedidoVenda.ForcaVendas;

            pedidoVenda.Situacao_Entrega = SituacaoEntregaPedido.EmSeparacao;


            pedidoVenda.Operacao = (short)OperacaoNotaFiscal.Saida;
            pedidoVenda.Tipo_Frete = (short)TipoFretePedidoVenda.CIF;
            pedidoVenda.Valor_Frete = decimal.Zero;

            // A configuration row for the branch, with a sales stock address and its local, must
            // exist. FirstOrDefault returns null when none matches, and the dereference on the
            // next line then throws NullReferenceException.
            FIL_Configuracao_Filial filialConf = repositorio
                .Consulta<FIL_Configuracao_Filial>(x => x.Id_Filial ==
                pedidoVenda.Filial_Venda.Id_Filial).FirstOrDefault();

            pedidoVenda.Id_Local_Estoque = filialConf.Endereco_Estoque_Vendas.Local_Estoque.Id_Local_Estoque;

            //PEGAR O CLIENTE

            PES_Pessoa cliente = repositorio.Retorna<PES_Pessoa>(operacao.Pessoa.Id_Entidade);

            // The customer must already be registered; this is thrown when Retorna gives null for
            // the operation's person id.
            if (cliente == null)
            {
                throw new Exception("Informe um cliente já cadastrado");
            }
            pedidoVenda.Entidade_Cliente = cliente;
            // Individuals (PessoaFisica) are flagged as final consumers, and every other person
            // type is not.
            if (cliente.Tipo_Entidade == TipoPessoa.PessoaFisica)
            {
                pedidoVenda.Cliente_Consumidor_Final = true;
            }
            else
            {
                pedidoVenda.Cliente_Consumidor_Final = false;
            }

            repositorio.Salva(pedidoVenda);



            /**********           ITEM PEDIDO VENDA         **************/

            var items = repositorio.Consulta<OPR_Operacao_Item>(x => x.Operacao == operacao).ToList();

            // For each operation item, an item row and a grid row are saved with the same
            // Sequencia_Item, which is what ties the two together.
            foreach (var item in items)
            {
                var prod = repositorio.Retorna<LGT_Produto>(item.Produto_Variacao.Produto.Id_Produto);
                COM_Item_Pedido_Venda itemPedidoVenda = new COM_Item_Pedido_Venda();
                itemPedidoVenda.Pedido_Venda = pedidoVenda;
                itemPedidoVenda.Cancelado = item.Cancelado;
                itemPedidoVenda.Hash_Md5 = string.Empty;
                itemPedidoVenda.Nop = repositorio.Retorna<FIS_Nop>(item.Nop.Id_Nop);
                itemPedidoVenda.Produto = repositorio.Retorna<LGT_Produto>(item.Produto_Variacao.Produto.Id_Produto);
                itemPedidoVenda.Observacao = String.Empty;
                // Discount percent is computed from commercial totals and is 0 when the gross is
                // zero. E.g. gross 200 and net 150 give (200 - 150) / 200 * 100 = 25.
                itemPedidoVenda.Percentual_Desconto = item.Valor_Total_Bruto_Comercial == 0 ? 0 : ((item.Valor_Total_Bruto_Comercial - item.Valor_Total_Liquido_Comercial) / item.Valor_Total_Bruto_Comercial) * 100;
                itemPedidoVenda.Sequencia_Item = item.Sequencia;
                itemPedidoVenda.Valor_Unitario = item.Valor_Unitario_Bruto_Tributavel;
                itemPedidoVenda.Valor_Unitario_Liquido_Tributavel = item.Valor_Unitario_Liquido_Tributavel;
                itemPedidoVenda.Valor_Unitario_Com_Desconto = item.Valor_Unitario_Liquido_Comercial;
                // Cost is the product's unit cost times the taxable quantity, rounded to two
                // places; e.g. 3.333 * 3 = 9.999 becomes 10.00.
                itemPedidoVenda.Custo_Total_Venda = Math.Round(prod.Preco_Custo * item.Quantidade_Tributavel, 2);
                repositorio.Salva(itemPedidoVenda);



                COM_Grade_Pedido_Venda gradePedido = new COM_Grade_Pedido_Venda();

                gradePedido.Pedido_Venda = pedidoVenda;
                // The variation is looked up by product and variation id; it is null when no row
                // matches.
                gradePedido.ProdutoVariacao = repositorio.Consulta<LGT_Produto_Variacao>
                    (x => x.Produto == itemPedidoVenda.Produto && x.Id_Variacao == item.Produto_Variacao.Id_Variacao).FirstOrDefault();
                // Quantidade_Original keeps the commercial quantity, while Quantidade and
                // Quantidade_Tributavel both take the taxable quantity.
                gradePedido.Quantidade_Original = item.Quantidade_Comercial;
                gradePedido.Quantidade_Tributavel = item.Quantidade_Tributavel;
                gradePedido.Quantidade = item.Quantidade_Tributavel;
                gradePedido.Sequencia_Item = item.Sequencia;
                gradePedido.Sigla_Unidade_Logistica = item.Sigla_Unidade_Comercial;
                gradePedido.Sigla_Unidade_Logistica_Tributavel = item.Sigla_Unidade_Tributavel;
                gradePedido.Valor_Total_Bruto = item.Valor_Total_Bruto_Tributavel;
                gradePedido.Valor_Total_Descontos = item.Valor_Total_Desconto;
                gradePedido.Valor_Total_Liquido = item.Valor_Total_Liquido_Comercial;
                gradePedido.Valor_Total_Tributavel = item.Valor_Total_Liquido_Tributavel;
                repositorio.Salva(gradePedido);
            }

            /***************************PRAMENTO PEDIDO **********************/
            var pagamentos = repositorio.Consulta<OPR_Operacao_Pagamento>(x => x.Operacao == operacao).ToList();
            foreach (var pagamento in pagamentos)
            {
                COM_Pagamento_Pedido_Venda pagamentoPedido = new COM_Pagamento_Pedido_Venda();
                pagamentoPedido.Pedido_Venda = pedidoVenda;
                // The card operator is reloaded only when the payment has one; otherwise it stays
                // null.
                if (pagamento.Operadora_Cartao != null)
                    pagamentoPedido.Operadora_Cartao = repositorio.Retorna<PDV_Operadora_Cartao>(pagamento.Operadora_Cartao.Id_Operadora_Cartao);
                pagamentoPedido.Codigo_Autorizacao = pagamento.Codigo_Autorizacao;
                pagamentoPedido.Data_Vencimento = pagamento.Data_Vencimento;
                // Indicador_Pagamento and Meio_Pagamento are nullable and read with .Value. A
                // payment missing either throws InvalidOperationException here, after the order,
                // items and grid rows have been saved.
                pagamentoPedido.Indicador_Forma_Pagamento = pagamento.Indicador_Pagamento.Value;
                pagamentoPedido.Meio_Pagamento = (MeioPagamento)pagamento.Meio_Pagamento.Value;
                pagamentoPedido.Tipo_Integracao = pagamento.Tipo_Integracao;
                pagamentoPedido.Valor_Pagamento = pagamento.Valor;
                pagamentoPedido.Banco = pagamento.Banco;
                pagamentoPedido.Conta_Bancaria = pagamento.Conta_Bancaria;
                pagamentoPedido.Tipo_Transferencia_Bancaria = (ERP.API.Dominio.Enumerados.TipoTransferenciaBancaria?)pagamento.Tipo_Transferencia_Bancaria;
                repositorio.Salva(pagamentoPedido);
            }
            // Links the operation to the new order, and saving the operation persists that link.
            operacao.Pedido_Venda = pedidoVenda;
           
            repositorio.Salva(operacao);
        }

        /// <summary>
        /// Generates the NF-e from the operation and saves the link on the operation before
        /// transmission. Transmission and processing then run in that order on the same invoice.
        /// </summary>
        private static void Processar_Venda(OPR_Operacao operacao)
        {
            FIS_Nota_Fiscal nota = FIS_Nota_FiscalRN.OperacaoNfe(operacao);
            operacao.Nota_Fiscal = nota;
            repositorio.Salva(operacao);

            FIS_Nota_FiscalRN.TransmitirNFe(nota);
            FIS_Nota_FiscalRN.ProcessarNFe(nota);
        }

        /// <summary>
        /// Runs in one transaction on the repository session. First it settles every receivable
        /// listed in the operation, then it records each payment according to its means. Any
        /// exception rolls back both phases, closes the session and is rethrown. On success the
        /// session is committed and also closed.
        /// </summary>
        private static void Processar_Recebimento(OPR_Operacao operacao)
        {
            NHibernate.ISession session = repositorio.RepositorioSession;
            using (NHibernate.ITransaction tran = session.BeginTransaction())
            {
                try
                {
                    // Company configuration is found by the company of the operation's branch. It
                    // must define both the cheque and the pending document types before any work
                    // starts, because cheque and customer-debit payments below need them.
                    var empConf = session.Get<EMP_Configuracao_Empresa>(operacao.Filial.Empresa.Id_Empresa);
                    if (empConf == null)
                    {
                        throw new Exception("Erro ao carregar configuracao empresa");
                    }
                    if (empConf.Id_Tipo_Documento_Financeiro_Cheque == null || empConf.Id_Tipo_Documento_Financeiro_Pendencia == null)
                    {
                        throw new Exception("Parâmetros da empresa ou filial não configurados. Verifique: Tipo de documento financeiro cheque ou pendência!");
                    }

                    //PROCESSA FATURAS
                    var faturas = session.Query<OPR_Operacao_Recebimento>().Where(x => x.Operacao == operacao).ToList();

                    foreach (var fatura in faturas)
                    {

                        // Each listed receivable must still be Aberto and have a document type.
                        // That type supplies the entry kinds for increase, discount and
                        // settlement, and a single failing receivable aborts the whole operation.
                        FIN_Documento_Receber docRec = session.Get<FIN_Documento_Receber>(fatura.Documento_Receber.Id_Documento_Receber);

                        if (docRec.Situacao != SituacaoDocFinanceiro.Aberto)
                        {
                            throw new Exception(string.Format("O documento {0} já está quitado.", docRec.Numero_Documento_Receber));
                        }

                        if (docRec.Tipo_Documento_Financeiro == null)
                        {
                            throw new Exception("Tipo de documento não encontrado");
                        }

                        // Fine plus interest raise the balance, the discount lowers it, and
                        // Valor_Total is posted as the settled amount. E.g. saldo 100, multa 2,
                        // juros 1, desconto 5, total 98 gives 100 + 3 - 5 - 98 = 0, so the
                        // document becomes Quitado.
                        decimal acrescimo = fatura.Valor_Multa + fatura.Valor_Juros; ;
                        decimal desconto = fatura.Valor_Desconto;

                        decimal total = fatura.Valor_Total;

                        // Entries are written only for positive amounts; an increase or discount
                        // of zero or less adds nothing.
                        if (acrescimo > decimal.Zero)
                        {
                            FIN_Lancamento_Documento_Receber lancAcrec = new FIN_Lancamento_Documento_Receber();

                            lancAcrec.Tipo_Lancamento_Financeiro = docRec.Tipo_Documento_Financeiro.Tipo_Lancamento_Financeiro_Acrescimo;
                            lancAcrec.Documento_Receber = docRec;
                            lancAcrec.Usuario_Lancamento = operacao.Usuario_Cadastro;
                            lancAcrec.Valor = acrescimo;
                            lancAcrec.Operacao = OperacaoDocFinanceiro.Mais;
                            lancAcrec.Historico = docRec.Tipo_Documento_Financeiro.Tipo_Lancamento_Financeiro_Acrescimo.Nome;
                            lancAcrec.Data_Hora_Lancamento = DateTime.Now;
                            lancAcrec.Data_Hora_Recebimento = DateTime.Now;

                            session.Save(lancAcrec);

                            // The stored Saldo is adjusted step by step here, not recomputed from
                            // all entries as the invoice path does.
                            docRec.Saldo = docRec.Saldo + acrescimo;
                            session.Save(docRec);

                            // Flush sends the pending changes to the database inside the
                            // still-open transaction, so they are undone by a later rollback.
                            session.Flush();
                        }
                        if (desconto > decimal.Zero)
                        {
                            FIN_Lancamento_Documento_Receber lancDesc = new FIN_Lancamento_Documento_Receber();

                            lancDesc.Tipo_Lancamento_Financeiro = docRec.Tipo_Documento_Financeiro.Tipo_Lancamento_Financeiro_Desconto;
                            lancDesc.Documento_Receber = docRec;
                            lancDesc.Usuario_Lancamento = operacao.Usuario_Cadastro;
                            lancDesc.Valor = desconto;
                            lancDesc.Operacao = OperacaoDocFinanceiro.Menos;
                            lancDesc.Historico = docRec.Tipo_Documento_Financeiro.Tipo_Lancamento_Financeiro_Desconto.Nome;
                            lancDesc.Data_Hora_Lancamento = DateTime.Now;
                            lancDesc.Data_Hora_Recebimento = DateTime.Now;

                            session.Save(lancDesc);

                            docRec.Saldo = docRec.Saldo - desconto;
                            session.Save(docRec);

                            session.Flush();
                        }

                        // The settlement entry is always written for Valor_Total as a Menos entry,
                        // whatever the earlier adjustments were.
                        FIN_Lancamento_Documento_Receber lancQuit = new FIN_Lancamento_Documento_Receber();

                        lancQuit.Tipo_Lancamento_Financeiro = docRec.Tipo_Documento_Financeiro.Tipo_Lancamento_Financeiro_Quitacao;
                        lancQuit.Documento_Receber = docRec;
                        lancQuit.Usuario_Lancamento = operacao.Usuario_Cadastro;
                        lancQuit.Valor = total;
                        lancQuit.Operacao = OperacaoDocFinanceiro.Menos;
                        lancQuit.Historico = docRec.Tipo_Documento_Financeiro.Tipo_Lancamento_Financeiro_Quitacao.Nome;
                        lancQuit.Data_Hora_Lancamento = DateTime.Now;
                        lancQuit.Data_Hora_Recebimento = DateTime.Now;

                        session.Save(lancQuit);
                        docRec.Saldo = docRec.Saldo - total;

                        // Only an exact zero balance closes the document. A partial payment leaves
                        // it Aberto with the rest, e.g. saldo 100 and total 60 leave 40. A total
                        // above the balance leaves a negative Saldo, and the document stays
                        // Aberto.
                        if (docRec.Saldo == decimal.Zero)
                        {
                            docRec.Situacao = SituacaoDocFinanceiro.Quitado;
                        }
                        session.Save(docRec);
                        session.Flush();


                    }

                    // PROCESSA PAGAMENTOS
                    var pagamentos = session.Query<OPR_Operacao_Pagamento>().Where(x => x.Operacao == operacao).ToList();
                    // Payments without Meio_Pagamento are skipped, as are codes the switch does
                    // not list.
                    foreach (var pagamento in pagamentos)
                    {
                        if (pagamento.Meio_Pagamento != null)
                        {
                            switch (pagamento.Meio_Pagamento)
                            {
                                case 2://cheque
                                case 6://debito cliente
                                    // A cheque uses the company's cheque document type, and a
                                    // customer debit uses its pending type; both were checked
                                    // above as configured.
                                    FIN_Tipo_Documento_Financeiro tipoDoc = session.Get<FIN_Tipo_Documento_Financeiro>(pagamento.Meio_Pagamento == 2 ? empConf.Id_Tipo_Documento_Financeiro_Cheque : empConf.Id_Tipo_Documento_Financeiro_Pendencia);
                                    string numeroDoc;
                                    // Receives the payment's Codigo_Autorizacao and outputs
                                    // through numeroDoc the number the new receivable is given.
                                    FIN_Documento_ReceberRN.ValidarNumeroDocumentoReceber(session, operacao.Pessoa, tipoDoc, pagamento.Codigo_Autorizacao, null, out numeroDoc);

                                    // The new receivable opens with Saldo equal to the payment
                                    // value and status Aberto; e.g. a cheque of 250 opens a
                                    // document owing 250.
                                    FIN_Documento_Receber docRec = new FIN_Documento_Receber
                                    {
                                        Numero_Documento_Receber = numeroDoc,
                                        Tipo_Documento_Financeiro = tipoDoc,
                                        Pessoa = operacao.Pessoa,
                                        Filial_Geracao = operacao.Filial,
                                        Usuario_Cadastro = operacao.Usuario_Cadastro,
                                        Data_Emissao = operacao.Data_Hora_Cadastro,
                                        Data_Vencimento = pagamento.Data_Vencimento,
                                        Data_Vencimento_Original = pagamento.Data_Vencimento,
                                        Valor = pagamento.Valor,
                                        Saldo = pagamento.Valor,
                                        Situacao = SituacaoDocFinanceiro.Aberto
                                    };

                                    session.Save(docRec);
                                    session.Flush();

                                    // The opening entry records the same value as a Mais entry,
                                    // using the document type's own opening entry kind.
                                    FIN_Lancamento_Documento_Receber lancAbe = new FIN_Lancamento_Documento_Receber
                                    {
                                        Tipo_Lancamento_Financeiro = tipoDoc.Tipo_Lancamento_Financeiro_Abertura,
                                        Documento_Receber = docRec,
                                        Usuario_Lancamento = operacao.Usuario_Cadastro,
                                        Valor = pagamento.Valor,
                                        Operacao = OperacaoDocFinanceiro.Mais,
                                        Historico = "Abertura do documento a receber "
                                    };

                                    session.Save(lancAbe);
                                    session.Flush();

                                    break;
                                case 3://pendencia devolucao de venda

                                    // Records the payment value as a Menos entry against the
                                    // payment's Devolucao_Venda.
                                    LGT_Lancamento_Devolucao_Venda lancDev = new LGT_Lancamento_Devolucao_Venda
                                    {
                                        Devolucao_Venda = pagamento.Devolucao_Venda,
                                        Usuario_Lancamento = operacao.Usuario_Cadastro,
                                        Valor = pagamento.Valor,
                                        Historico = string.Format("Baixa de devolução a partir da operacao {0}", operacao.Id_Operacao),
                                        Operacao = OperacaoDevolucaoVenda.Menos
                                    };

                                    session.Save(lancDev);
                                    session.Flush();

                                    break;
                                // Cash is posted as a credit of the payment value on the bank
                                // account with key 1, tied to the payment and to the operation's
                                // branch.
                                case 1://dinheiro
                                    //gerar lançamento entrada caixa
                                    short idConta = 1;
                                    FIN_Conta_Bancaria conta = session.Get<FIN_Conta_Bancaria>(idConta);

                                    FIN_Lancamento_Bancario lanBac = new FIN_Lancamento_Bancario();

                                    lanBac.Conta_Bancaria = conta;
                                    lanBac.Operacao = OperacaoLancamentoBancario.Credito;
                                    lanBac.Valor = pagamento.Valor;
                                    lanBac.Data_Referencia = DateTime.Today;
                                    lanBac.Data_Hora_Lancamento = DateTime.Now;
                                    lanBac.Usuario_Lancamento = operacao.Usuario_Cadastro;
                                    lanBac.Historico = String.Format("Recebimento referente a operação {0}", operacao.Id_Operacao);
                                    lanBac.Operacao_Pagamento = pagamento;
                                    lanBac.Filial_Geracao = operacao.Filial;

                                    session.Save(lanBac);
                                    session.Flush();

                                    break;
                            }
                        }


                    }

                    // Commits once, after both loops, so receivable settlements and payment
                    // records become visible together.
                    tran.Commit();
                    session.Close();
                }
                catch (Exception)
                {
                    // Rollback undoes every change flushed by this call, and throw; rethrows the
                    // original exception with its stack trace.
                    tran.Rollback();
                    session.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Follows the same transaction pattern as the receipt method. Only payments whose
        /// Meio_Pagamento is 98 produce anything: a debit of the payment value on bank account 1.
        /// Other payments are ignored, and an operation without such payments just commits an empty
        /// transaction.
        /// </summary>
        private static void Processar_Lancamento_Pagamento(OPR_Operacao operacao)
        {
            NHibernate.ISession session = repositorio.RepositorioSession;
            using (NHibernate.ITransaction tran = session.BeginTransaction())
            {
                try
                {
                    var pagamentos = session.Query<OPR_Operacao_Pagamento>().Where(x => x.Operacao == operacao).ToList();

                    foreach (var pagamento in pagamentos)
                    {
                        if (pagamento.Meio_Pagamento == 98)
                        {
                            //FALTA DE CAIXA/ SAIDA
                            short idConta = 1;
                            FIN_Conta_Bancaria conta = session.Get<FIN_Conta_Bancaria>(idConta);

                            FIN_Lancamento_Bancario lanBac = new FIN_Lancamento_Bancario();

                            lanBac.Conta_Bancaria = conta;
                            lanBac.Operacao = OperacaoLancamentoBancario.Debito;
                            lanBac.Valor = pagamento.Valor;
                            lanBac.Data_Referencia = DateTime.Today;
                            lanBac.Data_Hora_Lancamento = DateTime.Now;
                            lanBac.Usuario_Lancamento = operacao.Usuario_Cadastro;
                            lanBac.Historico = String.Format("Falta de caixa referente a operação {0}", operacao.Id_Operacao);
                            lanBac.Operacao_Pagamento = pagamento;
                            lanBac.Filial_Geracao = operacao.Filial;

                            session.Save(lanBac);
                            session.Flush();
                        }
                    }



                    tran.Commit();
                    session.Close();
                }
                catch (Exception)
                {
                    tran.Rollback();
                    session.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Mirrors the previous method. Only Meio_Pagamento 97 counts, and each such payment posts
        /// a credit of its value on bank account 1 with a "Sobra de caixa" history.
        /// </summary>
        private static void Processar_Lancamento_Recebimento(OPR_Operacao operacao)
        {
            NHibernate.ISession session = repositorio.RepositorioSession;
            using (NHibernate.ITransaction tran = session.BeginTransaction())
            {
                try
                {
                    var pagamentos = session.Query<OPR_Operacao_Pagamento>().Where(x => x.Operacao == operacao).ToList();

                    foreach (var pagamento in pagamentos)
                    {
                        if (pagamento.Meio_Pagamento == 97)
                        {
                            short idConta = 1;
                            FIN_Conta_Bancaria conta = session.Get<FIN_Conta_Bancaria>(idConta);

                            FIN_Lancamento_Bancario lanBac = new FIN_Lancamento_Bancario();

                            lanBac.Conta_Bancaria = conta;
                            lanBac.Operacao = OperacaoLancamentoBancario.Credito;
                            lanBac.Valor = pagamento.Valor;
                            lanBac.Data_Referencia = DateTime.Today;
                            lanBac.Data_Hora_Lancamento = DateTime.Now;
                            lanBac.Usuario_Lancamento = operacao.Usuario_Cadastro;
                            lanBac.Historico = String.Format("Sobra de caixa referente a operação {0}", operacao.Id_Operacao);
                            lanBac.Operacao_Pagamento = pagamento;
                            lanBac.Filial_Geracao = operacao.Filial;

                            session.Save(lanBac);
                            session.Flush();
                        }
                    }



                    tran.Commit();
                    session.Close();
                }
                catch (Exception)
                {
                    tran.Rollback();
                    session.Close();
                    throw;
                }
            }
        }

        private static void Processar_Sangria(OPR_Operacao operacao)
        {
        }

        private static void Processar_Recebimento_Suprimento(OPR_Operacao operacao)
        {
        }

        private static void Processar_Pagamento_Suprimento(OPR_Operacao operacao)
        {
        }

        /// <summary>
        /// Copies a web operation into the PDV tables. It writes a PDV_Operacao_Pdv header, item
        /// rows only for sales, and one finalizer row per payment. It then marks every linked
        /// pre-sale as paid.
        /// </summary>
        private static void GerarOperacaoPdvLansazo(OPR_Operacao operacaoWeb)
        {
            // The sequence continues from the row with the highest Id_Operacao in the whole table,
            // whatever its user, branch or day.
            PDV_Operacao_Pdv lastOperacaoLm = repositorio.Consulta<PDV_Operacao_Pdv>()
                .OrderByDescending(x => x.Id_Operacao).FirstOrDefault();
            PDV_Operacao_Pdv operacaoLm = new PDV_Operacao_Pdv();

            short tipoOperacao = (short)operacaoWeb.Tipo;

            var atualOp = lastOperacaoLm?.Id_Operacao;
            // With an empty table the previous sequence counts as 0, so the first header gets
            // sequence 1.
            var atualSeq = lastOperacaoLm?.Sequencia ?? 0;


            operacaoLm.Usuario = operacaoWeb.Usuario_Cadastro;
            operacaoLm.Filial = operacaoWeb.Filial;
            operacaoLm.Id_Ecf = null;
            operacaoLm.Nota_Fiscal = null;
            // Data_Movimento takes today's date, while the start and end times both take the
            // operation's registration time.
            operacaoLm.Data_Movimento = DateTime.Today;
            // The sequence is one more than the last row's, e.g. 41 becomes 42.
            operacaoLm.Sequencia = (short)++atualSeq;
            operacaoLm.Data_Hora_Inicio = operacaoWeb.Data_Hora_Cadastro;
            operacaoLm.Data_Hora_Termino = operacaoWeb.Data_Hora_Cadastro;
            operacaoLm.Cliente = operacaoWeb.Pessoa;
            operacaoLm.Coo = 0;
            operacaoLm.Valor_Ajuste = decimal.Zero;
            operacaoLm.Operacao = tipoOperacao;
            operacaoLm.Cancelado = 0;
            operacaoLm.Usuario_Cancelamento = null;
            operacaoLm.Data_Hora_Cancelamento = null;
            operacaoLm.Motivo_Cancelamento = null;
            operacaoLm.Id_Usuario_Lancamento = null;
            operacaoLm.Data_Hora_Lancamento = null;
            operacaoLm.Motivo_Lancamento = null;
            // Only a sale is flagged for stock and finance; every other type is stored with both
            // flags false.
            operacaoLm.Efetivacao_Estoque = tipoOperacao == (int)TipoOperacao.Venda ? true : false;
            operacaoLm.Efetivacao_Financeiro = tipoOperacao == (int)TipoOperacao.Venda ? true : false;
            operacaoLm.Id_Usuario_Desconto = null;
            operacaoLm.Id_Motivo_Desconto = null;
            operacaoLm.Valor_Desconto_Subtotal = operacaoWeb.Valor_Sub_Total;
            operacaoLm.Situacao_Replicacao = 0;
            operacaoLm.Situacao_Processamento = (short)SituacaoProcessamento.ProcessamentoEfetuado;
            operacaoLm.Tipo_Preco_Venda = 0;
            operacaoLm.Id_Usuario_Alternacao_Preco_Venda = null;
            operacaoLm.Id_Tabela_Preco = (operacaoWeb.Tabela_Preco == null ? (short?)null : operacaoWeb.Tabela_Preco.Id_Tabela_Preco);
            operacaoLm.Situacao_Replicacao_Multiloja = 0;
            operacaoLm.Numero_Sequencial_Ecf = 0;
            operacaoLm.Data_Hora_Software_Ecf = DateTime.Now;
            operacaoLm.Versao_Software_Ecf = "";
            operacaoLm.Usuario_Vendedor = operacaoWeb.Usuario_Vendedor;
            repositorio.Salva(operacaoLm);

            // Item rows are copied only for sales, while payments and pre-sales below are handled
            // for every type.
            if (tipoOperacao == (int)TipoOperacao.Venda)
            {
                /**********           ITEM PDV         **************/

                var items = repositorio.Consulta<OPR_Operacao_Item>(x => x.Operacao == operacaoWeb).ToList();

                foreach (var item in items)
                {
                    PDV_Item_Operacao_Pdv itemLm = new PDV_Item_Operacao_Pdv();
                    itemLm.Operacao = operacaoLm;
                    itemLm.Produto = item.Produto_Variacao.Produto;
                    itemLm.Id_Variacao = item.Produto_Variacao.Id_Variacao;
                    // The barcode field receives the product id as text.
                    itemLm.Codigo_Barras = itemLm.Produto.Id_Produto.ToString();
                    // Cst_Icms is dereferenced, so every item of a sale needs an ICMS situation
                    // set.
                    itemLm.Id_Situacao_Tributaria_Icms = item.Cst_Icms.Id_Situacao_Tributaria_Icms;
                    itemLm.Sigla_Unidade_Logistica_Secundaria = item.Sigla_Unidade_Comercial;
                    itemLm.Quantidade_Secundaria = item.Quantidade_Comercial;
                    itemLm.Sigla_Unidade_Logistica_Primaria = item.Sigla_Unidade_Tributavel;
                    itemLm.Quantidade_Primaria = item.Quantidade_Tributavel;
                    itemLm.Valor_Unitario_Bruto = item.Valor_Unitario_Bruto_Tributavel;
                    itemLm.Valor_Unitario_Liquido = item.Valor_Unitario_Liquido_Tributavel;
                    itemLm.Valor_Total_Liquido = item.Valor_Total_Liquido_Tributavel;
                    itemLm.Cancelado = item.Cancelado;
                    itemLm.String_Ecf = "";
                    itemLm.Valor_Desconto = item.Valor_Total_Desconto;
                    itemLm.Aliquota_Icms = item.Aliquota_Icms;
                    itemLm.Preco_Custo = item.Produto_Variacao.Produto.Preco_Custo;
                    itemLm.Id_Produto_Original = item.Produto_Variacao.Produto.Id_Produto;
                    itemLm.Id_Variacao_Original = item.Produto_Variacao.Id_Variacao;
                    itemLm.Item = item.Sequencia;
                    itemLm.Codigo_Totalizador_Imposto_Ecf = "";
                    itemLm.Numero_Serie = "";
                    itemLm.Valor_Total_Bruto = item.Valor_Total_Bruto_Tributavel;
                    itemLm.Valor_Unitario_Tributavel = item.Valor_Unitario_Bruto_Tributavel;
                    itemLm.Valor_Total_Tributavel = item.Valor_Total_Bruto_Tributavel;
                    // The discount percent is 100 minus net/gross*100 rounded to three decimals,
                    // from taxable totals, and is 0 when the gross is zero. E.g. gross 80 and net
                    // 60 give 100 - 75.000 = 25.000.
                    itemLm.Percentual_Desconto = item.Valor_Total_Bruto_Tributavel == 0 ? 0 : (100 - Math.Round(item.Valor_Total_Liquido_Tributavel * 100 / item.Valor_Total_Bruto_Tributavel, 3));
                    itemLm.Id_Endereco_Estoque = -1;

                    repositorio.Salva(itemLm);
                }
            }

            /**********           ITEM PAGAMENTO         **************/
            var pagamentos = repositorio.Consulta<OPR_Operacao_Pagamento>(x => x.Operacao == operacaoWeb).ToList();
            foreach (var pagamento in pagamentos)
            {
                PDV_Finalizador_Operacao_Pdv pagamentoLm = new PDV_Finalizador_Operacao_Pdv();
                pagamentoLm.Operacao = operacaoLm;
                // Meio_Pagamento is read with .Value, so a payment without it throws here, after
                // the header and any items are saved.
                pagamentoLm.Id_Finalizador = pagamento.Meio_Pagamento.Value;
                pagamentoLm.Parcela = pagamento.Parcela;
                pagamentoLm.Valor = pagamento.Valor;
                // A null or empty authorization code is stored as an empty string.
                pagamentoLm.Documento = string.IsNullOrEmpty(pagamento.Codigo_Autorizacao) ? "" : pagamento.Codigo_Autorizacao;
                pagamentoLm.Data_Vencimento = pagamento.Data_Vencimento;


                repositorio.Salva(pagamentoLm);
            }

            // Pre-sales are matched by operation id, and each linked one is set to
            // PagamentoRealizado, whatever the operation type.
            var preVendasby = repositorio.Consulta<OPR_Operacao_Pre_Venda>(x => x.Operacao.Id_Operacao == operacaoWeb.Id_Operacao).ToList();
            foreach (var prby in preVendasby)
            {
                var preVendaLm = prby.Pre_Venda;
                preVendaLm.Situacao = SituacaoPreVenda.PagamentoRealizado;
                repositorio.Salva(preVendaLm);
            }
        }

        /// <summary>
        /// Returns the branch's highest Nsu plus one, or 1 when the branch has no orders; e.g. a
        /// highest NSU of 57 gives 58.
        /// </summary>
        private static int GerarNsuPedidoVenda(FIL_Filial filial)
        {
            var vendas = repositorio.Consulta<COM_Pedido_Venda>(x => x.Filial_Venda == filial);

            int nsu = 0;
            // Max is taken only when at least one order exists, since an empty sequence has no
            // maximum to return.
            if (vendas.Count() > 0)
            {
                nsu = vendas.Max(x => x.Nsu);

            }
            nsu++;

            return nsu;
        }
    }
    
}
