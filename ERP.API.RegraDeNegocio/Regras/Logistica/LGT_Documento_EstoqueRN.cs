/*
 * Reverses stock documents and applies the opposite movement to stock balances, and also serves as
 * the validation entry point for the stock document entity. EstornarDocumento checks the document,
 * then handles it and at most one linked counterpart document. For each one it calls
 * ProcessarDocumentoEstoque in reversal mode, which creates a new document with the opposite
 * operation at the same stock location, copies every item, and adds or subtracts each item's
 * primary quantity on the daily balance row of that item's address. After each new document is
 * saved, the original is marked reversed and linked to it, and the counterpart id read back from
 * the original drives the next pass. Outside reversal mode, the same processing can also create a
 * counterpart document from the CME and expand kit products into their component lines. All reads
 * and writes go through the caller's NHibernate session, with a flush after each save.
 */
using System;
using System.Collections.Generic;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Logistica;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Framework.Repositorio;
using NHibernate;
using NHibernate.Linq;
using System.Linq;

namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    /// <summary>
    /// Business rules for stock documents. Validation uses the validation type and problem list
    /// held by the base class, and the reversal methods are static, working only on the session
    /// passed in.
    /// </summary>
    public class LGT_Documento_EstoqueRN : EntidadeRN
    {
        /// <summary>
        /// Hands the model, the validation type and the shared list of problems to the base class,
        /// which keeps them as _tipoDeValidacao and _inconformidades.
        /// </summary>
        public LGT_Documento_EstoqueRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades) { }

        /// <summary>
        /// Dispatches on the validation type given at construction; only AoIncluir runs any check.
        /// The base class's _inconformidades list is returned, so problems pile up in the list the
        /// caller passed to the constructor.
        /// </summary>
        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    this.ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    break;
                case TipoDeValidacao.AoExcluir:
                    break;
            }
            return _inconformidades;
        }

        private void ValidarAoIncluir()
        {
            this.ValidarInformacoes();
        }

        private void ValidarAoAtualizar()
        {
            this.ValidarInformacoes();
        }

        private void ValidarInformacoes()
        {

        }

        /// <summary>
        /// Creates reversal documents for a stock document and its counterpart, marks each original
        /// as reversed, and returns the new ids through the out parameters. Each out value stays -1
        /// when its document was not processed, for example when there is no counterpart.
        /// </summary>
        public static void EstornarDocumento(ISession session, LGT_Documento_Estoque documento, string motivo, SIS_Usuario usuarioLogado, out int idDocumentoEstornoPrincipal, out int idDocumentoEstornoContrapartida) {

            // inicializa variaveis de saida
            idDocumentoEstornoPrincipal = -1;
            idDocumentoEstornoContrapartida = -1;

            // valida
            if (documento == null) {
                throw new Exception("Não foi possível localizar o documento de estoque.");
            }
            if (documento.Estornado) {
                throw new Exception("Este documento já foi estornado.");
            }

            // percorre o documento a ser estornado (principal) e depois a contrapartida, se existir
            for (
                int idDocEstoqueOriginal = documento.Id_Documento_Estoque, idr = 0;
                idr < 2 && idDocEstoqueOriginal > 0;
                idr++
            ) {

                // consulta novamente
                documento = session.Get<LGT_Documento_Estoque>(idDocEstoqueOriginal);

                // processa documento para gerar o seu estorno
                int idDocumentoPrincipal;
                // The loop runs at most twice: first for the given document, then for the
                // counterpart whose id is read back after the save. The idr < 2 limit stops it
                // even if the counterpart links back to the first document. Each pass re-reads the
                // document by id through the session.
                int idDocumentoContrapartida;
                // With operacaoEstorno true, the processing builds exactly one document: no
                // counterpart and no kit expansion. So only idDocumentoPrincipal carries a new id
                // here, and manterDataHoraGeracaoOriginal false gives it the server's date and
                // time as its generation time.
                ProcessarDocumentoEstoque(session, documento, usuarioLogado, true, false, true, out idDocumentoPrincipal, out idDocumentoContrapartida);
                // The new document from pass 0 is reported as the principal reversal, and the one
                // from pass 1 as the counterpart reversal.
                if (idr == 0) {
                    idDocumentoEstornoPrincipal = idDocumentoPrincipal;
                } else {
                    idDocumentoEstornoContrapartida = idDocumentoPrincipal;
                }

                // atualiza documento com os dados do seu estorno
                documento.Id_Documento_Estoque_Estorno = idDocumentoPrincipal;
                // The original now points at its reversal document and records who reversed it,
                // when and why. Data_Hora_Estorno uses the local clock, while the new document's
                // generation time comes from the server helper.
                documento.Usuario_Estorno = usuarioLogado;
                documento.Data_Hora_Estorno = DateTime.Now;
                documento.Motivo_Estorno = motivo;
                documento.Estornado = true;

                session.SaveOrUpdate(documento);
                // The flush writes the reversed state before the counterpart id is read and before
                // the next pass queries the session.
                session.Flush();

                // prepara para pegar a contrapartida do documento persistido na base de dados
                if (!int.TryParse(documento.Id_Documento_Estoque_Contrapartida.ToString(), out idDocEstoqueOriginal)) {
                    // If the counterpart id's text does not parse as an int, -1 ends the loop. A
                    // parsed value of 0 or less ends it too, through the loop condition. This id
                    // is the one ProcessarDocumentoEstoque stored on a principal document when it
                    // created a counterpart for it.
                    idDocEstoqueOriginal = -1;
                }

            } // fim documentos para estorno

        }

        /// <summary>
        /// Builds one or two new stock documents that mirror the given document with the opposite
        /// operation, and saves their items and balance movements. For each item it writes one
        /// line, or one line per kit component plus the kit line. The new ids come back through the
        /// out parameters, which stay -1 when nothing was created for them. replicarMultiloja is
        /// not read in this body.
        /// </summary>
        private static void ProcessarDocumentoEstoque(
            ISession session,
            LGT_Documento_Estoque documento,
            SIS_Usuario usuarioLogado,
            bool operacaoEstorno,
            bool manterDataHoraGeracaoOriginal,
            bool replicarMultiloja,
            out int idDocumentoPrincipal,
            out int idDocumentoContrapartida
        ) {

            // inicializa variaveis de saida
            idDocumentoPrincipal = -1;
            idDocumentoContrapartida = -1;

            // trata operações
            var cmeDocumento = documento.Cme;
            // By default one document is produced. Outside reversal mode a CME with a counterpart
            // adds a second pass for the counterpart document.
            var nroOperacoes = 1;

            if (!operacaoEstorno && cmeDocumento.Cme_Contrapartida != null) {
                nroOperacoes = 2;
            }

            // percorre possiveis documentos (principal e contrapartida)
            for (int y = 0; y < nroOperacoes; y++)
            {

                // uma operação nova será processada, dependendo do CME e da existencia de contrapartida
                var docProcessar = new LGT_Documento_Estoque();

                // CME padrão do documento da origem
                docProcessar.Cme = cmeDocumento;

                // possivel troca de CME, para quando existir contrapartida
                if (y > 0)
                {
                    // From the second pass on, cmeDocumento itself is replaced. The new document
                    // gets the counterpart CME, and the kit valuation switch below reads the
                    // counterpart CME's Tipo_Valoracao.
                    docProcessar.Cme = cmeDocumento.Cme_Contrapartida;
                    cmeDocumento = cmeDocumento.Cme_Contrapartida;
                }

                // o estorno inverte a natureza do documento original
                short natureza;
                short idLocalOrigem;
                short idLocalDestino;
                // An Entrada original gives natureza 2, with the original's location as origin.
                // Any other operation gives natureza 1, with the location as destination. -1 marks
                // the side that has no location.
                if (documento.Operacao == OperacaoDocumentoEstoque.Entrada)
                {
                    natureza = 2;
                    idLocalOrigem = documento.Local_Estoque.Id_Local_Estoque;
                    idLocalDestino = -1;
                }
                else
                {
                    natureza = 1;
                    idLocalOrigem = -1;
                    idLocalDestino = documento.Local_Estoque.Id_Local_Estoque;
                }

                // define a operação do novo documento e o local de contrapartida
                var operacaoDocumento = OperacaoDocumentoEstoque.Entrada;
                short? idLocalContrapartida = null;
                // natureza is 1 or 2 here, so the result is Saida for an Entrada original and
                // Entrada otherwise, and idLocalContrapartida stays null. For example, an Entrada
                // at location 5 gives natureza 2, and the new document is a Saida out of 5.
                if (natureza != 2)
                {
                    if (natureza == 3)
                    {
                        idLocalContrapartida = documento.Local_Estoque.Id_Local_Estoque;
                        if (cmeDocumento.Operacao == OperacaoCme.Saida || cmeDocumento.Operacao == OperacaoCme.SaidaTransferencia)
                        {
                            operacaoDocumento = OperacaoDocumentoEstoque.Saida;
                            idLocalContrapartida = idLocalDestino;
                        }
                    }
                }
                else
                {
                    operacaoDocumento = OperacaoDocumentoEstoque.Saida;
                }

                // pega o local de estoque de origem ou, na entrada, o de destino
                short idLocalEstoque = idLocalOrigem;
                // Both combinations lead back to the original's own location. A Saida reads the
                // origin and an Entrada reads the destination, and each of those was set to
                // documento.Local_Estoque.
                if (operacaoDocumento == OperacaoDocumentoEstoque.Entrada)
                {
                    idLocalEstoque = idLocalDestino;
                }

                // First throws if no location has that id.
                var localEstoque = session
                    .Query<LGT_Local_Estoque>()
                    .First(x => x.Id_Local_Estoque == idLocalEstoque);

                // valida o saldo de estoque apenas na operação de saida e quando o local não aceita negativo
                if (operacaoDocumento == OperacaoDocumentoEstoque.Saida && !documento.Local_Estoque.Cfg_Aceita_Negativo)
                {
                    // PERCORRE DOCUMENTO PARA VALIDAR SALDO EM ESTOQUE
                    foreach (LGT_Item_Documento_Estoque item in documento.ItensDocumentoEstoque)
                    {

                        // busca quantidade presente no documento para o produto atual
                        var quantidadeEstoque = documento.ItensDocumentoEstoque.Where(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao).Sum(x => x.Quantidade_Primaria);
                        // quantidadeEstoque sums every line with the same product and variation,
                        // so each line is checked against the document's whole need for that
                        // product. For example, lines of 3 and 4 give 7, and a total balance of 6
                        // throws. produtoVariacao is used only in the error text, but First still
                        // throws if it is missing.
                        var produtoVariacao = session.Query<LGT_Produto_Variacao>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao);

                        decimal quantidadeSaldo = 0;

                        // busca quantidade disponivel em todos os endereços do local de estoque
                        var enderecos = session.Query<LGT_Endereco_Estoque>().Where(x => x.Local_Estoque == localEstoque).ToList();
                        // The available quantity is the sum of the current balance at every
                        // address of the location, one ConsultarSaldoAtual call per address.
                        foreach (var en in enderecos)
                        {
                            var saldoAtual = EstoqueRN.ConsultarSaldoAtual(session, item.Produto.Id_Produto, (short)item.Id_Variacao, en.Id_Endereco_Estoque);
                            quantidadeSaldo += saldoAtual.Quantidade;
                        }

                        // verifica o valor disponivel de saldo
                        if (quantidadeEstoque > quantidadeSaldo)
                        {
                            // Throwing here stops the process before anything is saved for this
                            // document. On a counterpart pass, the principal document was already
                            // saved and flushed.
                            throw new Exception(string.Format("Saldo insuficiente em estoque.\n - Produto: {0} {1} ", item.Produto.Nome, produtoVariacao.Nome));
                        }

                        // caso o local controle endereços, verifica também o saldo do endereço do item
                        if (localEstoque.Cfg_Controlar_Enderecos)
                        {
                            // When the location controls addresses, the same total must also fit
                            // at the line's own address. The cast of a null Id_Endereco_Estoque
                            // throws InvalidOperationException.
                            var saldoAtual = EstoqueRN.ConsultarSaldoAtual(session, item.Produto.Id_Produto, (short)item.Id_Variacao, (int)item.Id_Endereco_Estoque);
                            if (quantidadeEstoque > saldoAtual.Quantidade)
                            {
                                throw new Exception(string.Format("Saldo insuficiente em estoque no endereço.\n - Produto: {0} {1}", item.Produto.Nome, produtoVariacao.Nome));
                            }
                        }
                    }
                }

                // Ajuste para quando for estorno utilizar a Data da Geração original do documento
                DateTime dataHoraGerarDocumento = manterDataHoraGeracaoOriginal ? documento.Data_Hora_Geracao : DataHoraServidorHelper.ConsultarDataHoraServidor();

                // insere
                docProcessar.Local_Estoque = documento.Local_Estoque;
                // EstornarDocumento passes manterDataHoraGeracaoOriginal false, so a reversal is
                // dated with server time. Estornado takes operacaoEstorno, which makes
                // EstornarDocumento refuse to reverse this new document later. The reversal user
                // and time are filled even outside reversal mode.
                docProcessar.Usuario_Geracao = usuarioLogado;
                docProcessar.Data_Hora_Geracao = dataHoraGerarDocumento;
                docProcessar.Estornado = operacaoEstorno;
                docProcessar.Usuario_Estorno = usuarioLogado;
                docProcessar.Data_Hora_Estorno = DateTime.Now;
                docProcessar.Motivo_Estorno = "";
                docProcessar.Historico = "Estorno do documento " + documento.Id_Documento_Estoque.ToString();
                docProcessar.Observacao = "";
                docProcessar.Operacao = operacaoDocumento;
                docProcessar.Id_Local_Estoque_Contrapartida = idLocalContrapartida;

                session.SaveOrUpdate(docProcessar);
                // The flush writes the header before its Id_Documento_Estoque is read below and
                // before the items reference it.
                session.Flush();  

                // preenche variável do id novo que foi criado
                if (y == 0) {
                    // The first pass yields the principal document's id.
                    idDocumentoPrincipal = docProcessar.Id_Documento_Estoque;
                } else {
                    // The second pass yields the counterpart id and stores it on the principal
                    // document. That link is what EstornarDocumento follows to reverse the
                    // counterpart.
                    idDocumentoContrapartida = docProcessar.Id_Documento_Estoque;
                    // atualiza o documento principal, inserindo id da contrapartida
                    var docPrincipalAtualizar = session.Get<LGT_Documento_Estoque>(idDocumentoPrincipal);
                    docPrincipalAtualizar.Id_Documento_Estoque_Contrapartida = idDocumentoContrapartida;
                    session.SaveOrUpdate(docPrincipalAtualizar);
                    session.Flush();
                }

                // salva os itens
                short nseq = 0;
                // Each item of the original produces lines on the new document. nseq numbers every
                // line in one run, with component lines before their kit line, so a kit with two
                // components takes sequences 1, 2 and 3.
                foreach (LGT_Item_Documento_Estoque item in documento.ItensDocumentoEstoque)
                {
                    // define os endereços de origem e destino conforme a natureza do estorno
                    int idEnderecoOrigem;
                    int idEnderecoDestino;
                    // natureza 1 (the new document is an Entrada) puts the original line's address
                    // on the destination side, and natureza 2 puts it on the origin side. Value
                    // throws if the line has no address.
                    if (natureza == 1)
                    {
                        idEnderecoOrigem = -1;
                        idEnderecoDestino = item.Id_Endereco_Estoque.Value;
                    }
                    else
                    {
                        idEnderecoOrigem = item.Id_Endereco_Estoque.Value;
                        idEnderecoDestino = -1;
                    }

                    // Verificar se o item inserido é um kit e se existe esse kit no estoque.
                    // Inserir não todo o documento de kit, mas os itens que o Kit compoem.
                    var ItensKit = session.Query<LGT_Produto_Kit>().Where(x => x.ProdutoPai.Id_Produto == item.Produto.Id_Produto).ToList();

                    // Lança novamente o item com os itens do Kit valorado alocandos qual produto esta sendo kittado.
                    // Válido apenas quando o documento NÃO esta sendo estornado e tem produtos existentes na lista do kit.
                    if (!operacaoEstorno && ItensKit.Count > 0)
                    {
                        // Kit expansion runs only outside reversal mode and only when the item's
                        // product is the parent of at least one kit record. Every reversal line
                        // takes the single-item branch instead.
                        foreach (var itemPai in ItensKit)
                        {
                            // Preço  - Definido na regra do CME sobre como valorar o produto
                            decimal precoValoracao = 0;

                            // Quantidades
                            var qtdPrimariaKit = item.Quantidade_Primaria * itemPai.Quantidade;
                            // Component quantities scale with the kit line. For example, 2 kits of
                            // a product holding 3 units per kit give 6.
                            var qtdSecundariaKit = item.Quantidade_Secundaria * itemPai.Quantidade;

                            // Valor Total do Item
                            switch (cmeDocumento.Tipo_Valoracao)
                            {
                                // The CME's valuation type picks which price of the component is
                                // used; any other type leaves the price at 0.
                                case TipoValoracaoCme.Aquisicao:
                                    precoValoracao = itemPai.ProdutoItemKit.Preco_Aquisicao;
                                    break;
                                case TipoValoracaoCme.Custo:
                                    precoValoracao = itemPai.ProdutoItemKit.Preco_Custo;
                                    break;
                                case TipoValoracaoCme.Venda:
                                    precoValoracao = itemPai.ProdutoItemKit.Preco_Venda;
                                    break;
                                case TipoValoracaoCme.VendaAtacado:
                                    precoValoracao = itemPai.ProdutoItemKit.Preco_Venda_Atacado;
                                    break;
                            }
                            // Math.Round with no mode rounds a midpoint to even, so 0.125 becomes
                            // 0.12 and 0.135 becomes 0.14.
                            decimal valorTotalItemKit = Math.Round(precoValoracao * qtdPrimariaKit, 2);
                            string numeroSerieItemKit = item.Numero_Serie;

                            int idEnderecoEstoqueItemKit = -1;
                            int? idEnderecoEstoqueContrapartidaItemKit = null;
                            // An Entrada line records the destination address and keeps the origin
                            // as its counterpart address, and a Saida line does the reverse. Here
                            // the counterpart keeps -1 rather than null.
                            if (operacaoDocumento == OperacaoDocumentoEstoque.Entrada) {
                                idEnderecoEstoqueItemKit = idEnderecoDestino;
                                idEnderecoEstoqueContrapartidaItemKit = idEnderecoOrigem;
                            } else {
                                idEnderecoEstoqueItemKit = idEnderecoOrigem;
                                idEnderecoEstoqueContrapartidaItemKit = idEnderecoDestino;
                            }

                            // Inserir documento kit
                            nseq = (short)(nseq + 1);
                            // Component lines take the component's product id as Codigo_Sinonimo
                            // and its unit's Sigla for both unit fields. Serial number and lot
                            // come from the kit line.
                            var itemDocumentoKit = new LGT_Item_Documento_Estoque();
                            itemDocumentoKit.Documento_Estoque = docProcessar;
                            itemDocumentoKit.Sequencia_Item = nseq;
                            itemDocumentoKit.Produto = itemPai.ProdutoItemKit;
                            itemDocumentoKit.Id_Variacao = itemPai.Produto_Variacao_Item_Kit.Id_Variacao;
                            itemDocumentoKit.Codigo_Sinonimo = itemPai.ProdutoItemKit.Id_Produto.ToString();
                            itemDocumentoKit.Quantidade_Secundaria = qtdSecundariaKit;
                            itemDocumentoKit.Sigla_Unidade_Logistica_Secundaria = itemPai.ProdutoItemKit.Unidade_Medida.Sigla;
                            itemDocumentoKit.Quantidade_Primaria = qtdPrimariaKit;
                            itemDocumentoKit.Sigla_Unidade_Logistica = itemPai.ProdutoItemKit.Unidade_Medida.Sigla;
                            itemDocumentoKit.Id_Endereco_Estoque = idEnderecoEstoqueItemKit;
                            itemDocumentoKit.Valor_Unitario = precoValoracao;
                            itemDocumentoKit.Valor_Total = valorTotalItemKit;
                            itemDocumentoKit.Numero_Serie = numeroSerieItemKit;
                            itemDocumentoKit.Id_Endereco_Estoque_Contrapartida = idEnderecoEstoqueContrapartidaItemKit;
                            itemDocumentoKit.Numero_Lote_Validade = item.Numero_Lote_Validade;
                            session.SaveOrUpdate(itemDocumentoKit);
                            session.Flush();

                            // Atualiza Saldo Estoque.
                            if (operacaoDocumento == OperacaoDocumentoEstoque.Entrada)
                            {
                                // entrada
                                var enderecoEstoque = session.Query<LGT_Endereco_Estoque>().First(x => x.Id_Endereco_Estoque == idEnderecoEstoqueItemKit);
                                // The serial number lookup and the balance change that follow use
                                // the kit line's product, variation and primary quantity, not the
                                // component's.
                                if (item.Numero_Serie != "")
                                {
                                    // atualiza o numero de série
                                    var produtoVariacao = session.Query<LGT_Produto_Variacao>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao);
                                    var produtoNroSerie = session.Query<LGT_Produto_Numero_Serie>().First(x => x.Produto_Variacao == produtoVariacao && x.Numero_Serie == item.Numero_Serie);
                                    produtoNroSerie.Endereco_Estoque = enderecoEstoque;
                                    session.SaveOrUpdate(produtoNroSerie);
                                    session.Flush();
                                }
                                // First throws if the product has no daily balance row at that
                                // address, and the whole process stops at this point with earlier
                                // saves already flushed.
                                var saldoEstoqueDiario = session.Query<LGT_Saldo_Estoque_Diario>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao && x.Endereco_Estoque == enderecoEstoque);
                                saldoEstoqueDiario.Saldo_Data += item.Quantidade_Primaria;
                                session.SaveOrUpdate(saldoEstoqueDiario);
                                session.Flush();
                            }
                            else
                            {
                                // saída
                                var enderecoEstoque = session.Query<LGT_Endereco_Estoque>().First(x => x.Id_Endereco_Estoque == idEnderecoEstoqueItemKit);
                                // Saida subtracts the kit line's primary quantity from the row at
                                // the component line's address.
                                var saldoEstoqueDiario = session.Query<LGT_Saldo_Estoque_Diario>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao && x.Endereco_Estoque == enderecoEstoque);
                                saldoEstoqueDiario.Saldo_Data -= item.Quantidade_Primaria;
                                session.SaveOrUpdate(saldoEstoqueDiario);
                                session.Flush();
                            }
                        }

                        // Inserir como item unico o kit montado.
                        int idEnderecoEstoque = -1;
                        int? idEnderecoEstoqueContrapartida = null;
                        // The kit line gets its counterpart address by the same Entrada/Saida rule
                        // as its components.
                        if (operacaoDocumento == OperacaoDocumentoEstoque.Entrada) {
                            idEnderecoEstoque = idEnderecoDestino;
                            idEnderecoEstoqueContrapartida = idEnderecoOrigem;
                        }
                        else
                        {
                            idEnderecoEstoque = idEnderecoOrigem;
                            idEnderecoEstoqueContrapartida = idEnderecoDestino;
                        }

                        // Insert item
                        nseq = (short)(nseq + 1);
                        // The kit line copies the original line as it is, including its own
                        // address, values and serial number.
                        var itemDocumentoKit2 = new LGT_Item_Documento_Estoque();
                        itemDocumentoKit2.Documento_Estoque = docProcessar;
                        itemDocumentoKit2.Sequencia_Item = nseq;
                        itemDocumentoKit2.Produto = item.Produto;
                        itemDocumentoKit2.Id_Variacao = item.Id_Variacao;
                        itemDocumentoKit2.Codigo_Sinonimo = item.Codigo_Sinonimo;
                        itemDocumentoKit2.Quantidade_Secundaria = item.Quantidade_Secundaria;
                        itemDocumentoKit2.Sigla_Unidade_Logistica_Secundaria = item.Sigla_Unidade_Logistica_Secundaria;
                        itemDocumentoKit2.Quantidade_Primaria = item.Quantidade_Primaria;
                        itemDocumentoKit2.Sigla_Unidade_Logistica = item.Sigla_Unidade_Logistica;
                        itemDocumentoKit2.Id_Endereco_Estoque = item.Id_Endereco_Estoque;
                        itemDocumentoKit2.Valor_Unitario = item.Valor_Unitario;
                        itemDocumentoKit2.Valor_Total = item.Valor_Total;
                        itemDocumentoKit2.Numero_Serie = item.Numero_Serie;
                        itemDocumentoKit2.Id_Endereco_Estoque_Contrapartida = idEnderecoEstoqueContrapartida;
                        itemDocumentoKit2.Numero_Lote_Validade = item.Numero_Lote_Validade;
                        session.SaveOrUpdate(itemDocumentoKit2);
                        session.Flush();

                        // Atualiza Saldo Estoque.
                        if (operacaoDocumento == OperacaoDocumentoEstoque.Entrada)
                        {
                            // entrada
                            var enderecoEstoque = session.Query<LGT_Endereco_Estoque>().First(x => x.Id_Endereco_Estoque == idEnderecoEstoque);
                            // On an Entrada, a line with a serial number moves that serial's
                            // record to the receiving address before the balance goes up.
                            if (item.Numero_Serie != "")
                            {
                                // atualiza o numero de série
                                var produtoVariacao = session.Query<LGT_Produto_Variacao>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao);
                                var produtoNroSerie = session.Query<LGT_Produto_Numero_Serie>().First(x => x.Produto_Variacao == produtoVariacao && x.Numero_Serie == item.Numero_Serie);
                                produtoNroSerie.Endereco_Estoque = enderecoEstoque;
                                session.SaveOrUpdate(produtoNroSerie);
                                session.Flush();
                            }
                            var saldoEstoqueDiario = session.Query<LGT_Saldo_Estoque_Diario>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao && x.Endereco_Estoque == enderecoEstoque);
                            saldoEstoqueDiario.Saldo_Data += item.Quantidade_Primaria;
                            session.SaveOrUpdate(saldoEstoqueDiario);
                            session.Flush();
                        }
                        else
                        {
                            // saída
                            var enderecoEstoque = session.Query<LGT_Endereco_Estoque>().First(x => x.Id_Endereco_Estoque == idEnderecoEstoque);
                            // First throws if no daily balance row exists for the product at that
                            // address.
                            var saldoEstoqueDiario = session.Query<LGT_Saldo_Estoque_Diario>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao && x.Endereco_Estoque == enderecoEstoque);
                            saldoEstoqueDiario.Saldo_Data -= item.Quantidade_Primaria;
                            session.SaveOrUpdate(saldoEstoqueDiario);
                            session.Flush();
                        }

                    }
                    else
                    {
                        // Inserir 1 item fora do Kit.
                        int idEnderecoEstoque = -1;
                        // Outside kits, a counterpart address of 0 or less is stored as null
                        // rather than -1.
                        int? idEnderecoEstoqueContrapartida = null;
                        if (operacaoDocumento == OperacaoDocumentoEstoque.Entrada)
                        {
                            idEnderecoEstoque = idEnderecoDestino;
                            idEnderecoEstoqueContrapartida = idEnderecoOrigem <= 0 ? (int?)null : idEnderecoOrigem;
                        }
                        else
                        {
                            idEnderecoEstoque = idEnderecoOrigem;
                            idEnderecoEstoqueContrapartida = idEnderecoDestino <= 0 ? (int?)null : idEnderecoDestino;
                        }

                        // inserir documento
                        nseq = (short)(nseq + 1);
                        // The new line is a copy of the original line. Only the document, the
                        // sequence and the counterpart address differ.
                        var documentoItem = new LGT_Item_Documento_Estoque();
                        documentoItem.Documento_Estoque = docProcessar;
                        documentoItem.Sequencia_Item = nseq;
                        documentoItem.Produto = item.Produto;
                        documentoItem.Id_Variacao = item.Id_Variacao;
                        documentoItem.Codigo_Sinonimo = item.Codigo_Sinonimo;
                        documentoItem.Quantidade_Secundaria = item.Quantidade_Secundaria;
                        documentoItem.Sigla_Unidade_Logistica_Secundaria = item.Sigla_Unidade_Logistica_Secundaria;
                        documentoItem.Quantidade_Primaria = item.Quantidade_Primaria;
                        documentoItem.Sigla_Unidade_Logistica = item.Sigla_Unidade_Logistica;
                        documentoItem.Id_Endereco_Estoque = item.Id_Endereco_Estoque;
                        documentoItem.Valor_Unitario = item.Valor_Unitario;
                        documentoItem.Valor_Total = item.Valor_Total;
                        documentoItem.Numero_Serie = item.Numero_Serie;
                        documentoItem.Id_Endereco_Estoque_Contrapartida = idEnderecoEstoqueContrapartida;
                        documentoItem.Numero_Lote_Validade = item.Numero_Lote_Validade;
                        session.SaveOrUpdate(documentoItem);
                        session.Flush();

                        // Atualiza Estoque
                        if (operacaoEstorno)
                        {
                            // The lot balance moves only in reversal mode, for the location's
                            // branch. A reversal Entrada passes the negated quantity and a
                            // reversal Saida the positive one, so 5 units become -5 or +5.
                            LGT_Produto_Lote_ValidadeRN.MovimentarQuantidadeLoteProduto(
                                session, item.Produto.Id_Produto, docProcessar.Local_Estoque.Filial.Id_Filial, item.Numero_Lote_Validade, operacaoDocumento == OperacaoDocumentoEstoque.Entrada ? -item.Quantidade_Primaria : item.Quantidade_Primaria
                            );
                        }

                        // Entrada adds the line's primary quantity to the daily balance row of its
                        // address, and Saida subtracts it. For example, a reversal Saida of 4
                        // units takes a balance of 10 down to 6.
                        if (operacaoDocumento == OperacaoDocumentoEstoque.Entrada)
                        {
                            // Atualiza Saldo Estoque.

                            // entrada
                            var enderecoEstoque = session.Query<LGT_Endereco_Estoque>().First(x => x.Id_Endereco_Estoque == idEnderecoEstoque);
                            if (item.Numero_Serie != "")
                            {
                                // atualiza o numero de série
                                var produtoVariacao = session.Query<LGT_Produto_Variacao>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao);
                                var produtoNroSerie = session.Query<LGT_Produto_Numero_Serie>().First(x => x.Produto_Variacao == produtoVariacao && x.Numero_Serie == item.Numero_Serie);
                                produtoNroSerie.Endereco_Estoque = enderecoEstoque;
                                session.SaveOrUpdate(produtoNroSerie);
                                session.Flush();
                            }
                            var saldoEstoqueDiario = session.Query<LGT_Saldo_Estoque_Diario>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao && x.Endereco_Estoque == enderecoEstoque);
                            saldoEstoqueDiario.Saldo_Data += item.Quantidade_Primaria;
                            session.SaveOrUpdate(saldoEstoqueDiario);
                            session.Flush();
                        }
                        else
                        {
                            // saída
                            var enderecoEstoque = session.Query<LGT_Endereco_Estoque>().First(x => x.Id_Endereco_Estoque == idEnderecoEstoque);
                            // First throws if there is no balance row to subtract from, and a row
                            // can go below zero because this step does no balance check.
                            var saldoEstoqueDiario = session.Query<LGT_Saldo_Estoque_Diario>().First(x => x.Produto == item.Produto && x.Id_Variacao == item.Id_Variacao && x.Endereco_Estoque == enderecoEstoque);
                            saldoEstoqueDiario.Saldo_Data -= item.Quantidade_Primaria;
                            session.SaveOrUpdate(saldoEstoqueDiario);
                            session.Flush();
                        }
                    }

                } // fim do processamento de itens do documento

            } // fim dos documentos para processar

        }

    }
}
