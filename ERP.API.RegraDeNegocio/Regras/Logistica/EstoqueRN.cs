/*
 * Turns a fiscal note into stock documents and keeps the daily stock balances in step, and also
 * answers stock balance and reservation queries. For an outgoing note,
 * Processar_Estoque_NotaFiscal_Saida groups the stock-moving items by CME and builds one
 * LGT_Documento_Estoque per CME. ProcessarNotaFiscal_Saida_Itens fills that document, expanding
 * kits and inputs (insumos) through the ComKit and SemKit helpers. AtualizarSaldoEstoque then
 * posts the document's items to LGT_Saldo_Estoque_Diario, seeding new daily rows from
 * ConsultarSaldoAtual. The query side sums LGT_Saldo_Estoque rows by product, variation, address,
 * stock location or branch, and subtracts the quantities held in each branch's configured
 * reservation locations. Every write goes through the caller's NHibernate session; the reservation
 * lookup is the exception and uses its own repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Logistica;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Framework.Repositorio;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Impl;
using NHibernate.Linq;
using ERP.API.Dominio.Entidades;

namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    /// <summary>
    /// Classe responsável por manipular o estoque
    /// </summary>
    public class EstoqueRN
    {
        /// <summary>
        /// Método responsável por processar o estoque de acordo com a nota fiscal
        /// </summary>
        /// <param name="session"></param>
        /// <param name="notaFiscal"></param>
        public static void Processar_Estoque_NotaFiscal(ISession session, FIS_Nota_Fiscal notaFiscal)
        {
            // A null note is ignored without error, so callers can pass the result of a lookup
            // that found nothing.
            if (notaFiscal == null)
            {
                return;
            }

            // The note's operation picks the processing path; both paths receive the same session,
            // so their work joins the caller's unit of work.
            switch (notaFiscal.Operacao)
            {
                case OperacaoNotaFiscal.Entrada:
                    Processar_Estoque_NotaFiscal_Entrada(notaFiscal, session);
                    break;
                case OperacaoNotaFiscal.Saida:
                    Processar_Estoque_NotaFiscal_Saida(notaFiscal, session);
                    break;
                default:
                    // Any operation other than Entrada or Saida stops processing with an exception
                    // that names the note id, so a note with no direction never touches stock.
                    throw new Exception(String.Format("Nota {0} não processada! Não foi definido o tipo de operação operação (entrada ou saída)", notaFiscal.Id_Nota_Fiscal));
            }
        }

        /// <summary>
        /// Método responsável por processar o estoque de acordo com a nota fiscal (Entrada)
        /// </summary>
        /// <param name="session"></param>
        /// <param name="notaFiscal"></param>
        private static void Processar_Estoque_NotaFiscal_Entrada(FIS_Nota_Fiscal notaFiscal, ISession session)
        {
        }

        /// <summary>
        /// Método responsável por processar o estoque de acordo com a nota fiscal (Saída)
        /// </summary>
        /// <param name="session"></param>
        /// <param name="notaFiscal"></param>
        private static void Processar_Estoque_NotaFiscal_Saida(FIS_Nota_Fiscal notaFiscal, ISession session)
        {
            // Busca qual é o CME padrão da empresa
            LGT_Cme cmePadrao = session.Get<LGT_Cme>((short)501);

            // Busca qual é o CME padrão da configuração da empresa
            EMP_Configuracao_Empresa config = session.Query<EMP_Configuracao_Empresa>().Where(x => x.Id_Empresa == notaFiscal.Filial.Empresa.Id_Empresa).FirstOrDefault();
            // The default CME starts as the record loaded by the fixed id above. It is replaced by
            // the company configuration's sales CME when the configuration row and its Cme_Venda
            // both exist; otherwise the fixed record stays. The company is reached through
            // Filial.Empresa, so the note must have its branch and company set.
            if (config != null && config.Cme_Venda != null)
            {
                cmePadrao = session.Get<LGT_Cme>(config.Cme_Venda.Id_Cme);
            }

            // Pega os CMEs existentes nos itens da nota fiscal
            IList<short> cmesLancamentoNotaFiscal = new List<short>();
            // Only items whose NOP moves stock take part here. Sorting by the NOP's CME only fixes
            // the order in which the stock documents are later created.
            foreach (var itNF in notaFiscal.ItensNotaFiscal.Where(x => x.Nop.Movimenta_Estoque).OrderBy(x => x.Nop.Id_Cme))
            {
                // An item whose NOP has no CME is counted under the default CME. Example: with
                // default 10 and items carrying CME 20, none and 10, the loop yields 20 and 10.
                // That gives two documents, and the item without a CME goes into the one for CME
                // 10.
                var idCme = itNF.Nop.Id_Cme.HasValue ? itNF.Nop.Id_Cme.Value : cmePadrao.Id_Cme;

                // The list keeps each CME id once, so there is one stock document per distinct CME
                // on the note.
                if (!cmesLancamentoNotaFiscal.Contains(idCme))
                {
                    cmesLancamentoNotaFiscal.Add(idCme);
                }
            }

            // Verifica se já existe documento de estoque com a nota fiscal
            foreach (var idCme in cmesLancamentoNotaFiscal)
            {
                // The link between this note and a stock document for this CME is looked up first.
                // Running the method again on the same note therefore creates nothing for CMEs
                // that were already processed.
                LGT_Documento_Estoque_Nota_Fiscal docEstoqueNF = session.Query<LGT_Documento_Estoque_Nota_Fiscal>().Where(x => x.Nota_Fiscal == notaFiscal && x.Documento_Estoque.Cme.Id_Cme == idCme).FirstOrDefault();

                // A document is built only when no link exists. When one does exist, the CME is
                // skipped entirely, including the balance update, so balances are not posted
                // twice.
                if (docEstoqueNF == null)
                {
                    // The link object is created here but saved only after the stock document and
                    // its balances have been saved, at the end of this block.
                    docEstoqueNF = new LGT_Documento_Estoque_Nota_Fiscal();

                    // Busca o Cme Atual (relativo ao produto)
                    LGT_Cme cmeAtual = session.Get<LGT_Cme>(idCme);

                    // Cria o cabeçalho do documento de estoque
                    LGT_Documento_Estoque docEstoque = new LGT_Documento_Estoque();

                    // Preenche objeto com dados da nota fiscal
                    docEstoque.Data_Hora_Geracao = DataHoraServidorHelper.ConsultarDataHoraServidor();
                    // The generated document starts out not reversed. Its history text and
                    // observation both carry the note's fiscal document number so the document can
                    // be traced back to the note.
                    docEstoque.Estornado = false;
                    docEstoque.Historico = String.Format("Nota Fiscal {0}", notaFiscal.Numero_Documento_Fiscal);
                    docEstoque.Cme = cmeAtual;
                    // The stock location is looked up by the note's Id_Local_Estoque and must also
                    // belong to the note's branch. If no location matches both, the document gets
                    // a null location, and AtualizarSaldoEstoque later reads
                    // docEstoque.Local_Estoque for items that have no address.
                    docEstoque.Local_Estoque = session.Query<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == notaFiscal.Id_Local_Estoque && x.Filial == notaFiscal.Filial).FirstOrDefault();
                    // The note's issuing user is recorded as the document's creator.
                    docEstoque.Usuario_Geracao = notaFiscal.Usuario_Emissao;
                    docEstoque.Observacao = String.Format("Processado pelo sistema - Nota Fiscal {0}", notaFiscal.Numero_Documento_Fiscal);
                    // The document's direction comes from the CME and not from the note. Plain and
                    // transfer entries both become Entrada; plain and transfer exits both become
                    // Saida. Any other CME operation leaves Operacao at whatever value the new
                    // entity already holds.
                    switch (cmeAtual.Operacao)
                    {
                        case OperacaoCme.Entrada:
                            docEstoque.Operacao = OperacaoDocumentoEstoque.Entrada;
                            break;
                        case OperacaoCme.EntradaTransferencia:
                            docEstoque.Operacao = OperacaoDocumentoEstoque.Entrada;
                            break;
                        case OperacaoCme.Saida:
                            docEstoque.Operacao = OperacaoDocumentoEstoque.Saida;
                            break;
                        case OperacaoCme.SaidaTransferencia:
                            docEstoque.Operacao = OperacaoDocumentoEstoque.Saida;
                            break;
                    }
                    // Multi-store replication status is reset to 0 on every generated document.
                    docEstoque.Situacao_Replicacao_Multiloja = 0;

                    // Items must be added before the first save and before the balance update.
                    // AtualizarSaldoEstoque throws when the document has no items.
                    ProcessarNotaFiscal_Saida_Itens(docEstoque, notaFiscal, session, cmePadrao);
                    // The document is saved with its items before the balances are computed, so
                    // the session tracks it while the daily rows are written.
                    session.SaveOrUpdate(docEstoque);

                    // The balance direction is the one just derived from the CME, so an exit CME
                    // lowers the daily balances and an entry CME raises them.
                    AtualizarSaldoEstoque(session, docEstoque, docEstoque.Operacao);
                    // The document is saved again after the balance update, through the same
                    // session.
                    session.SaveOrUpdate(docEstoque);

                    // The link row ties the note to the new document. It is what the lookup above
                    // finds on later runs, and that is what keeps this process from repeating per
                    // CME.
                    docEstoqueNF.Documento_Estoque = docEstoque;
                    docEstoqueNF.Nota_Fiscal = notaFiscal;
                    session.SaveOrUpdate(docEstoqueNF);
                }
            }
        }

        /// <summary>
        /// Método responsável por atualizar os saldos de cada tipo de produto no estoque atual e diário
        /// </summary>
        /// <param name="session"></param>
        /// <param name="docEstoque"></param>
        /// <param name="tpDocEstoque"></param>
        public static void AtualizarSaldoEstoque(ISession session, LGT_Documento_Estoque docEstoque, OperacaoDocumentoEstoque tpDocEstoque)
        {
            // A null document or a document with no items is treated as a programming error and
            // raises an exception instead of silently doing nothing.
            if (docEstoque == null)
            {
                throw new Exception("AtualizarSaldoEstoque:: Documento de estoque nulo");
            }

            if (docEstoque.ItensDocumentoEstoque.Count == 0)
            {
                throw new Exception("AtualizarSaldoEstoque:: Documento de estoque " + docEstoque.Id_Documento_Estoque + " sem itens");
            }

            // Each item is posted on its own. Several items for the same product, variation and
            // address on the same day land on the same daily row.
            foreach (var item in docEstoque.ItensDocumentoEstoque)
            {
                // idVariacao stays 0 when the item's variation is null or its text does not parse
                // as Int16, because TryParse writes 0 into the out value when it fails.
                Int16 idVariacao = 0;
                Int16.TryParse(item.Id_Variacao.ToString(), out idVariacao);

                // A missing or non-positive address falls back to the first address found in the
                // document's stock location. If that location has no address at all, the id stays
                // 0 and the queries below run with address 0.
                int idEnderecoEstoque = item.Id_Endereco_Estoque.HasValue ? item.Id_Endereco_Estoque.Value : 0;
                if (idEnderecoEstoque <= 0)
                {
                    var enderecoEstoqueLocalOrigem = session.Query<LGT_Endereco_Estoque>().Where(x => x.Local_Estoque.Id_Local_Estoque == docEstoque.Local_Estoque.Id_Local_Estoque).FirstOrDefault();

                    if (enderecoEstoqueLocalOrigem != null)
                    {
                        idEnderecoEstoque = enderecoEstoqueLocalOrigem.Id_Endereco_Estoque;
                    }
                }

                // The current balance is only read here. It supplies the opening figure when
                // today's daily row does not exist yet; ConsultarSaldoAtual returns an unsaved
                // object with quantity 0 when no balance row exists.
                LGT_Saldo_Estoque saldoAtual = ConsultarSaldoAtual(session, item.Produto.Id_Produto, idVariacao, idEnderecoEstoque);

                // The server clock is cut down to midnight, so there is one daily row per product,
                // variation, address and calendar day, whatever time the movement happens.
                DateTime _DataAtual = DataHoraServidorHelper.ConsultarDataHoraServidor();
                DateTime dataMovimentacao = new DateTime(_DataAtual.Year, _DataAtual.Month, _DataAtual.Day);
                // The query matches on the truncated date, so it finds a row written earlier on
                // the same day whatever the time of that earlier write.
                LGT_Saldo_Estoque_Diario saldoDiario = session.Query<LGT_Saldo_Estoque_Diario>().Where(x => x.Produto.Id_Produto == item.Produto.Id_Produto && x.Id_Variacao == idVariacao && x.Endereco_Estoque.Id_Endereco_Estoque == idEnderecoEstoque && x.Data == dataMovimentacao).FirstOrDefault();

                // insercao records whether the daily row is new. A new row is seeded from the
                // current balance; an existing row already holds the day's running figure and only
                // gets the delta.
                bool insercao = false;
                if (saldoDiario == null)
                {
                    insercao = true;
                    saldoDiario = new LGT_Saldo_Estoque_Diario();
                    saldoDiario.Data = dataMovimentacao;
                    // The new daily row gets its address from a fresh lookup by id. With the
                    // fallback id 0 this lookup may find nothing, and the row is then built with a
                    // null address.
                    LGT_Endereco_Estoque endEstoque = session.Query<LGT_Endereco_Estoque>().Where(x => x.Id_Endereco_Estoque == idEnderecoEstoque).FirstOrDefault();
                    saldoDiario.Endereco_Estoque = endEstoque;
                    saldoDiario.Produto = item.Produto;
                    saldoDiario.Id_Variacao = idVariacao;
                }
                // Example for Entrada: current balance 10, item quantity 3, no row today, gives
                // Saldo_Data 13. A second entry of 2 later that day finds that row and makes it
                // 15.
                if (tpDocEstoque == OperacaoDocumentoEstoque.Entrada)
                {
                    if (insercao)
                    {
                        // Quantidade_Primaria is the quantity that moves the balance; the
                        // secondary quantity is not used here.
                        saldoDiario.Saldo_Data = saldoAtual.Quantidade + item.Quantidade_Primaria;
                    }
                    else
                    {
                        saldoDiario.Saldo_Data += item.Quantidade_Primaria;
                    }
                }
                else
                {
                    // Example for Saida: current balance 10, item quantity 3, no row today, gives
                    // 7. The code does not stop the daily balance from going negative.
                    if (insercao)
                    {
                        saldoDiario.Saldo_Data = saldoAtual.Quantidade - item.Quantidade_Primaria;
                    }
                    else
                    {
                        // An existing row is lowered by the item quantity, independent of the
                        // current balance read above.
                        saldoDiario.Saldo_Data -= item.Quantidade_Primaria;
                    }
                }
                // Each daily row is saved inside the loop, so later items in the same document
                // work against the same session.
                session.SaveOrUpdate(saldoDiario);
            }
        }

        /// <summary>
        /// Método responsável por consultar o saldo atual por endereço de estoque, produto e variação
        /// </summary>
        /// <param name="session"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static LGT_Saldo_Estoque ConsultarSaldoAtual(ISession session, int idProduto, Int16 idVariacao, int idEnderecoEstoque)
        {
            // The key is product id, variation id and address id. FirstOrDefault takes the first
            // match if more than one row shares that key.
            LGT_Saldo_Estoque saldoAtual = session.Query<LGT_Saldo_Estoque>().Where(x => x.ProdutoVariacao.Produto.Id_Produto == idProduto && x.ProdutoVariacao.Id_Variacao == idVariacao && x.Endereco_Estoque.Id_Endereco_Estoque == idEnderecoEstoque).FirstOrDefault();
            // With no stored balance, a transient LGT_Saldo_Estoque is built and returned without
            // being saved. Callers see quantity 0, which makes the first daily row of a product
            // equal to just the movement.
            if (saldoAtual == null)
            {
                // The address is loaded with session.Get; if the id does not exist, the returned
                // object's Endereco_Estoque is null.
                LGT_Endereco_Estoque endEstoque = session.Get<LGT_Endereco_Estoque>(idEnderecoEstoque);
                LGT_Produto produto = session.Get<LGT_Produto>(idProduto);
                saldoAtual = new LGT_Saldo_Estoque();

                //Recupera o saldo da Variação
                LGT_Produto_Variacao variacao = session.Query<LGT_Produto_Variacao>().Where(x => x.Produto.Id_Produto == idProduto && x.Id_Variacao == idVariacao).FirstOrDefault();

                // The variation comes from a query by product and variation id. It may be null
                // when that pair does not exist, and the transient balance then has no
                // ProdutoVariacao.
                saldoAtual.ProdutoVariacao = variacao;
                saldoAtual.Endereco_Estoque = endEstoque;
                // A zero quantity is the neutral starting value, so adding or subtracting the
                // movement gives the right opening daily balance.
                saldoAtual.Quantidade = 0;
            }
            // The returned object is either a persisted balance loaded into the session or the
            // unsaved placeholder above. Writing to it and saving it would create a new balance
            // row.
            return saldoAtual;
        }

        /// <summary>
        /// Chooses which note items belong to the given document's CME, then expands each one into
        /// stock lines through the kit or non-kit helper. The line sequence number runs on across
        /// all items of the document.
        /// </summary>
        private static void ProcessarNotaFiscal_Saida_Itens(LGT_Documento_Estoque documentoEstoque, FIS_Nota_Fiscal notaFiscal, ISession session, LGT_Cme cmePadrao)
        {
            // Sequence numbers start at 1 for each document. Each helper returns the next free
            // number, which is passed to the next item.
            int seqItem = 1;

            // Processa todos os itens do CME atual
            IEnumerable<FIS_Item_Nota_Fiscal> itensNotaFiscal = notaFiscal.ItensNotaFiscal.Where(x => x.Nop.Movimenta_Estoque && x.Nop.Id_Cme == documentoEstoque.Cme.Id_Cme && x.Nop.Id_Cme != cmePadrao.Id_Cme);

            // Caso não tenha CME nenhum item, processa as outras com CME padrão
            if (itensNotaFiscal.Count() == 0)
            {
                // When the document's CME is the default one, the first filter matches nothing,
                // because it excludes the default CME. The fallback then takes the items with no
                // CME and the items that explicitly name the default. For a non-default CME, the
                // first filter already holds that CME's items.
                itensNotaFiscal = notaFiscal.ItensNotaFiscal.Where(x => x.Nop.Movimenta_Estoque && (x.Nop.Id_Cme == null || x.Nop.Id_Cme == cmePadrao.Id_Cme));
            }

            // The item sequence is materialised again on every iteration since it is a deferred
            // Where over the note's item collection.
            foreach (var itemNF in itensNotaFiscal)
                {
                // A product counts as a kit when it appears as ProdutoPai in LGT_Produto_Kit. Kit
                // handling takes priority, and only non-kit products get the input list below
                // passed on.
                var qryKit = session.Query<LGT_Produto_Kit>().Where(x => x.ProdutoPai == itemNF.Produto);

                // Input rows are keyed by the sold product's id. An empty list makes the SemKit
                // helper post the sold product itself.
                var qryInsumo = session.Query<LGT_Produto_Insumo>().Where(x => x.Id_Produto == itemNF.Produto.Id_Produto);

                // Se encontrado em itens kit
                if (qryKit.Count() > 0)
                {
                    // Processa os itens kit
                    seqItem = ProcessarNotaFiscal_Saida_Itens_ComKit(session, documentoEstoque, itemNF, qryKit.ToList(), seqItem);
                }
                else
                {
                    // Processa o arquivo normal
                    seqItem = ProcessarNotaFiscal_Saida_Itens_SemKit(session, documentoEstoque, itemNF, qryInsumo.ToList(), seqItem);
                }

            }
        }

        /// <summary>
        /// Método responsável por processar os itens do kit
        /// </summary>
        /// <param name="itemNotaFiscal"></param>
        /// <param name="documentoEstoque"></param>
        /// <returns></returns>
        private static int ProcessarNotaFiscal_Saida_Itens_ComKit(ISession session, LGT_Documento_Estoque documentoEstoque, FIS_Item_Nota_Fiscal itemNF, List<LGT_Produto_Kit> qryKit, int seqItem)
        {
            // Each kit component can itself have inputs. Its inputs are posted first, then the
            // component, and after the loop the kit product itself.
            foreach (LGT_Produto_Kit prodKit in qryKit)
            {
                // Inputs are looked up for the component product, not for the kit, so only one
                // level below each component is expanded.
                var qryInsumo = session.Query<LGT_Produto_Insumo>().Where(x => x.Id_Produto == prodKit.ProdutoItemKit.Id_Produto);

                // Se encontrado em itens insumo
                if (qryInsumo.Count() > 0)
                {
                    // Each input of the component becomes a stock line whose product and variation
                    // come from the input row (Id_Produto_Insumo, Id_Variacao_Insumo).
                    foreach (LGT_Produto_Insumo prodInsumo in qryInsumo)
                    {
                        // Cria a linha de itens do documento de estoque
                        LGT_Item_Documento_Estoque itemDocEstoque = new LGT_Item_Documento_Estoque();
                        // The input product is loaded by id. Its unit of measure and prices are
                        // read below, so a missing product or unit would fail at that point.
                        int idProdutoInsumo = prodInsumo.Id_Produto_Insumo;
                        int idVariacaoInsumo = prodInsumo.Id_Variacao_Insumo;

                        // Busca o produto
                        LGT_Produto produto = session.Get<LGT_Produto>(idProdutoInsumo);

                        // Preenche objeto com dados da nota fiscal
                        itemDocEstoque.Documento_Estoque = documentoEstoque;
                        // Address and serial number are copied from the note item, so input lines
                        // move stock at the same address as the sold kit.
                        itemDocEstoque.Id_Variacao = idVariacaoInsumo;
                        itemDocEstoque.Id_Endereco_Estoque = itemNF.Id_Endereco_Estoque;
                        itemDocEstoque.Numero_Serie = itemNF.Numero_Serie;
                        itemDocEstoque.Produto = produto;
                        itemDocEstoque.Sequencia_Item = seqItem;
                        // The quantity multiplies down the structure. Example: 2 kits sold, 3
                        // units of the component per kit and 0.5 of the input per component gives
                        // 2 × 3 × 0.5 = 3.
                        decimal qtdPrimaria = itemNF.Quantidade_Primaria * prodKit.Quantidade * prodInsumo.Quantidade;
                        decimal qtdSecundaria = qtdPrimaria;
                        itemDocEstoque.Quantidade_Primaria = qtdPrimaria;
                        itemDocEstoque.Quantidade_Secundaria = qtdSecundaria;

                        // Preenche o código de barras do produto
                        var sinonimo = session.Query<LGT_Produto_Sinonimo>().Where(x => x.Produto.Id_Produto == idProdutoInsumo && x.Produto_Variacao.Id_Variacao == idVariacaoInsumo).FirstOrDefault();
                        // The barcode is the first synonym registered for the input product and
                        // variation; when none exists, an empty string is stored.
                        itemDocEstoque.Codigo_Sinonimo = (sinonimo != null) ? sinonimo.Codigo_Barras : "";
                        itemDocEstoque.Sigla_Unidade_Logistica = produto.Unidade_Medida.Sigla;
                        itemDocEstoque.Sigla_Unidade_Logistica_Secundaria = produto.Unidade_Medida.Sigla;

                        // Preenche valor de acordo com o CME informado na nota fiscal
                        decimal valor = 0;
                        // The unit value is the product price picked by the document CME's
                        // valuation type. Any other type leaves the value at 0.
                        switch (documentoEstoque.Cme.Tipo_Valoracao)
                        {
                            case TipoValoracaoCme.Aquisicao:
                                valor = produto.Preco_Aquisicao;
                                break;
                            case TipoValoracaoCme.Custo:
                                valor = produto.Preco_Custo;
                                break;
                            case TipoValoracaoCme.Venda:
                                valor = produto.Preco_Venda;
                                break;
                            case TipoValoracaoCme.VendaAtacado:
                                valor = produto.Preco_Venda_Atacado;
                                break;
                        }
                        itemDocEstoque.Valor_Unitario = valor;
                        // Example: unit value 1.235 × quantity 3 = 3.705, which Math.Round stores
                        // as 3.70 because .NET uses banker's rounding by default.
                        itemDocEstoque.Valor_Total = Math.Round(valor * qtdPrimaria, 2);
                        // Adiciona o item na coleção
                        documentoEstoque.AdicionarItemDocumentoEstoque(itemDocEstoque);
                        // seqItem is incremented after every added line, so line numbers within
                        // the document follow the order in which lines are added.
                        seqItem++;
                    }
                }

                // Cria a linha de itens do documento de estoque
                LGT_Item_Documento_Estoque itemDocEstQtd = new LGT_Item_Documento_Estoque();
                // Preenche objeto com dados da nota fiscal
                itemDocEstQtd.Documento_Estoque = documentoEstoque;
                // The component line uses the kit row's variation and product and the component's
                // own unit and prices, not the note item's.
                itemDocEstQtd.Id_Variacao = prodKit.Produto_Variacao_Item_Kit.Id_Variacao;
                itemDocEstQtd.Id_Endereco_Estoque = itemNF.Id_Endereco_Estoque;
                itemDocEstQtd.Numero_Serie = itemNF.Numero_Serie;
                itemDocEstQtd.Produto = prodKit.ProdutoItemKit;
                itemDocEstQtd.Sequencia_Item = seqItem;
                // Example: 2 kits sold with 3 components each gives a component line of quantity
                // 6.
                decimal qtdPrimariaItemQtd = itemNF.Quantidade_Primaria * prodKit.Quantidade;
                decimal qtdSecundariaItemQtd = qtdPrimariaItemQtd;
                itemDocEstQtd.Quantidade_Primaria = qtdPrimariaItemQtd;
                itemDocEstQtd.Quantidade_Secundaria = qtdSecundariaItemQtd;

                // Preenche o código de barras do produto
                var sinonimoQtd = session.Query<LGT_Produto_Sinonimo>().Where(x => x.Produto == prodKit.ProdutoItemKit && x.Produto_Variacao == prodKit.Produto_Variacao_Item_Kit).FirstOrDefault();
                // Here the synonym is matched by entity references (product and variation objects)
                // instead of ids, but it falls back to an empty string in the same way.
                itemDocEstQtd.Codigo_Sinonimo = (sinonimoQtd != null) ? sinonimoQtd.Codigo_Barras : "";
                itemDocEstQtd.Sigla_Unidade_Logistica = prodKit.ProdutoItemKit.Unidade_Medida.Sigla;
                itemDocEstQtd.Sigla_Unidade_Logistica_Secundaria = prodKit.ProdutoItemKit.Unidade_Medida.Sigla;

                // Preenche valor de acordo com o CME informado na nota fiscal
                decimal valorItemQtd = 0;
                switch (documentoEstoque.Cme.Tipo_Valoracao)
                {
                    case TipoValoracaoCme.Aquisicao:
                        valorItemQtd = prodKit.ProdutoItemKit.Preco_Aquisicao;
                        break;
                    case TipoValoracaoCme.Custo:
                        valorItemQtd = prodKit.ProdutoItemKit.Preco_Custo;
                        break;
                    case TipoValoracaoCme.Venda:
                        valorItemQtd = prodKit.ProdutoItemKit.Preco_Venda;
                        break;
                    case TipoValoracaoCme.VendaAtacado:
                        valorItemQtd = prodKit.ProdutoItemKit.Preco_Venda_Atacado;
                        break;
                }
                itemDocEstQtd.Valor_Unitario = valorItemQtd;
                itemDocEstQtd.Valor_Total = Math.Round(valorItemQtd * qtdPrimariaItemQtd, 2);
                // Adiciona o item na coleção
                documentoEstoque.AdicionarItemDocumentoEstoque(itemDocEstQtd);
                seqItem++;
                documentoEstoque.AdicionarItemDocumentoEstoque(itemDocEstQtd);
                seqItem++;

            }

            // Cria a linha de itens do documento de estoque
            LGT_Item_Documento_Estoque itemDocEst = new LGT_Item_Documento_Estoque();
            // Preenche objeto com dados da nota fiscal
            itemDocEst.Codigo_Sinonimo = itemNF.Codigo_Barras;
            // After all components, the kit product itself is posted with the note item's own
            // quantities, units, values, variation and barcode, unchanged.
            itemDocEst.Documento_Estoque = documentoEstoque;
            itemDocEst.Id_Endereco_Estoque = itemNF.Id_Endereco_Estoque;
            itemDocEst.Numero_Serie = itemNF.Numero_Serie;
            itemDocEst.Produto = itemNF.Produto;
            // Primary and secondary quantities are copied as they are, unlike the derived lines
            // above, where secondary always equals primary.
            itemDocEst.Quantidade_Primaria = itemNF.Quantidade_Primaria;
            itemDocEst.Quantidade_Secundaria = itemNF.Quantidade_Secundaria;
            itemDocEst.Sequencia_Item = seqItem;
            itemDocEst.Sigla_Unidade_Logistica = itemNF.Sigla_Unidade_Logistica_Primaria;
            itemDocEst.Sigla_Unidade_Logistica_Secundaria = itemNF.Sigla_Unidade_Logistica_Secundaria;
            // The kit line keeps the note's total and unit value instead of a value computed from
            // the CME valuation.
            itemDocEst.Valor_Total = itemNF.Valor_Total;
            itemDocEst.Valor_Unitario = itemNF.Valor_Unitario;
            itemDocEst.Id_Variacao = itemNF.Id_Variacao;
            itemDocEst.Id_Endereco_Estoque = itemNF.Id_Endereco_Estoque;
            // Adiciona o item na coleção
            documentoEstoque.AdicionarItemDocumentoEstoque(itemDocEst);
            // The counter is advanced past the kit line so the caller continues numbering from the
            // next free value.
            seqItem++;

            // Processa os rastros de produto
            if (itemNF.Nota_Fiscal.Id_Operacao_PDV == null)
            {
                // Lot tracking runs only for notes that did not come from a PDV operation, that
                // is, whose Id_Operacao_PDV is null.
                var listaItensRastro = session.Query<FIS_Item_Nota_Fiscal_Rastro>().Where(x => x.Item_Nota_Fiscal == itemNF);
                // When the note item has no tracking rows, lot quantities are left untouched.
                if (listaItensRastro.Count() > 0)
                {
                    foreach (var itemRastro in listaItensRastro)
                    {
                        // Each tracking row moves its lot quantity for the kit product in the
                        // note's branch; the lot movement itself is handled by
                        // LGT_Produto_Lote_ValidadeRN.
                        LGT_Produto_Lote_ValidadeRN.MovimentarQuantidadeLoteProduto(session, itemNF.Produto.Id_Produto, itemNF.Nota_Fiscal.Filial.Id_Filial, itemRastro.Numero_Lote, itemRastro.Quantidade_Lote);
                    }
                }
            }

            // Returns the next free sequence number for the following note item of the same
            // document.
            return seqItem;
        }

        /// <summary>
        /// Método responsável por processar os itens sem exceção de kit
        /// </summary>
        /// <param name="itemNotaFiscal"></param>
        /// <param name="documentoEstoque"></param>
        /// <returns></returns>
        private static int ProcessarNotaFiscal_Saida_Itens_SemKit(ISession session, LGT_Documento_Estoque documentoEstoque, FIS_Item_Nota_Fiscal itemNF, List<LGT_Produto_Insumo> qryInsumo, int seqItem)
        {
            // The product has inputs: those are posted instead of the product, and the product
            // itself is posted only when it tracks finished-goods stock.
            if (qryInsumo.Count() > 0)
            {
                // -1 marks that no input has been seen yet; the value is used below to decide
                // whether a finished-product line may be created.
                int idProdutoMestre = -1;
                int idEnderecoEstoqueMestre = -1;

                // Each input row becomes a stock line for the input product. Its quantity is the
                // sold quantity times the input row's quantity.
                foreach (LGT_Produto_Insumo prodInsumo in qryInsumo)
                {
                    // Cria a linha de itens do documento de estoque
                    LGT_Item_Documento_Estoque itemDocEstoque = new LGT_Item_Documento_Estoque();
                    int idProdutoInsumo = prodInsumo.Id_Produto_Insumo;
                    int idVariacaoInsumo = prodInsumo.Id_Variacao_Insumo;

                    // Each input row is read from a query keyed by the sold product id, so every
                    // iteration stores that same product id here.
                    idProdutoMestre = prodInsumo.Id_Produto;

                    // Busca o produto
                    LGT_Produto produto = session.Get<LGT_Produto>(idProdutoInsumo);

                    // Preenche objeto com dados da nota fiscal
                    itemDocEstoque.Documento_Estoque = documentoEstoque;
                    itemDocEstoque.Id_Variacao = idVariacaoInsumo;
                    itemDocEstoque.Id_Endereco_Estoque = itemNF.Id_Endereco_Estoque;
                    itemDocEstoque.Numero_Serie = itemNF.Numero_Serie;
                    itemDocEstoque.Produto = produto;
                    itemDocEstoque.Sequencia_Item = seqItem;

                    if (idEnderecoEstoqueMestre <= 0)
                    {
                        if (itemNF.Id_Endereco_Estoque != null)
                        {
                            idEnderecoEstoqueMestre = itemNF.Id_Endereco_Estoque.Value;
                        }
                    }

                    // Example: 4 units sold of a product that uses 2.5 units of an input gives an
                    // input line of quantity 10.
                    decimal qtdPrimaria = itemNF.Quantidade_Primaria * prodInsumo.Quantidade;
                    decimal qtdSecundaria = qtdPrimaria;
                    itemDocEstoque.Quantidade_Primaria = qtdPrimaria;
                    itemDocEstoque.Quantidade_Secundaria = qtdSecundaria;

                    // Preenche o código de barras do produto
                    var sinonimo = session.Query<LGT_Produto_Sinonimo>().Where(x => x.Produto.Id_Produto == idProdutoInsumo && x.Produto_Variacao.Id_Variacao == idVariacaoInsumo).FirstOrDefault();
                    itemDocEstoque.Codigo_Sinonimo = (sinonimo != null) ? sinonimo.Codigo_Barras : "";
                    itemDocEstoque.Sigla_Unidade_Logistica = produto.Unidade_Medida.Sigla;
                    itemDocEstoque.Sigla_Unidade_Logistica_Secundaria = produto.Unidade_Medida.Sigla;

                    decimal valor = 0;
                    // Valuation follows the same rule as in the kit path: the CME's valuation type
                    // picks acquisition, cost, sale or wholesale price, and any other type gives
                    // 0.
                    switch (documentoEstoque.Cme.Tipo_Valoracao)
                    {
                        case TipoValoracaoCme.Aquisicao:
                            valor = produto.Preco_Aquisicao;
                            break;
                        case TipoValoracaoCme.Custo:
                            valor = produto.Preco_Custo;
                            break;
                        case TipoValoracaoCme.Venda:
                            valor = produto.Preco_Venda;
                            break;
                        case TipoValoracaoCme.VendaAtacado:
                            valor = produto.Preco_Venda_Atacado;
                            break;
                    }
                    itemDocEstoque.Valor_Unitario = valor;
                    itemDocEstoque.Valor_Total = Math.Round(valor * qtdPrimaria, 2);
                    // Adiciona o item na coleção
                    documentoEstoque.AdicionarItemDocumentoEstoque(itemDocEstoque);
                    seqItem++;
                }

                // Valida se já processou algum produto mestre
                if (idProdutoMestre > 0)
                {
                    // The finished product is reloaded by id. The line is added only when it
                    // exists and its Controla_Estoque_Produto_Acabado flag is set; otherwise just
                    // the inputs move.
                    LGT_Produto prodMestre = session.Get<LGT_Produto>(idProdutoMestre);
                    if (prodMestre != null && prodMestre.Controla_Estoque_Produto_Acabado)
                    {
                        // Cria a linha de itens do documento de estoque
                        LGT_Item_Documento_Estoque itemDocEstoque = new LGT_Item_Documento_Estoque();
                        // The finished-product line copies the note item's barcode, quantities,
                        // units, values, variation and address unchanged.
                        itemDocEstoque.Codigo_Sinonimo = itemNF.Codigo_Barras;
                        itemDocEstoque.Documento_Estoque = documentoEstoque;
                        itemDocEstoque.Id_Endereco_Estoque = (itemNF.Id_Endereco_Estoque != null) ? itemNF.Id_Endereco_Estoque.Value : (int?)null;
                        itemDocEstoque.Numero_Serie = itemNF.Numero_Serie;
                        itemDocEstoque.Produto = prodMestre;
                        itemDocEstoque.Quantidade_Primaria = itemNF.Quantidade_Primaria;
                        itemDocEstoque.Quantidade_Secundaria = itemNF.Quantidade_Secundaria;
                        itemDocEstoque.Sequencia_Item = seqItem;
                        itemDocEstoque.Sigla_Unidade_Logistica = itemNF.Sigla_Unidade_Logistica_Primaria;
                        itemDocEstoque.Sigla_Unidade_Logistica_Secundaria = itemNF.Sigla_Unidade_Logistica_Secundaria;
                        itemDocEstoque.Valor_Total = itemNF.Valor_Total;
                        itemDocEstoque.Valor_Unitario = itemNF.Valor_Unitario;
                        itemDocEstoque.Id_Variacao = itemNF.Id_Variacao;
                        itemDocEstoque.Id_Endereco_Estoque = itemNF.Id_Endereco_Estoque;
                        // Adiciona o item na coleção
                        documentoEstoque.AdicionarItemDocumentoEstoque(itemDocEstoque);
                        seqItem++;

                        // Processa os rastros de produto
                        if (itemNF.Nota_Fiscal.Id_Operacao_PDV == null)
                        {
                            var listaItensRastro = session.Query<FIS_Item_Nota_Fiscal_Rastro>().Where(x => x.Item_Nota_Fiscal == itemNF);
                            if (listaItensRastro.Count() > 0)
                            {
                                foreach (var itemRastro in listaItensRastro)
                                {
                                    // Lots are moved under the finished product's id, read from
                                    // prodMestre, in the note's branch.
                                    LGT_Produto_Lote_ValidadeRN.MovimentarQuantidadeLoteProduto(session, prodMestre.Id_Produto, itemNF.Nota_Fiscal.Filial.Id_Filial, itemRastro.Numero_Lote, itemRastro.Quantidade_Lote);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Cria a linha de itens do documento de estoque
                LGT_Item_Documento_Estoque itemDocEstoque = new LGT_Item_Documento_Estoque();
                // Preenche objeto com dados da nota fiscal
                itemDocEstoque.Codigo_Sinonimo = itemNF.Codigo_Barras;
                // A product with neither kit rows nor inputs is posted as a single line copied
                // straight from the note item.
                itemDocEstoque.Documento_Estoque = documentoEstoque;
                itemDocEstoque.Id_Endereco_Estoque = itemNF.Id_Endereco_Estoque;
                itemDocEstoque.Numero_Serie = itemNF.Numero_Serie;
                itemDocEstoque.Produto = itemNF.Produto;
                itemDocEstoque.Quantidade_Primaria = itemNF.Quantidade_Primaria;
                itemDocEstoque.Quantidade_Secundaria = itemNF.Quantidade_Secundaria;
                itemDocEstoque.Sequencia_Item = seqItem;
                itemDocEstoque.Sigla_Unidade_Logistica = itemNF.Sigla_Unidade_Logistica_Primaria;
                itemDocEstoque.Sigla_Unidade_Logistica_Secundaria = itemNF.Sigla_Unidade_Logistica_Secundaria;
                itemDocEstoque.Valor_Total = itemNF.Valor_Total;
                itemDocEstoque.Valor_Unitario = itemNF.Valor_Unitario;
                itemDocEstoque.Id_Variacao = itemNF.Id_Variacao;
                itemDocEstoque.Id_Endereco_Estoque = itemNF.Id_Endereco_Estoque;
                // Adiciona o item na coleção
                documentoEstoque.AdicionarItemDocumentoEstoque(itemDocEstoque);
                seqItem++;

                // Processa os rastros de produto
                if (itemNF.Nota_Fiscal.Id_Operacao_PDV == null)
                {
                    // The same lot rule applies to plain items: tracking rows are processed only
                    // for notes without a PDV operation.
                    var listaItensRastro = session.Query<FIS_Item_Nota_Fiscal_Rastro>().Where(x => x.Item_Nota_Fiscal == itemNF);
                    if (listaItensRastro.Count() > 0)
                    {
                        foreach (var itemRastro in listaItensRastro)
                        {
                            LGT_Produto_Lote_ValidadeRN.MovimentarQuantidadeLoteProduto(session, itemNF.Produto.Id_Produto, itemNF.Nota_Fiscal.Filial.Id_Filial, itemRastro.Numero_Lote, itemRastro.Quantidade_Lote);
                        }
                    }
                }
            }
            // Returns the next free sequence number after every line this item added.
            return seqItem;
        }

        /// <summary>
        /// Returns the stock quantity for a variation, or for a whole product when no variation is
        /// given, narrowed by address, stock location or branch. Unless considerarEstoqueGeral is
        /// set, the reserved quantity is subtracted. When both produtoVariacao and produto are
        /// null, the result is 0.
        /// </summary>
        public static decimal RetornarSaldoEstoqueProdutoVariacao(ISession session, bool considerarEstoqueGeral, LGT_Produto produto, LGT_Produto_Variacao produtoVariacao, LGT_Local_Estoque localEstoque, LGT_Endereco_Estoque enderecoEstoque, short idFilial)
        {
            // Both totals start at zero, so when no balance row matches, the method returns 0 and
            // does not subtract any reservation.
            decimal saldo = 0;
            decimal reserva = 0;

            // A given variation takes precedence over the produto argument for filtering. The
            // product id is then read from the variation itself.
            if (produtoVariacao != null)
            {
                var idProduto = produtoVariacao.Produto.Id_Produto;

                // With an address, the result comes from exactly one balance row: the one for this
                // variation and this address.
                if (enderecoEstoque != null)
                {
                    LGT_Produto_Variacao aliasProdutoVariacao = null;
                    LGT_Produto aliasProduto = null;
                    LGT_Endereco_Estoque aliasEnderecoEstoque = null;

                    // SingleOrDefault expects at most one balance row for the variation and
                    // address, and NHibernate raises an error when the query returns more than
                    // one.
                    var saldoEstoque = session.QueryOver<LGT_Saldo_Estoque>()
                        .JoinAlias(p => p.ProdutoVariacao, () => aliasProdutoVariacao)
                        .JoinAlias(e => e.Endereco_Estoque, () => aliasEnderecoEstoque)
                        .Where(() => aliasProdutoVariacao.Id_Variacao == produtoVariacao.Id_Variacao && aliasProdutoVariacao.Produto.Id_Produto == idProduto && aliasEnderecoEstoque.Id_Endereco_Estoque == enderecoEstoque.Id_Endereco_Estoque)
                        .SingleOrDefault();

                    if (saldoEstoque != null)
                    {

                        // Refresh reloads the row from the database, so a quantity changed by
                        // another session or an earlier write is picked up instead of the cached
                        // value.
                        session.Refresh(saldoEstoque);

                        // The reservation is computed only for the non-general view. Inside
                        // RetornarQuantidadeEstoqueEmReserva a true flag returns 0 anyway.
                        if (!considerarEstoqueGeral)
                        {
                            reserva = RetornarQuantidadeEstoqueEmReserva(considerarEstoqueGeral, idFilial, produtoVariacao, produto, new List<int>());
                        }

                        // Example: 20 on hand at the address with 5 reserved gives 15. The
                        // reservation is summed per branch, not per address.
                        saldo = saldoEstoque.Quantidade - reserva;
                    }
                }
                else
                {
                    // Without an address, the balances are summed over every address of the
                    // variation, optionally narrowed to a stock location or a branch.
                    LGT_Produto_Variacao aliasProdutoVariacao = null;
                    LGT_Produto aliasProduto = null;
                    LGT_Endereco_Estoque aliasEnderecoEstoque = null;
                    LGT_Local_Estoque aliasLocalEstoque = null;

                    var qry = session.QueryOver<LGT_Saldo_Estoque>()
                        .JoinAlias(p => p.ProdutoVariacao, () => aliasProdutoVariacao)
                        .Where(() => aliasProdutoVariacao.Id_Variacao == produtoVariacao.Id_Variacao && aliasProdutoVariacao.Produto.Id_Produto == idProduto);

                    // A stock location has priority over the branch id. When both are given, only
                    // the location filter is applied.
                    if (localEstoque != null)
                    {
                        qry.JoinAlias(e => e.Endereco_Estoque, () => aliasEnderecoEstoque)
                            .Where(() => aliasEnderecoEstoque.Local_Estoque == localEstoque);
                    }
                    else if (idFilial > 0)
                    {
                        // The branch is loaded so the location's Filial can be compared by entity.
                        // With no location and idFilial 0, every address in every branch counts.
                        var filial = session.Get<FIL_Filial>(idFilial);

                        qry.JoinAlias(e => e.Endereco_Estoque, () => aliasEnderecoEstoque);
                        qry.JoinAlias(() => aliasEnderecoEstoque.Local_Estoque, () => aliasLocalEstoque)
                           .Where(() => aliasLocalEstoque.Filial == filial);
                    }

                    // List runs the query built so far; the optional joins above were added to the
                    // same QueryOver before this call.
                    var saldo_estoque = qry.List<LGT_Saldo_Estoque>();
                    if (saldo_estoque != null && saldo_estoque.Count() > 0)
                    {

                        // Only the first row of the list is refreshed from the database before
                        // summing.
                        session.Refresh(saldo_estoque.FirstOrDefault());

                        if (!considerarEstoqueGeral)
                        {
                            reserva = RetornarQuantidadeEstoqueEmReserva(considerarEstoqueGeral, idFilial, produtoVariacao, produto, new List<int>());
                        }

                        // Example: 10 and 5 at two addresses with 4 reserved gives 11.
                        saldo = saldo_estoque.Sum(x => x.Quantidade) - reserva;
                    }
                }
            }
            else if (produto != null)
            {
                // Without a variation, every variation of the product is summed, optionally
                // restricted to one branch; the stock location and address arguments are not
                // applied in this path.
                LGT_Produto_Variacao aliasProdutoVariacao = null;
                LGT_Produto aliasProduto = null;
                LGT_Endereco_Estoque aliasEnderecoEstoque = null;
                LGT_Local_Estoque aliasLocalEstoque = null;

                var qry = session.QueryOver<LGT_Saldo_Estoque>()
                    .JoinAlias(p => p.ProdutoVariacao, () => aliasProdutoVariacao)
                    .Where(() => aliasProdutoVariacao.Produto.Id_Produto == produto.Id_Produto);

                if (idFilial > 0)
                {
                    var filial = session.Get<FIL_Filial>(idFilial);

                    qry.JoinAlias(e => e.Endereco_Estoque, () => aliasEnderecoEstoque);
                    qry.JoinAlias(() => aliasEnderecoEstoque.Local_Estoque, () => aliasLocalEstoque)
                       .Where(() => aliasLocalEstoque.Filial == filial);
                }

                var saldo_estoque = qry.List<LGT_Saldo_Estoque>();
                if (saldo_estoque != null && saldo_estoque.Count() > 0)
                {

                    session.Refresh(saldo_estoque.FirstOrDefault());

                    if (!considerarEstoqueGeral)
                    {
                        reserva = RetornarQuantidadeEstoqueEmReserva(considerarEstoqueGeral, idFilial, produtoVariacao, produto, new List<int>());
                    }

                    // The reservation call receives produtoVariacao as null here, so the
                    // reservation is also computed for the whole product.
                    saldo = saldo_estoque.Sum(x => x.Quantidade) - reserva;
                }
            }

            // The result can be negative when the reserved quantity exceeds the summed balance.
            return saldo;
        }

        /// <summary>
        /// Método responsável por retornar a quantidade de reserva do estoque
        /// </summary>
        /// <param name="considerarEstoqueGeral">considera todos os cme's de estoque (true), ou somente os cme's que são vendas</param>
        /// <param name="idFilial">id da filial para verificar as configurações de reserva (0 = todas as filiais)</param>
        /// <param name="produtoVariacao">objeto de variação de produto</param>
        /// <param name="listIdsProduto">lista de ids de produto variação</param>
        /// <returns></returns>
        public static decimal RetornarQuantidadeEstoqueEmReserva(bool considerarEstoqueGeral, short idFilial, LGT_Produto_Variacao produtoVariacao, LGT_Produto produto, List<int> listIdsProduto)
        {
            // With the general view, nothing counts as reserved and no query is run.
            if (considerarEstoqueGeral)
            {
                return 0;
            }

            decimal qtdEmReserva = 0;

            // The reservation lookup uses a repository from RepositorioFactory instead of the
            // caller's session, so its reads go through that repository's RepositorioSession.
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

            // Branch configurations drive the lookup; idFilial 0 keeps all of them, and any
            // positive id keeps only that branch's configuration.
            var listConfigFilial = repositorio.RetornaTodos<FIL_Configuracao_Filial>();
            if(idFilial > 0)
            {
                listConfigFilial = listConfigFilial.Where(x => x.Id_Filial == idFilial);
            }

            // Reservations add up across the selected branches. Example: branch A holds 2 in its
            // order location and branch B holds 1 in its consignment location; with idFilial 0 the
            // result is 3.
            foreach(var configFilial in listConfigFilial)
            {
                // A configuration whose branch cannot be loaded contributes nothing.
                FIL_Filial filial = repositorio.Retorna<FIL_Filial>(configFilial.Id_Filial);
                
                if (filial != null)
                {
                    LGT_Produto_Variacao aliasProdutoVariacao = null;
                    LGT_Produto aliasProduto = null;
                    LGT_Endereco_Estoque aliasEnderecoEstoque = null;

                    // A non-empty product id list overrides the variation. The variation is
                    // cleared for this and all later branches, and the list is processed per
                    // product.
                    if(listIdsProduto.Count() > 0)
                    {
                        produtoVariacao = null;
                    }

                    // With a variation, the reservation is that variation's quantity in each
                    // configured reservation location of the branch.
                    if (produtoVariacao != null)
                    {
                        // The base query fixes product and variation. Each location check below
                        // clones it, so the location filters do not pile up on one another.
                        var qrySaldoStq = repositorio.RepositorioSession.QueryOver<LGT_Saldo_Estoque>()
                            .JoinAlias(p => p.ProdutoVariacao, () => aliasProdutoVariacao)
                            .JoinAlias(p => p.Endereco_Estoque, () => aliasEnderecoEstoque)
                            .Where(() => aliasProdutoVariacao.Id_Variacao == produtoVariacao.Id_Variacao && aliasProdutoVariacao.Produto.Id_Produto == produtoVariacao.Produto.Id_Produto);

                        // Four optional locations are checked in turn: sales orders, consignment,
                        // service orders and online store. An unset id or a location outside this
                        // branch is skipped.
                        if (configFilial.Id_Local_Estoque_Pedido_Venda.HasValue)
                        {
                            // The location must match both the configured id and the current
                            // branch, so a configuration pointing to another branch's location
                            // adds nothing.
                            var localReservaPedido = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Pedido_Venda.Value && x.Filial == filial).FirstOrDefault();
                            if (localReservaPedido != null)
                            {
                                // Clone copies the base query before the location filter is
                                // applied; the base query can then be reused for the next
                                // location.
                                var saldoStqVenda = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaPedido).List();
                                if (saldoStqVenda.Count() > 0)
                                {
                                    // Atualizar is called on the first row returned before its
                                    // quantity is summed, as in the other three location checks.
                                    repositorio.Atualizar(saldoStqVenda.FirstOrDefault());
                                    // All balance rows of the variation at addresses in this
                                    // location are added to the reservation.
                                    qtdEmReserva += saldoStqVenda.Sum(x => x.Quantidade);
                                }
                            }
                        }
                        // Consignment stock is counted in the same way as the sales-order
                        // location.
                        if (configFilial.Id_Local_Estoque_Consignacao.HasValue)
                        {
                            var localReservaConsig = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Consignacao.Value && x.Filial == filial).FirstOrDefault();
                            if (localReservaConsig != null)
                            {
                                var saldoStqConsig = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaConsig).List();
                                if (saldoStqConsig.Count() > 0)
                                {
                                    repositorio.Atualizar(saldoStqConsig.FirstOrDefault());
                                    qtdEmReserva += saldoStqConsig.Sum(x => x.Quantidade);
                                }
                            }
                        }
                        // Service-order stock is counted in the same way.
                        if (configFilial.Id_Local_Estoque_Ordem_Servico.HasValue)
                        {
                            var localReservaOrdemServ = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Ordem_Servico.Value && x.Filial == filial).FirstOrDefault();
                            if (localReservaOrdemServ != null)
                            {
                                var saldoStqOrdemServ = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaOrdemServ).List();
                                if (saldoStqOrdemServ.Count() > 0)
                                {
                                    repositorio.Atualizar(saldoStqOrdemServ.FirstOrDefault());
                                    qtdEmReserva += saldoStqOrdemServ.Sum(x => x.Quantidade);
                                }
                            }
                        }
                        // Online-store stock is counted in the same way, completing the four
                        // reservation locations.
                        if (configFilial.Id_Local_Estoque_Loja_Virtual.HasValue)
                        {
                            var localReservaLojaVirtual = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Loja_Virtual.Value && x.Filial == filial).FirstOrDefault();
                            if (localReservaLojaVirtual != null)
                            {
                                var saldoStqLojaVirtual = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaLojaVirtual).List();
                                if (saldoStqLojaVirtual.Count() > 0)
                                {
                                    repositorio.Atualizar(saldoStqLojaVirtual.FirstOrDefault());
                                    qtdEmReserva += saldoStqLojaVirtual.Sum(x => x.Quantidade);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a variation, either each listed product or the single produto
                        // argument is summed across all its variations.
                        if (listIdsProduto.Count() > 0)
                        {
                            foreach (var id in listIdsProduto)
                            {
                                // The produto parameter is reassigned for each listed id. A
                                // product that cannot be loaded is skipped.
                                produto = repositorio.Retorna<LGT_Produto>(id);

                                if (produto != null)
                                {
                                    // This base query matches every variation of the product; the
                                    // four location checks below then add each location's total.
                                    var qrySaldoStq = repositorio.RepositorioSession.QueryOver<LGT_Saldo_Estoque>()
                                        .JoinAlias(p => p.ProdutoVariacao, () => aliasProdutoVariacao)
                                        .JoinAlias(p => p.Endereco_Estoque, () => aliasEnderecoEstoque)
                                        .Where(() => aliasProdutoVariacao.Produto.Id_Produto == produto.Id_Produto);

                                    // QueryOver returns a builder object here, so this branch
                                    // always runs for a loaded product.
                                    if (qrySaldoStq != null)
                                    {
                                        if (configFilial.Id_Local_Estoque_Pedido_Venda.HasValue)
                                        {
                                            var localReservaPedido = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Pedido_Venda.Value && x.Filial == filial).FirstOrDefault();
                                            if (localReservaPedido != null)
                                            {
                                                var saldoStqVenda = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaPedido).List();
                                                if (saldoStqVenda.Count() > 0)
                                                {
                                                    repositorio.Atualizar(saldoStqVenda.FirstOrDefault());
                                                    qtdEmReserva += saldoStqVenda.Sum(x => x.Quantidade);
                                                }
                                            }
                                        }
                                        if (configFilial.Id_Local_Estoque_Consignacao.HasValue)
                                        {
                                            var localReservaConsig = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Consignacao.Value && x.Filial == filial).FirstOrDefault();
                                            if (localReservaConsig != null)
                                            {
                                                var saldoStqConsig = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaConsig).List();
                                                if (saldoStqConsig.Count() > 0)
                                                {
                                                    repositorio.Atualizar(saldoStqConsig.FirstOrDefault());
                                                    qtdEmReserva += saldoStqConsig.Sum(x => x.Quantidade);
                                                }
                                            }
                                        }
                                        if (configFilial.Id_Local_Estoque_Ordem_Servico.HasValue)
                                        {
                                            var localReservaOrdemServ = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Ordem_Servico.Value && x.Filial == filial).FirstOrDefault();
                                            if (localReservaOrdemServ != null)
                                            {
                                                var saldoStqOrdemServ = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaOrdemServ).List();
                                                if (saldoStqOrdemServ.Count() > 0)
                                                {
                                                    repositorio.Atualizar(saldoStqOrdemServ.FirstOrDefault());
                                                    qtdEmReserva += saldoStqOrdemServ.Sum(x => x.Quantidade);
                                                }
                                            }
                                        }
                                        if (configFilial.Id_Local_Estoque_Loja_Virtual.HasValue)
                                        {
                                            var localReservaLojaVirtual = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Loja_Virtual.Value && x.Filial == filial).FirstOrDefault();
                                            if (localReservaLojaVirtual != null)
                                            {
                                                var saldoStqLojaVirtual = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaLojaVirtual).List();
                                                if (saldoStqLojaVirtual.Count() > 0)
                                                {
                                                    repositorio.Atualizar(saldoStqLojaVirtual.FirstOrDefault());
                                                    qtdEmReserva += saldoStqLojaVirtual.Sum(x => x.Quantidade);
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            // With an empty id list and a null produto, this branch adds nothing.
                            if (produto != null)
                            {
                                // Same four-location sum as above, this time for the single
                                // product given by the caller.
                                var qrySaldoStq = repositorio.RepositorioSession.QueryOver<LGT_Saldo_Estoque>()
                                    .JoinAlias(p => p.ProdutoVariacao, () => aliasProdutoVariacao)
                                    .JoinAlias(p => p.Endereco_Estoque, () => aliasEnderecoEstoque)
                                    .Where(() => aliasProdutoVariacao.Produto.Id_Produto == produto.Id_Produto);

                                if (qrySaldoStq != null)
                                {
                                    if (configFilial.Id_Local_Estoque_Pedido_Venda.HasValue)
                                    {
                                        var localReservaPedido = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Pedido_Venda.Value && x.Filial == filial).FirstOrDefault();
                                        if (localReservaPedido != null)
                                        {
                                            var saldoStqVenda = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaPedido).List();
                                            if (saldoStqVenda.Count() > 0)
                                            {
                                                repositorio.Atualizar(saldoStqVenda.FirstOrDefault());
                                                qtdEmReserva += saldoStqVenda.Sum(x => x.Quantidade);
                                            }
                                        }
                                    }
                                    if (configFilial.Id_Local_Estoque_Consignacao.HasValue)
                                    {
                                        var localReservaConsig = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Consignacao.Value && x.Filial == filial).FirstOrDefault();
                                        if (localReservaConsig != null)
                                        {
                                            var saldoStqConsig = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaConsig).List();
                                            if (saldoStqConsig.Count() > 0)
                                            {
                                                repositorio.Atualizar(saldoStqConsig.FirstOrDefault());
                                                qtdEmReserva += saldoStqConsig.Sum(x => x.Quantidade);
                                            }
                                        }
                                    }
                                    if (configFilial.Id_Local_Estoque_Ordem_Servico.HasValue)
                                    {
                                        var localReservaOrdemServ = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Ordem_Servico.Value && x.Filial == filial).FirstOrDefault();
                                        if (localReservaOrdemServ != null)
                                        {
                                            var saldoStqOrdemServ = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaOrdemServ).List();
                                            if (saldoStqOrdemServ.Count() > 0)
                                            {
                                                repositorio.Atualizar(saldoStqOrdemServ.FirstOrDefault());
                                                qtdEmReserva += saldoStqOrdemServ.Sum(x => x.Quantidade);
                                            }
                                        }
                                    }
                                    if (configFilial.Id_Local_Estoque_Loja_Virtual.HasValue)
                                    {
                                        var localReservaLojaVirtual = repositorio.Consulta<LGT_Local_Estoque>().Where(x => x.Id_Local_Estoque == configFilial.Id_Local_Estoque_Loja_Virtual.Value && x.Filial == filial).FirstOrDefault();
                                        if (localReservaLojaVirtual != null)
                                        {
                                            var saldoStqLojaVirtual = qrySaldoStq.Clone().Where(() => aliasEnderecoEstoque.Local_Estoque == localReservaLojaVirtual).List();
                                            if (saldoStqLojaVirtual.Count() > 0)
                                            {
                                                repositorio.Atualizar(saldoStqLojaVirtual.FirstOrDefault());
                                                qtdEmReserva += saldoStqLojaVirtual.Sum(x => x.Quantidade);
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // The total is the sum over branches, locations and matching balance rows; it is 0
            // when no configuration or location applies.
            return qtdEmReserva;
        }

        /// <summary>
        /// Retorna os saldos de estoques do produto na filial
        /// </summary>
        /// <param name="session"></param>
        /// <param name="idFilial"></param>
        /// <param name="idProduto"></param>
        /// <returns></returns>
        public static List<LGT_Saldo_Estoque> RetornarListaSaldoEstoque(ISession session, short idFilial, int idProduto, Int16 idVariacao, Int16  idEnderecoEstoque)
        {
            // Builds a balance query from optional filters: a zero or negative argument means no
            // filter on that field.
            var listaRetorno = new List<LGT_Saldo_Estoque>();

            // The query stays deferred while the Where clauses are chained, so only one database
            // query runs, at ToList.
            var qry = session.Query<LGT_Saldo_Estoque>();

            // The branch filter uses the address's Id_Filial, not the branch of the stock
            // location.
            if (idFilial > 0)
            {
                qry = qry.Where(x => x.Endereco_Estoque.Id_Filial == idFilial);
            }

            if (idProduto > 0)
            {
                qry = qry.Where(x => x.ProdutoVariacao.Produto.Id_Produto == idProduto);
            }

            if (idVariacao > 0)
            {
                qry = qry.Where(x => x.ProdutoVariacao.Id_Variacao == idVariacao);
            }

            if (idEnderecoEstoque > 0)
            {
                qry = qry.Where(x => x.Endereco_Estoque.Id_Endereco_Estoque == idEnderecoEstoque);
            }

            // With every argument at zero, every LGT_Saldo_Estoque row is returned.
            return qry.ToList();
        }
    }
}
