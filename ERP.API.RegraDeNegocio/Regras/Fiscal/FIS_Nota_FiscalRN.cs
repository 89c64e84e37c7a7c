/*
 * Turns a sales operation into a fiscal note, then carries that note through electronic
 * authorization and post-authorization processing. OperacaoNfe builds a new FIS_Nota_Fiscal inside
 * one NHibernate transaction. It copies the operation's header, items, taxes, apportioned freight,
 * insurance and other expenses, and payments, and it computes the totals and hashes. TransmitirNFe
 * later reloads that note, gives it a number, and rebuilds an NFe record through CriarNFe and the
 * NFE_Adicionar* helpers. It then sends the record to the web service chosen by model and state,
 * queries the receipt, stores the XML files and records the returned status. ProcessarNFe posts
 * stock, financial invoices and loyalty points for an existing note.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Operacao;
using ERP.API.Dominio.Entidades.Pessoas;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Framework.Criptografia;
using ERP.API.Framework.Repositorio;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using ERP.API.RegraDeNegocio.Regras.Parametros;
using SelreNex.Dominio.BO;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using QuariMex.BO;
using QuariMex.Entidades;
using NHibernate;
using NHibernate.Linq;
using NFCe_WebServices = QuariMex.BO.NFCe_WebServices;
using NFe_WebServices = QuariMex.BO.NFe_WebServices;
using NFE_Envio = QuariMex.BO.v4.Envio;

namespace ERP.API.RegraDeNegocio.Regras.Fiscal
{
    public class FIS_Nota_FiscalRN : EntidadeRN
    {
        /// <summary>
        /// Static repository shared by every instance and every static method here; its
        /// RepositorioSession is the NHibernate session that OperacaoNfe and ProcessarNFe open
        /// transactions on and that the NFE_* helpers query through.
        /// </summary>
        private static IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

        public FIS_Nota_FiscalRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades)
        {
        }

        /// <summary>
        /// Dispatches on the validation kind given to the constructor and returns the shared
        /// inconformity list; any kind other than include, update or delete leaves the list as it
        /// was received.
        /// </summary>
        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
                    break;
                case TipoDeValidacao.AoExcluir:
                    ValidarAoExcluir();
                    break;
            }

            return _inconformidades;
        }

        public void ValidarAoIncluir()
        {
            ValidarCamposObrigatorios();
        }

        public void ValidarAoAtualizar()
        {
            ValidarCamposObrigatorios();
        }

        public void ValidarAoExcluir()
        {
        }

        private void ValidarCamposObrigatorios()
        {
        }

        /// <summary>
        /// Builds and persists a sale note from a PDV operation in a single transaction. The header
        /// comes first, then the items (which need the apportioned extras), then the totals summed
        /// from those items, then the hash. The note is flushed before payments, complementary
        /// texts and the accountant entry are saved against it. On any exception the transaction is
        /// rolled back, the session closed and the exception rethrown. On success the session is
        /// also closed, so the returned note is no longer attached to it.
        /// </summary>
        public static FIS_Nota_Fiscal OperacaoNfe(OPR_Operacao operacao)
        {
            var sessao = repositorio.RepositorioSession;
            FIS_Nota_Fiscal notafiscal;
            using (var transaction = sessao.BeginTransaction())
            {
                try
                {
                    notafiscal = new FIS_Nota_Fiscal();
                    // Fixed defaults for a PDV sale: regular document, own issue, outgoing, no
                    // payment and no freight charge, and status still without authorization.
                    notafiscal.Situacao_Documento_Fiscal = SituacaoDocumentoFiscal.DocumentoRegular;
                    notafiscal.Indicacao_Emitente = IndicacaoEmissaoNotaFiscal.Propria;
                    notafiscal.DescricaoNOP = "VENDA";
                    notafiscal.Filial = operacao.Filial;
                    notafiscal.Id_Local_Estoque = 1;
                    notafiscal.Operacao = OperacaoNotaFiscal.Saida;
                    notafiscal.Modelo_Documento_Fiscal = operacao.Modelo_Documento_Fiscal;
                    notafiscal.Serie_Documento_Fiscal = operacao.Serie_Documento_Fiscal;
                    notafiscal.Usuario_Emissao = operacao.Usuario_Cadastro;
                    notafiscal.Usuario_Vendedor = operacao.Usuario_Vendedor;
                    notafiscal.Tipo_Emissao = TipoOrigemEmissaoNfe.Normal;
                    notafiscal.Status_Nfe = StatusNfe.SemAutorizacaoUso;
                    // Entry/exit and issue times both take the current clock; the issue time later
                    // feeds the note hash as yyyyMMdd.
                    notafiscal.Data_Entrada_Saida = DateTime.Now;
                    notafiscal.Data_Hora_Emissao = DateTime.Now;
                    notafiscal.Tipo_Origem_Emissao = TipoOrigemEmissaoNfe.OperacaoPdv;
                    notafiscal.Indicador_Presenca = (short)operacao.Indicador_Presenca;
                    notafiscal.Tipo_Nota_Fiscal = TipoOperacaoNotaFiscal.Venda;
                    notafiscal.Tipo_Pagamento = TipoPagamentoNotaFiscal.SemPagamento;
                    notafiscal.Tipo_Frete = TipoFreteNotaFiscal.SemCobrancaFrete;
                    notafiscal.Entidade_Transportadora = operacao.Pessoa_Transportadora;
                    notafiscal.Valor_Frete = operacao.Valor_Frete;
                    notafiscal.Valor_Seguro = operacao.Valor_Serguro;
                    notafiscal.Valor_Despesas_Acessorias = operacao.Valor_Despesas_Acessorias;
                    // Address and phone are copied from the customer only when one is set; with no
                    // customer these fields stay unset, and later steps fall back to the branch's
                    // state wherever a state is needed.
                    if (operacao.Pessoa != null)
                    {
                        notafiscal.Pessoa = operacao.Pessoa;
                        notafiscal.Logradouro = operacao.Pessoa.Logradouro;
                        notafiscal.Complemento = operacao.Pessoa.Complemento;
                        notafiscal.Numero_Endereco = operacao.Pessoa.Numero_Endereco;
                        notafiscal.Bairro = operacao.Pessoa.Bairro;
                        notafiscal.Cep = operacao.Pessoa.Cep;                        
                        notafiscal.Cidade = operacao.Pessoa.Cidade;
                        notafiscal.Fone_Ddd = operacao.Pessoa.Fone1_Ddd;
                        notafiscal.Fone_Numero = operacao.Pessoa.Fone1_Numero;
                    }

                    notafiscal.ConsumidorFinal = operacao.Consumidor_Final;

                    // Accumulators for the approximate tax burden, filled by
                    // ProcessarOperacao_Itens and passed to the complementary-information builder.
                    var tot_Nascional_ibpt = 0.00m;
                    var tot_Est_ibpt = 0.00m;
                    var perctotnacional_ibpt = 0.00m;
                    var perctotest_ibpt = 0.00m;

                    //Processa os itens
                    IQueryable<OPR_Operacao_Item> qryItensOperacao =
                        from p in sessao.Query<OPR_Operacao_Item>()
                        where p.Operacao.Id_Operacao == operacao.Id_Operacao && p.Cancelado == false
                        select p;

                    // Each extra (freight, insurance, other expenses) is split evenly over the
                    // non-cancelled items. The remainder that does not divide evenly is returned
                    // separately so the first item can absorb it. Count() runs the item query each
                    // time it is called.
                    decimal valorUniFrete;
                    decimal saldoUniFrete;
                    CalcularRateio(qryItensOperacao.Count(), notafiscal.Valor_Frete, out valorUniFrete, out saldoUniFrete);
                    decimal valorUniSeguro;
                    decimal saldoUniSeguro;
                    CalcularRateio(qryItensOperacao.Count(), notafiscal.Valor_Seguro, out valorUniSeguro, out saldoUniSeguro);
                    decimal valorUniOutros;
                    decimal saldoUniOutros;
                    CalcularRateio(qryItensOperacao.Count(), notafiscal.Valor_Despesas_Acessorias, out valorUniOutros, out saldoUniOutros);

                    // Creates one note item per operation item, attaches it to the note and
                    // returns the running national and state tax totals and percentages through
                    // the out parameters.
                    ProcessarOperacao_Itens(sessao, notafiscal, qryItensOperacao, 
                        valorUniFrete, saldoUniFrete,
                        valorUniSeguro, saldoUniSeguro, 
                        valorUniOutros, saldoUniOutros,
                        out tot_Nascional_ibpt, out tot_Est_ibpt,
                        out perctotnacional_ibpt, out perctotest_ibpt);

                    // Marks the note so that ProcessarNFe will generate financial invoices for it.
                    notafiscal.Gerar_Integracao_Financeiro = true;
                    //Processa os pagamentos

                    IQueryable<OPR_Operacao_Pagamento> qryPagamentosOperacao =
                        from p in sessao.Query<OPR_Operacao_Pagamento>()
                        where p.Operacao.Id_Operacao == operacao.Id_Operacao
                        select p;

                    // Totals are summed only after the items are attached, each rounded to two
                    // places; they depend on the item values set in ProcessarOperacao_Itens.
                    notafiscal.Valor_Total_Desconto = Math.Round(notafiscal.ItensNotaFiscal.Sum(x => x.Valor_Total_Desconto), 2);
                    notafiscal.Valor_Total_Itens = Math.Round(notafiscal.ItensNotaFiscal.Sum(x => x.Valor_Total), 2);
                    notafiscal.Valor_Base_Calculo_Icms = Math.Round(notafiscal.ItensNotaFiscal.Sum(x => x.Valor_Base_Calculo_Icms), 2);
                    notafiscal.Valor_Icms = Math.Round(notafiscal.ItensNotaFiscal.Sum(x => x.Valor_Icms), 2);
                    notafiscal.Valor_Base_Calculo_Icms_St = Math.Round(notafiscal.ItensNotaFiscal.Sum(x => x.Valor_Base_Calculo_Icms_St), 2);
                    notafiscal.Valor_Icms_St = Math.Round(notafiscal.ItensNotaFiscal.Sum(x => x.Valor_Icms_St), 2);
                    notafiscal.Valor_Ipi = Math.Round(notafiscal.ItensNotaFiscal.Sum(x => x.Valor_Ipi), 2);
                    // Worked example: items 100.00 + IPI 5.00 + ICMS ST 3.00 + freight 10.00 +
                    // insurance 2.00 + other 1.00 − discount 6.00 = 115.00.
                    var valorTemp = notafiscal.Valor_Total_Itens +
                                    notafiscal.Valor_Ipi +
                                    notafiscal.Valor_Icms_St +
                                    notafiscal.Valor_Frete +
                                    notafiscal.Valor_Seguro +
                                    notafiscal.Valor_Despesas_Acessorias -
                                    notafiscal.Valor_Total_Desconto;
                    notafiscal.Valor_Total = Math.Round(valorTemp, 2);

                    // The hash input is model id|total|discount|issue date. ToString("0.00")
                    // follows the current culture, and only commas are stripped, so under a
                    // comma-decimal culture 115.00 becomes "11500", while under a dot culture it
                    // stays "115.00".
                    var strHash = string.Format("{0}|{1}|{2}|{3}",
                        notafiscal.Modelo_Documento_Fiscal.Id_Modelo_Documento_Fiscal,
                        notafiscal.Valor_Total.ToString("0.00").Replace(",", ""),
                        notafiscal.Valor_Total_Desconto.ToString("0.00").Replace(",", ""),
                        notafiscal.Data_Hora_Emissao.ToString("yyyyMMdd"));

                    notafiscal.Hash_Md5 = CriptografiaHelper.GeraHashMD5(strHash);
                    // Saved and flushed here so that the payment and invoice rows created next can
                    // reference a persisted note.
                    sessao.SaveOrUpdate(notafiscal);
                    sessao.Flush();

                    // Payments are read from the operation and turned into note payments and, for
                    // some payment kinds, invoices appended to the note.
                    ProcessarOperacao_PagamentosFaturas(sessao, notafiscal, qryPagamentosOperacao);

                    //Processa informações complementares
                    FIS_Informacao_Complementar_Nf_ConfigRN.CriarInformaçãoAdicionalNotaGeral(sessao, notafiscal,
                        tot_Nascional_ibpt, tot_Est_ibpt, perctotnacional_ibpt, perctotest_ibpt);

                    // Verifica se informou o contador, aceitar a contabilidade
                    PES_Pessoa contador =
                        sessao.Query<PES_Pessoa>().Where(x => x.Flag_Contador == true).FirstOrDefault();

                    // When any person is flagged as accountant, the first one found is registered
                    // as allowed to receive the XML. It stores the CNPJ or CPF, with an empty
                    // string for whichever of the two is absent.
                    if (contador != null)
                    {
                        FIS_Autorizado_Xml_Nota_Fiscal autXml = new FIS_Autorizado_Xml_Nota_Fiscal();
                        autXml.Nota_Fiscal = notafiscal;
                        autXml.CNPJ = contador.PessoaJuridica != null ? contador.PessoaJuridica.Cnpj : "";
                        autXml.CPF = contador.PessoaFisica != null ? contador.PessoaFisica.Cpf : "";

                        sessao.SaveOrUpdate(autXml);
                        sessao.Flush();
                    }

                    transaction.Commit();
                    sessao.Close();
                }
                catch (Exception ex)
                {
                    // Rolls back everything written in this call, including the flushed note,
                    // before rethrowing.
                    transaction.Rollback();
                    sessao.Close();
                    throw ex;
                }
            }

            return notafiscal;
        }

        /// <summary>
        /// Splits a total over a number of items in steps of one half, returning the per-item share
        /// and the remainder. A zero total or zero items gives 0 and 0. Example: 10.00 over 3 items
        /// gives 3.333…, floor(6.666…)/2 = 3.0 per item, 9.0 assigned and 1.0 left over, so with
        /// the remainder on the first item the shares are 4, 3 and 3.
        /// </summary>
        private static void CalcularRateio(int qtdItens, decimal valorTotal, out decimal valorUnitario,
            out decimal saldoUnitario)
        {
            valorUnitario = 0;
            saldoUnitario = 0;
            if (valorTotal == 0)
            {
                return;
            }

            if (qtdItens == 0)
            {
                return;
            }

            valorUnitario = valorTotal / qtdItens;
            // Floors the share to the nearest multiple of 0.5, so each share is never above the
            // exact quotient and the remainder is never negative.
            valorUnitario = Math.Floor(valorUnitario * 2) / 2;
            decimal totalTemp = valorUnitario * qtdItens;

            saldoUnitario = valorTotal - totalTemp;
        }

        /// <summary>
        /// Converts each operation item into a note item: it copies and rounds quantities, values
        /// and tax data, fills in retained and effective ICMS for situation code 60, and hashes the
        /// item. It also looks up the poverty fund and CEST, assigns the extras and attaches the
        /// item to the note. The national and state tax figures are accumulated per item; the out
        /// percentages are recomputed on each pass, so they reflect all items processed so far.
        /// With no items, all four outputs are zero.
        /// </summary>
        private static void ProcessarOperacao_Itens(ISession session, FIS_Nota_Fiscal notafiscal,
            IQueryable<OPR_Operacao_Item> qryItensOperacao, decimal valorUniFrete, decimal saldoUniFrete,
            decimal valorUniSeguro, decimal saldoUniSeguro, decimal valorUniOutros, decimal saldoUniOutros,
            out decimal valorTotal_Nasc_IBPT, out decimal valorTotal_Est_IBPT, out decimal percTotal_Nasc_IBPT,
            out decimal percTotal_Est_IBPT)
        {
            valorTotal_Nasc_IBPT = 0;
            percTotal_Nasc_IBPT = 0;
            valorTotal_Est_IBPT = 0;
            percTotal_Est_IBPT = 0;
            // Count() executes the query; the foreach below executes it again.
            if(qryItensOperacao.Count() == 0)
            {
                return;
            }

            decimal totTemp = 0;
            foreach (var item in qryItensOperacao)
            {
                FIS_Item_Nota_Fiscal itemNota = new FIS_Item_Nota_Fiscal();
                itemNota.Sequencia_Item_Nota_Fiscal = item.Sequencia;
                itemNota.Aliquota_Cofins_Percentual = item.Aliquota_Cofins;
                itemNota.Aliquota_Icms = item.Aliquota_Icms;
                itemNota.Aliquota_Icms_St = item.Aliquota_Icms_St;
                itemNota.Aliquota_Ipi = item.Aliquota_Ipi;
                itemNota.Aliquota_Pis_Percentual = item.Aliquota_Pis;
                // Takes the barcode of the first synonym of the variation, so each variation is
                // expected to have at least one synonym.
                itemNota.Codigo_Barras = item.Produto_Variacao.ProdutoSinonimos[0].Codigo_Barras;
                itemNota.Codigo_Enquadramento_Ipi = item.Codigo_Enquadramento_Ipi;
                itemNota.Id_Endereco_Estoque = 3;
                itemNota.Nop = item.Nop;
                itemNota.Situacao_Tributaria_Cofins = item.Cst_Cofins;
                itemNota.Situacao_Tributaria_Icms = item.Cst_Icms;
                itemNota.Situacao_Tributaria_Ipi = item.Cst_Ipi;
                itemNota.Situacao_Tributaria_Pis = item.Cst_Pis;
                itemNota.Id_Variacao = item.Produto_Variacao.Id_Variacao;
                itemNota.Mva = item.Mva;
                itemNota.Numero_Serie = string.Empty;
                itemNota.Produto = item.Produto_Variacao.Produto;
                // Quantities are kept to three decimals and money values to two, and the unit
                // values to three as well.
                itemNota.Quantidade_Primaria = Math.Round(item.Quantidade_Tributavel, 3);
                itemNota.Quantidade_Secundaria = Math.Round(item.Quantidade_Comercial, 3);
                itemNota.Sigla_Unidade_Logistica_Primaria = item.Sigla_Unidade_Tributavel;
                itemNota.Sigla_Unidade_Logistica_Secundaria = item.Sigla_Unidade_Comercial;
                itemNota.Valor_Base_Calculo_Cofins = Math.Round(item.Valor_Bc_Cofins, 2);
                itemNota.Valor_Base_Calculo_Icms = Math.Round(item.Valor_Bc_Icms, 2);
                itemNota.Percentual_Red_BC_Icms = Math.Round(item.Percentual_Reducao_Base_Calculo_Icms, 2);
                itemNota.Valor_Base_Calculo_Icms_St = Math.Round(item.Valor_Bc_Icms_St, 2);
                itemNota.Valor_Base_Calculo_Ipi = Math.Round(item.Valor_Bc_Ipi, 2);
                itemNota.Valor_Base_Calculo_Pis = Math.Round(item.Valor_Bc_Pis, 2);
                itemNota.Valor_Cofins = Math.Round(item.Valor_Cofins, 2);
                itemNota.Valor_Icms = Math.Round(item.Valor_Icms, 2);
                itemNota.Valor_Ipi = Math.Round(item.Valor_Ipi, 2);
                itemNota.Valor_Pis = Math.Round(item.Valor_Pis, 2);
                itemNota.Valor_Unitario = Math.Round(item.Valor_Unitario_Bruto_Comercial, 3);
                itemNota.Valor_Unitario_Tributavel = Math.Round(item.Valor_Unitario_Bruto_Tributavel, 3);
                itemNota.Valor_Total = Math.Round(item.Valor_Total_Bruto_Tributavel, 2);
                itemNota.Valor_Total_Desconto = Math.Round(item.Valor_Total_Desconto, 2);
                itemNota.Valor_Total_Liquido = Math.Round(item.Valor_Total_Liquido_Tributavel, 2);
                itemNota.Valor_Unitario_Liquido = Math.Round(item.Valor_Unitario_Liquido_Tributavel, 3);
                // The discount percentage comes from the liquid and gross totals set just above.
                // Example: gross 50.00 and liquid 45.00 give 100 − 90.000 = 10.000. It uses the
                // liquid value before the overwrite with totalItem at the end of the loop.
                itemNota.Percentual_Desconto = 100 - Math.Round(itemNota.Valor_Total_Liquido*100/itemNota.Valor_Total, 3);
                itemNota.Valor_Total_Tributavel = Math.Round(item.Valor_Total_Liquido_Tributavel, 2);
                itemNota.Nota_Fiscal = notafiscal;
                itemNota.Aliquota_Interestadual_Icms_St = item.Aliquota_Interestadual_Icms_St;

                // When the product has a purchase ST base and the ICMS situation code is 60, the
                // retained ST base is the unit purchase base times the commercial quantity. The
                // rate is the internal outgoing rate of the customer's state, or the branch's
                // state when there is no customer. The retained value is the unit purchase ST
                // times the quantity, rounded.
                if (item.Produto_Variacao.Produto.Valor_Unitario_Bc_Icms_St_Compra > 0 &&
                    itemNota.Situacao_Tributaria_Icms.Codigo_Situacao_Tributaria.Equals("60"))
                {
                    itemNota.Valor_Bc_Icms_St_Retido = item.Produto_Variacao.Produto.Valor_Unitario_Bc_Icms_St_Compra*
                                                       item.Quantidade_Comercial;
                    itemNota.Aliquota_Icms_St = FIS_TributacaoRN.RetornaAliquotaInternaSaida(session,
                        notafiscal.Pessoa != null ? notafiscal.Pessoa.Cidade.Uf.Uf : notafiscal.Filial.Cidade.Uf.Uf);
                    itemNota.Valor_Icms_St_Retido = Math.Round(item.Produto_Variacao.Produto.Valor_Unitario_Icms_St_Compra * item.Quantidade_Comercial, 2);
                }

                // For final consumers with situation code 60, effective ICMS is filled in. Model
                // 65 always uses the branch's state; other models use the customer's state or the
                // branch's. Example: base 100.00 at rate 18 gives 100.00 × 0.18 = 18.00.
                if (notafiscal.ConsumidorFinal && itemNota.Situacao_Tributaria_Icms.Codigo_Situacao_Tributaria.Equals("60"))
                {
                    var UFCliente = "";
                    if (notafiscal.Modelo_Documento_Fiscal.Codigo_Modelo_Documento_Fiscal == "65")
                    {
                        UFCliente = notafiscal.Filial.Cidade.Uf.Uf;
                    }
                    else
                    {
                        UFCliente = notafiscal.Pessoa != null ? notafiscal.Pessoa.Cidade.Uf.Uf : notafiscal.Filial.Cidade.Uf.Uf;
                    }
                    itemNota.Perc_Icms_Efetivo = FIS_TributacaoRN.RetornaAliquotaInternaSaida(session, UFCliente);
                    itemNota.Valor_Bc_Icms_Efetivo = Math.Round(item.Valor_Total_Liquido_Comercial, 2);
                    itemNota.Valor_Icms_Efetivo = Math.Round(itemNota.Valor_Bc_Icms_Efetivo*(itemNota.Perc_Icms_Efetivo/100), 2);
                }
                
                // The item hash is total|quantity. The quantity has both dot and comma removed, so
                // 2.5 becomes "250" in either culture, while the total has only commas removed.
                var strHash = string.Format("{0}|{1}",
                    itemNota.Valor_Total.ToString("0.00").Replace(",", ""),
                    itemNota.Quantidade_Primaria.ToString("0.00").Replace(".", "").Replace(",", ""));

                itemNota.Hash_Md5 = CriptografiaHelper.GeraHashMD5(strHash);

                // The poverty fund calculation and the CEST lookup run after the tax fields above
                // are set, since they work on this item.
                FIS_Item_Nota_FiscalRN.CalcularFundoPobreza(session, itemNota);

                itemNota.CEST = LGT_Ncm_CestRN.ConsultaCEST(session, item.Produto_Variacao.Produto);

                // The first item receives its share plus the remainder of each extra; the
                // remainders are then zeroed so later items get only the even share, and the item
                // values sum back to the note totals.
                itemNota.Valor_Frete = Math.Round(valorUniFrete + saldoUniFrete, 2);
                saldoUniFrete = 0;

                itemNota.Valor_Seguro = Math.Round(valorUniSeguro + saldoUniSeguro, 2);
                saldoUniSeguro = 0;

                itemNota.Valor_Outras_Despesas_Acessorias = Math.Round(valorUniOutros + saldoUniOutros, 2);
                saldoUniOutros = 0;

                // Complementary item text is generated before the item is added to the note's item
                // collection.
                FIS_Informacao_Complementar_Nf_ConfigRN.CriarInformaçãoAdicionalNotaItem(session, item, itemNota);
                notafiscal.AdicionarItemNotaFiscal(itemNota);

                // The NCM id has its dots removed and is parsed to an int; a value that does not
                // parse is looked up as 0 in the tax table.
                var ncm = itemNota.Produto.Ncm.Id_Ncm.Replace(".", "");
                var codigoNcm = 0;
                int.TryParse(ncm, out codigoNcm);
                decimal percNacionalIBPT = 0;
                decimal percEstIBPT = 0;
                FIS_Impostos_IbptRN.ConsultarAliquotaImposto(session, codigoNcm, out percNacionalIBPT, out percEstIBPT);

                // The sale value used for the tax estimate is unit × commercial quantity −
                // discount + freight + insurance + other expenses.
                decimal totalItem = (itemNota.Valor_Unitario*itemNota.Quantidade_Secundaria) -
                            itemNota.Valor_Total_Desconto;
                decimal valorVenda = totalItem + itemNota.Valor_Frete + itemNota.Valor_Seguro +
                                     itemNota.Valor_Outras_Despesas_Acessorias;

                // Running weighted percentages. Example: item 1 sells 100.00 at 10% national,
                // giving 10.00 and 10%. Item 2 sells 50.00 at 20%, giving another 10.00, so the
                // total is 20.00 over 150.00 = 13.33%. The check skips the division while the
                // running total is not positive.
                totTemp = Math.Round(totTemp + valorVenda, 2);
                if (totTemp > 0)
                {
                    valorTotal_Nasc_IBPT = valorTotal_Nasc_IBPT + (valorVenda*(percNacionalIBPT/100));
                    percTotal_Nasc_IBPT = (valorTotal_Nasc_IBPT/totTemp)*100;

                    valorTotal_Est_IBPT = valorTotal_Est_IBPT + (valorVenda*(percEstIBPT/100));
                    percTotal_Est_IBPT = (valorTotal_Est_IBPT/totTemp)*100;
                }
                // The note item's liquid total is replaced by the commercial-based total after
                // everything above has read the earlier value; since the item is already attached
                // to the note, the note sees this value.
                itemNota.Valor_Total_Liquido = totalItem;
            }
        }

        /// <summary>
        /// Creates one note payment per operation payment and, when the payment kind maps to a
        /// configured financial document type, an unpaid invoice linked to it. Without payments
        /// nothing is written.
        /// </summary>
        private static void ProcessarOperacao_PagamentosFaturas(ISession session, FIS_Nota_Fiscal notaFiscal,
            IQueryable<OPR_Operacao_Pagamento> qryPagamentosOperacao)
        {
            if (qryPagamentosOperacao.Count() == 0)
            {
                return;
            }

            short Id_TipoDocumentoFinanceiro = 0;
            // Invoice sequence advances only when an invoice is actually created. So with cash,
            // card and pending-credit payments and both types configured, the card invoice is 1
            // and the pending one is 2.
            short sequencia = 0;
            //Gerar pago
            foreach (var pagamento in qryPagamentosOperacao)
            {
                var pagamentoNota = new FIS_Pagamento_Nota_Fiscal();
                pagamentoNota.Indicador_Forma_Pagamento = IndicadorFormaPagamento.PagamentoAvista;
                pagamentoNota.Nota_Fiscal = notaFiscal;
                pagamentoNota.Valor_Pagamento = pagamento.Valor;
                // Reset for every payment so a document type from the previous payment never
                // carries over.
                Id_TipoDocumentoFinanceiro = 0;

                // Company configuration is read once per payment to fetch the document type to use
                // for cards, cheques and pending credit.
                EMP_Configuracao_Empresa empresaConfigs = session.Query<EMP_Configuracao_Empresa>()
                    .Where(x => x.Id_Empresa == notaFiscal.Filial.Empresa.Id_Empresa).FirstOrDefault();

                // Credit card, cheque and pending credit become deferred and take their document
                // type from the configuration, or 0 when it is not set. Cash and debit stay
                // immediate without a document type, and unknown codes become no payment.
                switch (pagamento.Meio_Pagamento)
                {
                    case 1: //Dinheiro
                        pagamentoNota.Meio_Pagamento = MeioPagamento.Dinheiro;
                        break;
                    case 4: //Cartão
                        pagamentoNota.Meio_Pagamento = MeioPagamento.CartaoCredito;
                        Id_TipoDocumentoFinanceiro = empresaConfigs.Id_Tipo_Documento_Financeiro_Cartao_Credito.HasValue ? empresaConfigs.Id_Tipo_Documento_Financeiro_Cartao_Credito.Value : (short)0;
                        pagamentoNota.Indicador_Forma_Pagamento = IndicadorFormaPagamento.PagamentoAprazo;
                        break;
                    case 5:
                        pagamentoNota.Meio_Pagamento = MeioPagamento.CartaoDebio;
                        break;
                    case 2: //Cheques
                        Id_TipoDocumentoFinanceiro = empresaConfigs.Id_Tipo_Documento_Financeiro_Cheque.HasValue ? empresaConfigs.Id_Tipo_Documento_Financeiro_Cheque.Value : (short)0;
                        pagamentoNota.Indicador_Forma_Pagamento = IndicadorFormaPagamento.PagamentoAprazo;

                        pagamentoNota.Meio_Pagamento = MeioPagamento.Cheque;
                        break;
                    case 6: // Pendencia
                        pagamentoNota.Indicador_Forma_Pagamento = IndicadorFormaPagamento.PagamentoAprazo;
                        pagamentoNota.Meio_Pagamento = MeioPagamento.CreditoLoja;
                        Id_TipoDocumentoFinanceiro = empresaConfigs.Id_Tipo_Documento_Financeiro_Pendencia.HasValue ? empresaConfigs.Id_Tipo_Documento_Financeiro_Pendencia.Value : (short) 0;
                        break;
                    default:
                        pagamentoNota.Meio_Pagamento = MeioPagamento.SemPagamento;
                        break;
                }

                pagamentoNota.Cnpj_Credenciadora_Cartao = "";
                pagamentoNota.Codigo_Autorizacao = pagamento.Codigo_Autorizacao;
                // The payment is saved before the invoice so the invoice can reference it.
                session.Save(pagamentoNota);

                // An invoice is created only for a positive document type, which means cash,
                // debit, unknown codes and unconfigured types produce a payment row with no
                // invoice.
                if (Id_TipoDocumentoFinanceiro > 0)
                {
                    sequencia++;

                    FIS_Fatura_Nota_Fiscal fatura = new FIS_Fatura_Nota_Fiscal();
                    fatura.Nota_Fiscal = notaFiscal;
                    fatura.Data_Vencimento = pagamento.Data_Vencimento;
                    fatura.Valor = pagamento.Valor;
                    fatura.Pago = false;
                    fatura.Sequencia_Fatura_Nota_Fiscal = sequencia;
                    fatura.Pagamento_Nota_Fiscal = pagamentoNota;
                    fatura.Id_Tipo_Documento_Financeiro = Id_TipoDocumentoFinanceiro;
                    session.SaveOrUpdate(fatura);

                    // Added to the note's collection as well, so CriarNFe can number the invoices
                    // without another query.
                    notaFiscal.FaturasNotaFiscal.Add(fatura);
                }
            }
        }

        /// <summary>
        /// Sends a saved note for authorization and records the outcome. It validates the service
        /// URLs and certificate, assigns a number on first use, deletes any earlier NFe record
        /// linked to the note and builds a new one. Then it transmits, stores the XML files,
        /// queries the receipt and maps the returned code onto the note status. Anything but code
        /// 100 ends in an exception after the status is saved.
        /// </summary>
        public static void TransmitirNFe(FIS_Nota_Fiscal nota)
        {
            try
            {
                var notaFiscal = repositorio.Retorna<FIS_Nota_Fiscal>(nota.Id_Nota_Fiscal);

                var configuracaoFilial = repositorio.Consulta<FIL_Configuracao_Filial>(
                    x => x.Id_Filial == notaFiscal.Filial.Id_Filial).FirstOrDefault();


                // The branch's state abbreviation is parsed as a name of the IBGE state enum;
                // Enum.Parse throws if the abbreviation is not a member name.
                var ufIBGE = (SelreNex.Dominio.Enumerados.Tipo_Cod_Estados_IBGE) Enum.Parse(typeof (SelreNex.Dominio.Enumerados.Tipo_Cod_Estados_IBGE),
                    notaFiscal.Filial.Cidade.Uf.Uf);

                // Falls back to the homologation environment when the branch has no environment
                // configured.
                var ambiente = (Tipo_AmbienteNFe) (configuracaoFilial.Ambiente ?? AmbienteNFe.Homologacao);
                SelreNex.Dominio.Enumerados.TipoVersaoLayout versao = (SelreNex.Dominio.Enumerados.TipoVersaoLayout) configuracaoFilial.Versao_Layout_NFe;
                string urlAutorizacao = string.Empty;
                string urlRetAutorizacao = string.Empty;

                // Model 65 uses the NFC-e service table, which also takes the layout version;
                // other models use the NF-e table.
                if (notaFiscal.Modelo_Documento_Fiscal.Codigo_Modelo_Documento_Fiscal.Equals("65"))
                {
                    urlAutorizacao = NFCe_WebServices.Retorna_URLAutorizacao(ufIBGE, ambiente, versao);
                    urlRetAutorizacao = NFCe_WebServices.Retorna_URLAutorizacaoRetorno(ufIBGE, ambiente);
                }
                else
                {
                    urlAutorizacao = NFe_WebServices.Retorna_URLAutorizacao(ufIBGE, ambiente);
                    urlRetAutorizacao = NFe_WebServices.Retorna_URLAutorizacaoRetorno(ufIBGE, ambiente);
                }
                if (string.IsNullOrEmpty(urlAutorizacao))
                {
                    throw new Exception("Web Service de Recepção inválido.");
                }

                if (string.IsNullOrEmpty(urlRetAutorizacao))
                {
                    throw new Exception("Web Service de Retorno Recepção inválido.");
                }

                var certificado = FIS_Certificado_DigitalRN.RetornaCertificadoDigital(notaFiscal.Filial);

                if (certificado == null)
                {
                    throw new Exception("Certificado digital não encontrado.");
                }

                // The number is taken from the series counter only while the NSU is 0, so a
                // retransmission keeps the number it already received; the document number is set
                // equal to the NSU.
                if (notaFiscal.Nsu == 0)
                {
                    notaFiscal.Nsu = FIS_Serie_Documento_FiscalRN.Consultar_e_Atualizar_NSU(
                        notaFiscal.Modelo_Documento_Fiscal.Id_Modelo_Documento_Fiscal,
                        notaFiscal.Serie_Documento_Fiscal.Id_Serie_Documento_Fiscal);

                    notaFiscal.Numero_Documento_Fiscal = notaFiscal.Nsu;
                }

                // When the note already points at an NFe record, its referenced documents, XML
                // authorizations and the record itself are deleted, so the rebuild below starts
                // from an empty record.
                if (notaFiscal.Id_SELRENEX.HasValue)
                {
                    foreach (var item in repositorio.Consulta<NFe_Referenciada>(x => x.NFe.Id == notaFiscal.Id_SELRENEX))
                    {
                        repositorio.Exclui<NFe_Referenciada>(item);
                    }


                    foreach (var item in repositorio.Consulta<NFe_Autorizado_Xml>(x => x.NFe.Id == notaFiscal.Id_SELRENEX))
                    {
                        repositorio.Exclui<NFe_Autorizado_Xml>(item);
                    }

                    var NFE = repositorio.Retorna<NFe>((int) notaFiscal.Id_SELRENEX);
                    if (NFE != null)
                        repositorio.Exclui<NFe>(NFE);
                }

                // CriarNFe also saves the new NFe and links its id to the note.
                var nfe = CriarNFe(notaFiscal, configuracaoFilial, notaFiscal.Modelo_Documento_Fiscal);

                if (notaFiscal.Modelo_Documento_Fiscal.Codigo_Modelo_Documento_Fiscal.Equals("65"))
                {
                    bool Sefaz_Indisponivel = false;
                    new NFE_Envio(repositorio.RepositorioSession).TransmitirNFCe(nfe, certificado, urlAutorizacao, 0, "", out Sefaz_Indisponivel);
                }
                else
                {
                    new NFE_Envio(repositorio.RepositorioSession).TransmitirNFe(nfe, certificado, urlAutorizacao, "");
                }

                // The sent XML is stored before the receipt check, so it is kept even when the
                // transmission returns no receipt.
                SalvarXmlNFe(nfe, TipoXml.Envio);

                // An empty receipt number is treated as a failed transmission, and the service's
                // reason is included in the exception message.
                if (string.IsNullOrEmpty(nfe.NumeroRecibo))
                {
                    throw new Exception("A NF-e não foi transmitida, verifique a conexão com a internet. Ou contate o Suporte. Msg: " + nfe.Motivo);
                }

                new ConsultaReciboNFe(repositorio.RepositorioSession).ConsultaReciboNFE(nfe, certificado,urlRetAutorizacao);

                SalvarXmlNFe(nfe, TipoXml.ConsultaReciboRet);

                // The returned code, reason, access key and NFe id are copied to the note and
                // saved before the code is examined.
                notaFiscal.NFe_Cod_Motivo = nfe.CodMotivo;
                notaFiscal.NFe_Motivo = nfe.Motivo;
                notaFiscal.Chave_Documento_Fiscal = nfe.Ide_ChaveAcessoNFe;
                notaFiscal.Id_SELRENEX = nfe.Id;

                repositorio.Salva<FIS_Nota_Fiscal>(notaFiscal);

                // Code 100 leads to distribution processing, marks the note as authorized, keeps
                // the protocol when one was returned and stores the distribution XML.
                if (nfe.CodMotivo.Equals("100"))
                {
                    new DitribuicaoNFE(repositorio.RepositorioSession).ProcessarDocumentoParaDistribuicao(nfe, "");
                    nfe.Situacao = 2;
                    notaFiscal.Status_Nfe = StatusNfe.UsoAutorizado;

                    if (!string.IsNullOrEmpty(nfe.Protocolo))
                    {
                        notaFiscal.Protocolo_Autorizacao_Nfe = nfe.Protocolo;
                    }

                    SalvarXmlNFe(nfe, TipoXml.Distribuicao);
                }
                else if (nfe.CodMotivo.Equals("105"))
                {
                    notaFiscal.Status_Nfe = StatusNfe.EmProcessamento;
                    repositorio.Salva<FIS_Nota_Fiscal>(notaFiscal);
                    throw new Exception("NF-e em processamento pela Sefaz, aguarde alguns instantes e tente efetuar a consulta.");
                }
                else
                {
                    notaFiscal.Status_Nfe = StatusNfe.AutorizacaoRejeitada;
                    repositorio.Salva<FIS_Nota_Fiscal>(notaFiscal);
                    throw new Exception("NF-e não processada pela Sefaz. Mensagem do erro: " + nfe.Motivo);
                }
            }
            catch (Exception excp)
            {
                throw excp;
            }
        }

        /// <summary>
        /// Runs the post-issue steps for an existing note in one transaction: stock movement,
        /// financial invoices when the note asks for them, and loyalty points. Only a failure rolls
        /// back and closes the session before rethrowing.
        /// </summary>
        public static void ProcessarNFe(FIS_Nota_Fiscal nota)
        {
            var session = repositorio.RepositorioSession;
            using (var transaction = session.BeginTransaction())
            {
                try
                {
                    var notaFiscal = session.Query<FIS_Nota_Fiscal>().Where(x => x.Id_Nota_Fiscal == nota.Id_Nota_Fiscal).FirstOrDefault();

                    // Stock is processed for every note; invoices only when
                    // Gerar_Integracao_Financeiro is true.
                    ERP.API.RegraDeNegocio.Regras.Logistica.EstoqueRN.Processar_Estoque_NotaFiscal(session, notaFiscal);

                    if (notaFiscal.Gerar_Integracao_Financeiro)
                    {
                        FaturamentoRN.Processar_Faturas_NotaFiscal(session, notaFiscal);
                    }

                    //Ajustar ponto de fidelidade do cliente, caso a nota envolva um pagamento com fidelidade
                    var fidelidade = ParametroHelper.RetornaValorBool("habilitar_programa_fidelidade");
                    // Points are added only when the loyalty parameter is true, the note has a
                    // customer and no history row exists yet for this note and customer, so
                    // processing the same note twice does not score it twice. The amount passed is
                    // the items total.
                    if (fidelidade.HasValue && fidelidade == true && notaFiscal.Pessoa != null && session.Query<PES_Pessoa_Historico_Pontuacao>().Where(x => x.Nota_Fiscal == notaFiscal && x.Pessoa == notaFiscal.Pessoa).FirstOrDefault() == null)
                    {
                        FidelidadeRN.AtualizarHistoricoPontuacaoCliente(
                                    session,
                                    notaFiscal.Pessoa.Id_Entidade,
                                    notaFiscal.Filial.Id_Filial,
                                    TipoUsoFidelidade.CompraCliente,
                                    -1,
                                    notaFiscal.Id_Nota_Fiscal,
                                    notaFiscal.Valor_Total_Itens, 0);
                    }

                    // Pending changes are flushed before commit so they are written inside this
                    // transaction.
                    session.Flush();
                    transaction.Commit();
                }
                catch (Exception excp)
                {
                    transaction.Rollback();
                    session.Close();
                    throw excp;
                }
            }
            
        }

        private void ExcluirSelreNex(FIS_Nota_Fiscal notaFiscal, NFe nfe)
        {
            if ((notaFiscal.Id_SELRENEX ?? -1) == -1)
            {
                if (nfe == null)
                {
                    return;
                }

                var idNfe = nfe.Id;
            }
        }

        /// <summary>
        /// Builds the NFe record from the note in a fixed order: identification, issuer, recipient,
        /// items, then invoices for model 55 only, carrier and payments. It rejects complementary
        /// text over 5000 characters, saves the record, links its id to the note and saves the
        /// note. Authorized-XML entries are added last because they reference the saved record.
        /// </summary>
        private static NFe CriarNFe(FIS_Nota_Fiscal notaFiscal, FIL_Configuracao_Filial configuracaoFilial,
            FIS_Modelo_Documento_Fiscal modeloDocumentoFiscal)
        {
            var nfe = new NFe();

            NFE_AdicionarDadosNota(nfe, notaFiscal, configuracaoFilial, modeloDocumentoFiscal);
            NFE_AdicionarDadosEmitente(nfe, notaFiscal, configuracaoFilial);
            NFE_AdicionarDadosDestinatario(nfe, notaFiscal);
            NFE_AdicionarDadosItens(nfe, notaFiscal, configuracaoFilial);

            if (notaFiscal.Modelo_Documento_Fiscal.Codigo_Modelo_Documento_Fiscal.Equals("55")) //Fatura / Duplicatas
            {
                NFE_AdicionarDadosFaturas(nfe, notaFiscal);
            }
            
            NFE_AdicionarDadosTransportador(nfe, notaFiscal);
            NFE_AdicionarDadosPagamento(nfe, notaFiscal);

            if (nfe.Info_Complementares.Length > 5000)
            {
                throw new Exception("Informações complementares da nota superior ao permitido. ");
            }
            repositorio.Salva<NFe>(nfe);

            notaFiscal.Id_SELRENEX = nfe.Id;

            repositorio.Salva<FIS_Nota_Fiscal>(notaFiscal);

            NFE_AdicionarAutorizadosXML(nfe, notaFiscal);
            return nfe;
        }

        /// <summary>
        /// Stores one XML file of the NFe in the database. The file path is picked by the XML kind,
        /// and the existing row for the same access key and kind is reused or a new one created.
        /// The XML is loaded, its version 1.0 declaration removed when the encoding is UTF-8 or
        /// ISO-8859-1, and the document saved. A missing file, or a kind with no case, saves
        /// nothing; any error is rethrown with the original message appended.
        /// </summary>
        private static void SalvarXmlNFe(NFe nfe, TipoXml tipoXml)
        {
            try
            {
                string nomeArquivoXml = string.Empty;

                switch (tipoXml)
                {
                    case TipoXml.Envio:
                        nomeArquivoXml = nfe.XML_Envio;
                        break;
                    case TipoXml.Distribuicao:
                        nomeArquivoXml = nfe.XML_Distribuicao;
                        break;
                    case TipoXml.Cancelamento:
                        nomeArquivoXml = nfe.XML_Cancelamento;
                        break;
                    case TipoXml.Inutilizacao:
                        nomeArquivoXml = nfe.XML_Inutilizacao;
                        break;
                    case TipoXml.CartaCorrecao:
                        nomeArquivoXml = nfe.XML_CartaCorrecao;
                        break;
                    case TipoXml.ConsultaReciboRet:
                        nomeArquivoXml = nfe.XML_ConsultaSituacao_Ret;
                        break;
                }

                if (System.IO.File.Exists(nomeArquivoXml))
                {
                    var xmlNota =
                                repositorio.Consulta<FIS_NFe_Xml>(
                                    x => x.Chave_NFe == nfe.Chave && x.Tipo_Xml == tipoXml)
                                    .FirstOrDefault();

                    if(xmlNota == null)
                        xmlNota = new FIS_NFe_Xml();

                    var xml = new XmlDocument();
                    xml.Load(nomeArquivoXml);
                    var xmlDeclaration = xml.FirstChild;
                    // Compared in lower case against the declaration's text, so other
                    // declarations, or a first node that is not the declaration, are kept as they
                    // are.
                    if (xmlDeclaration.InnerText.ToLower() == "version=\"1.0\" encoding=\"utf-8\"" || xmlDeclaration.InnerText.ToLower() == "version=\"1.0\" encoding=\"iso-8859-1\"")
                    {
                        xml.RemoveChild(xmlDeclaration);
                    }
                    xmlNota.Chave_NFe = nfe.Chave;
                    xmlNota.Modelo_NFe = nfe.Ide_ModeloDocumento;
                    xmlNota.Tipo_Xml = tipoXml;
                    xmlNota.Xml_NFe = xml;
                    repositorio.Salva(xmlNota);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Não foi possível salvar o arquivo xml no banco de dados. Mensagem do erro: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the identification part of the NFe from the note and the branch configuration.
        /// State and city IBGE codes that do not parse become 0. Dates not used by this flow are
        /// set to a fixed early date.
        /// </summary>
        private static void NFE_AdicionarDadosNota(NFe nfe, FIS_Nota_Fiscal notaFiscal,
            FIL_Configuracao_Filial configuracaoFilial, FIS_Modelo_Documento_Fiscal modeloDocumentoFiscal)
        {
            nfe.Ide_Ambiente = (int) (configuracaoFilial.Ambiente ?? 0);

            int codigoIBGE;
            codigoIBGE = int.TryParse(notaFiscal.Filial.Cidade.Id_Ibge, out codigoIBGE) ? codigoIBGE : 0;

            nfe.Ide_CodMunicipioGerador = codigoIBGE;

            int codigoUfIBGE;
            codigoUfIBGE = int.TryParse(notaFiscal.Filial.Cidade.Uf.Id_Ibge, out codigoUfIBGE) ? codigoUfIBGE : 0;

            nfe.Ide_CodUFEmitente = codigoUfIBGE;
            nfe.DataHoraAutorizacao = new DateTime(1900, 01, 01);
            nfe.Issqn_DataServico = new DateTime(1900, 1, 1);
            nfe.Ide_DataHoraEmissao = notaFiscal.Data_Hora_Emissao;
            nfe.Ide_DataHoraEntradaContig = new DateTime(1900, 1, 1);
            // The exit/entry time is never earlier than the current time: a future note time is
            // kept, otherwise the current time is used.
            nfe.Ide_DataHoraSaidaEntrada = notaFiscal.Data_Entrada_Saida > DateTime.Now ? notaFiscal.Data_Entrada_Saida : DateTime.Now;
            nfe.Ide_Final = 0;

            if (notaFiscal.ConsumidorFinal)
            {
                nfe.Ide_Final = 1;
            }

            // Purpose 1 by default, and 4 when the note type is a sale return or a return.
            nfe.Ide_FinalidadeNFe = 1;
            if (notaFiscal.Tipo_Nota_Fiscal == TipoOperacaoNotaFiscal.Devolucao_Venda
                || notaFiscal.Tipo_Nota_Fiscal == TipoOperacaoNotaFiscal.Devolucao)
                nfe.Ide_FinalidadeNFe = 4;
            nfe.Ide_ModeloDocumento = modeloDocumentoFiscal.Codigo_Modelo_Documento_Fiscal;

            // A negative presence indicator becomes 9; model 65 always uses 1, and it overrides
            // the value read here.
            nfe.Ide_Presencial = notaFiscal.Indicador_Presenca < 0 ? 9 : notaFiscal.Indicador_Presenca;

            if (nfe.Ide_ModeloDocumento == "65")
            {
                nfe.Ide_Presencial = 1;
            }

            // Destination indicator: 1 when the customer is in the branch's state or there is no
            // customer, 2 for another state, 3 for state "EX". It is forced to 1 whenever the
            // presence indicator is 1, so every model 65 note gets 1.
            int identificadorLocal = 1;
            if (notaFiscal.Pessoa != null)
            {
                identificadorLocal = notaFiscal.Filial.Cidade.Uf.Uf == notaFiscal.Pessoa.Cidade.Uf.Uf ? 1 : 2;

                if (notaFiscal.Pessoa.Cidade.Uf.Uf == "EX")
                {
                    identificadorLocal = 3;
                }
            }

            if (nfe.Ide_Presencial == 1)
            {
                identificadorLocal = 1;
            }

            nfe.Ide_IdentLocalDestino = identificadorLocal;

            // A series code that does not parse gives series 0; with no series the field is not
            // set.
            if (notaFiscal.Serie_Documento_Fiscal != null)
            {
                var codigo = 0;
                int.TryParse(notaFiscal.Serie_Documento_Fiscal.Codigo_Serie_Documento_Fiscal, out codigo);
                nfe.Ide_Serie = codigo;
            }

            nfe.Ide_NumeroNF = notaFiscal.Nsu;
            nfe.Ide_ProcessoNFe = 0;
            nfe.Ide_TipoEmissao = 1;

            // Model 65 uses print type 4; other models use the branch's print format or 1 when
            // none is configured.
            if (modeloDocumentoFiscal.Codigo_Modelo_Documento_Fiscal.Equals("65")) //NFC-e
            {
                nfe.Ide_TipoImpressao = 4;
            }
            else
            {
                nfe.Ide_TipoImpressao = configuracaoFilial.Formato_Impressao.HasValue ? (int) configuracaoFilial.Formato_Impressao : 1;
            }

            // Entry maps to 0 and exit to 1; other operation values leave the field unset.
            switch (notaFiscal.Operacao)
            {
                case OperacaoNotaFiscal.Entrada:
                    nfe.Ide_TipoOperacao = 0;
                    break;
                case OperacaoNotaFiscal.Saida:
                    nfe.Ide_TipoOperacao = 1;
                    break;
            }

            nfe.Ide_VersaoProcesso = "Lansazo 3";

            // Counts the duplicatas already on nfe when this runs; within CriarNFe this step comes
            // before NFE_AdicionarDadosFaturas.
            nfe.Ide_IndicadorFormaPgto = nfe.Duplicatas.Count > 0 ? 1 : 0;

            nfe.Ide_NaturezaOperacao = notaFiscal.DescricaoNOP;

            //montar o campo dados complementares
            var infoComplementar = new StringBuilder();
            // Non-blank complementary texts are trimmed and joined with line breaks. The line
            // breaks are then turned into spaces and special characters removed, and CriarNFe
            // checks the 5000-character limit on the result.
            foreach (var item in notaFiscal.InformacoesComplementares)
            {
                if (item.Texto != null && !string.IsNullOrEmpty(item.Texto.Trim()))
                {
                    infoComplementar.AppendLine(item.Texto.Trim());
                }
            }

            nfe.Info_Complementares = infoComplementar.ToString().Trim();
            nfe.Info_Complementares = nfe.Info_Complementares.Replace(System.Environment.NewLine," ");
            nfe.Info_Complementares = SelreNex.Dominio.Util.Texto.RemoverCaracteresEspeciais(nfe.Info_Complementares);

            nfe.Lansazo_Enquadramento_SN = (short) (configuracaoFilial.Enquadramento_Simples_Nacional ?? 0);

            // Dados de controle - CSC - Token ID para a geração do QR Code
            
            FIL_Filial filial = repositorio.Retorna<FIL_Filial>(configuracaoFilial.Id_Filial);

            // The QR-code token and its id come from the branch record loaded by the
            // configuration's branch id.
            nfe.CSC = filial.CSC;
            nfe.Id_CSC = filial.Id_CSC;
        }

        /// <summary>
        /// Copies the branch's identity, address and contact data into the issuer fields, keeping
        /// only digits in CNPJ and registrations and removing special characters from text. Codes
        /// or DDD that do not parse become 0, and the tax regime is 0 when not configured.
        /// </summary>
        private static void NFE_AdicionarDadosEmitente(NFe nfe, FIS_Nota_Fiscal notaFiscal,
            FIL_Configuracao_Filial configuracaoFilial)
        {
            nfe.Emit_Bairro = Texto.RemoverCaracteresEspeciais(notaFiscal.Filial.Bairro);
            nfe.Emit_CEP = notaFiscal.Filial.Cep;

            nfe.Emit_CNPJ = Texto.RemoverCaracteresNaoNumericos(notaFiscal.Filial.Cnpj);
            nfe.Emit_CodigoRegimeTributario = configuracaoFilial.Codigo_Regime_Tributario.HasValue ? (int) configuracaoFilial.Codigo_Regime_Tributario : 0;

            int codigoIBGE;
            codigoIBGE = int.TryParse(notaFiscal.Filial.Cidade.Id_Ibge, out codigoIBGE) ? codigoIBGE : 0;

            nfe.Emit_CodMunicipio = codigoIBGE;

            int codigoPaisIBGE;
            codigoPaisIBGE = int.TryParse(notaFiscal.Filial.Cidade.Uf.Pais.Id_Ibge, out codigoPaisIBGE) ? codigoPaisIBGE : 0;

            nfe.Emit_CodPais = codigoPaisIBGE;

            nfe.Emit_Complemento = Texto.RemoverCaracteresEspeciais(notaFiscal.Filial.Complemento);

            int ddd;
            ddd = int.TryParse(notaFiscal.Filial.Fone1_Ddd, out ddd) ? ddd : 0;

            nfe.Emit_DDD = ddd;
            nfe.Emit_Telefone = notaFiscal.Filial.Fone1_Numero;

            nfe.Emit_InscricaoEstadual = SelreNex.Dominio.Util.Texto.RemoverCaracteresNaoNumericos(notaFiscal.Filial.Ie);
            nfe.Emit_InscricaoMunicipal = SelreNex.Dominio.Util.Texto.RemoverCaracteresNaoNumericos(notaFiscal.Filial.Im);

            nfe.Emit_NomeMunicipio = Texto.RemoverCaracteresEspeciais(notaFiscal.Filial.Cidade.Nome);
            nfe.Emit_Logradouro = Texto.RemoverCaracteresEspeciais(notaFiscal.Filial.Logradouro);
            nfe.Emit_NomeFantasia = Texto.RemoverCaracteresEspeciais(notaFiscal.Filial.Nome_Fantasia);
            nfe.Emit_NomeRazaoSocial = Texto.RemoverCaracteresEspeciais(notaFiscal.Filial.Razao_Social);
            nfe.Emit_Numero = notaFiscal.Filial.Endereco_Numero;
            nfe.Emit_SiglaUF = notaFiscal.Filial.Cidade.Uf.Uf;

            nfe.Emit_Email = notaFiscal.Filial.Email;
            nfe.Emit_Site = notaFiscal.Filial.Site;
        }

        /// <summary>
        /// Fills the recipient fields only when the note has a customer; otherwise the NFe gets no
        /// recipient data at all. The registration indicator starts at 9 and is replaced by the
        /// legal entity's indicator, or by the individual's only when that individual has a state
        /// registration.
        /// </summary>
        private static void NFE_AdicionarDadosDestinatario(NFe nfe, FIS_Nota_Fiscal notaFiscal)
        {
            int indicadorIE = 9;
            if (notaFiscal.Pessoa != null)
            {
                switch (notaFiscal.Pessoa.Tipo_Entidade)
                {
                    case TipoPessoa.PessoaJuridica:
                        var pes_pessoa_juridica = notaFiscal.Pessoa.PessoaJuridica;

                        nfe.Dest_CNPJ = Texto.RemoverCaracteresNaoNumericos(pes_pessoa_juridica.Cnpj);
                        var ie = Texto.RemoverCaracteresNaoNumericos(pes_pessoa_juridica.Ie);
                        // The state registration is set only when digits remain after cleaning.
                        if (!string.IsNullOrEmpty(ie))
                        {
                            nfe.Dest_InscricaoEstadual = ie;
                        }

                        indicadorIE = notaFiscal.Pessoa.PessoaJuridica.IndicadorIE;
                        break;
                    case TipoPessoa.PessoaFisica:
                        nfe.Dest_CPF = Texto.RemoverCaracteresNaoNumericos(notaFiscal.Pessoa.PessoaFisica.Cpf);

                        if (!string.IsNullOrEmpty(notaFiscal.Pessoa.PessoaFisica.Ie))
                        {
                            nfe.Dest_InscricaoEstadual = Texto.RemoverCaracteresNaoNumericos(notaFiscal.Pessoa.PessoaFisica.Ie);
                            indicadorIE = (int)notaFiscal.Pessoa.PessoaFisica.IndicadorIE;
                        }
                            
                        break;
                }
                int codigoCidadeIBGE = 0;
                int codigoPaisIBGE = 0;
                
                // The note's own city is preferred; with no city the lookup uses id 0. When that
                // lookup yields null, the customer's registered city is used instead.
                int Id_Cidade__EndEntrega = notaFiscal.Cidade != null ? notaFiscal.Cidade.Id_Cidade : 0;
                PES_Cidade cidadeEndEntrega = repositorio.Retorna<PES_Cidade>(Id_Cidade__EndEntrega);

                if (cidadeEndEntrega != null)
                {
                    int.TryParse(cidadeEndEntrega.Id_Ibge, out codigoCidadeIBGE);
                    int.TryParse(cidadeEndEntrega.Uf.Pais.Id_Ibge, out codigoPaisIBGE);
                    nfe.Dest_NomeMunicipio = cidadeEndEntrega.Nome;
                    nfe.Dest_NomePais = cidadeEndEntrega.Uf.Pais.Nome;
                    nfe.Dest_SiglaUF = cidadeEndEntrega.Uf.Uf;
                }
                else
                {
                    int.TryParse(notaFiscal.Pessoa.Cidade.Id_Ibge, out codigoCidadeIBGE);
                    int.TryParse(notaFiscal.Pessoa.Cidade.Uf.Pais.Id_Ibge, out codigoPaisIBGE);
                    nfe.Dest_NomeMunicipio = notaFiscal.Pessoa.Cidade.Nome;
                    nfe.Dest_NomePais = notaFiscal.Pessoa.Cidade.Uf.Pais.Nome;
                    nfe.Dest_SiglaUF = notaFiscal.Pessoa.Cidade.Uf.Uf;
                }

                // The recipient's state abbreviation is parsed as an enum name (this throws for a
                // name that is not a member) and used to look up the branch's ST registration for
                // that state.
                var ufEmissao = (ERP.API.Dominio.Enumerados.Tipo_Cod_Estados_IBGE) Enum.Parse(typeof (ERP.API.Dominio.Enumerados.Tipo_Cod_Estados_IBGE), nfe.Dest_SiglaUF);

                var configFilial = repositorio.Consulta<FIS_Configuracao_Filial_Uf_Ie_St>(x => x.Filial.Id_Filial == notaFiscal.Filial.Id_Filial && x.Cod_Uf_IBGE == (short) ufEmissao).FirstOrDefault();
                if (configFilial != null)
                {
                    nfe.Emit_InscricaoEstadualST = configFilial.Ie_St;
                }

                nfe.Dest_CodMunicipio = codigoCidadeIBGE;
                nfe.Dest_CodPais = codigoPaisIBGE;

                int ddd;
                ddd = int.TryParse(notaFiscal.Fone_Ddd, out ddd) ? ddd : 0;

                nfe.Dest_DDD = ddd;
                nfe.Dest_Telefone = Texto.RemoverCaracteresNaoNumericos(notaFiscal.Fone_Numero);
                nfe.Dest_Email = notaFiscal.Pessoa.Email_Principal;
                nfe.Dest_IdEntidade = notaFiscal.Pessoa.Id_Entidade;
                // The cleaned and trimmed name is cut to its first 60 characters when longer.
                if (Texto.RemoverCaracteresEspeciais(notaFiscal.Pessoa.Nome).Trim().Length > 60)
                    nfe.Dest_NomeRazaoSocial = Texto.RemoverCaracteresEspeciais(notaFiscal.Pessoa.Nome).Trim().Substring(0, 60);
                else
                    nfe.Dest_NomeRazaoSocial = Texto.RemoverCaracteresEspeciais(notaFiscal.Pessoa.Nome).Trim();

                nfe.Dest_IndicadorIE = indicadorIE;
                nfe.Dest_Logradouro = Texto.RemoverCaracteresEspeciais(notaFiscal.Logradouro);
                nfe.Dest_Complemento = Texto.RemoverCaracteresEspeciais(notaFiscal.Complemento);
                nfe.Dest_Numero = notaFiscal.Numero_Endereco;
                nfe.Dest_Bairro = Texto.RemoverCaracteresEspeciais(notaFiscal.Bairro);
                nfe.Dest_CEP = notaFiscal.Cep;
                nfe.Dest_TipoEntidade = (short)notaFiscal.Pessoa.Tipo_Entidade;
            }
        }

        /// <summary>
        /// Creates one NFe item per note item, numbered from 1 in collection order. It copies
        /// product, quantity, value and all tax groups, tracking lots and import declarations with
        /// their additions, and it applies the parameters for description and product code. With no
        /// note items it returns without adding anything.
        /// </summary>
        private static void NFE_AdicionarDadosItens(NFe nfe, FIS_Nota_Fiscal notaFiscal,
            FIL_Configuracao_Filial configuracaoFilial)
        {
            if (notaFiscal.ItensNotaFiscal.Count == 0)
            {
                return;
            }

            // Model 65 always uses the branch's state; other models use the customer's state or
            // the branch's. The internal rate for that state goes to every item's interstate rate
            // when it is positive.
            var UFCliente = "";
            if (notaFiscal.Modelo_Documento_Fiscal.Codigo_Modelo_Documento_Fiscal == "65")
            {
                UFCliente = notaFiscal.Filial.Cidade.Uf.Uf;
            }
            else
            {
                UFCliente = notaFiscal.Pessoa != null ? notaFiscal.Pessoa.Cidade.Uf.Uf : notaFiscal.Filial.Cidade.Uf.Uf;
            }

            decimal percAliqInterestadual = FIS_TributacaoRN.RetornaAliquotaInternaSaida(repositorio.RepositorioSession, UFCliente);

            bool? usarDescCompleProdNota = ParametroHelper.RetornaValorBool("nfe_desc_compl_prod_danfe");

            var qtdItensNota = 0;
            foreach (var item in notaFiscal.ItensNotaFiscal)
            {
                qtdItensNota++;
                var itemNota = new NFe_Item();
                itemNota.Lansazo_IdProduto = item.Produto.Id_Produto;
                itemNota.Lansazo_IdNop = item.Nop.Id_Nop;
                itemNota.Lansazo_IdVariacao = item.Id_Variacao;
                itemNota.NumeroSequencialItem = qtdItensNota;

                int cfop = 0;
                cfop = int.TryParse(item.Nop.Cfop.Id_Cfop, out cfop) ? cfop : 0;

                itemNota.Prod_CFOP = cfop;
                // EAN fields are filled only when the item has a barcode.
                if (!string.IsNullOrEmpty(item.Codigo_Barras))
                {
                    itemNota.Prod_CodEANTrib = item.Codigo_Barras;
                    itemNota.Prod_CodigoEAN = item.Codigo_Barras;
                }
                itemNota.Prod_Descricao = item.Produto.Nome.Trim();
                // With the parameter on, the description becomes product name plus variation name.
                // In homologation the description is replaced by a fixed notice whatever the
                // parameter says.
                if(usarDescCompleProdNota.HasValue && usarDescCompleProdNota.Value)
                    itemNota.Prod_Descricao = item.Variacao.Produto.Nome.Trim() + " " + item.Variacao.Nome;

                if (nfe.Ide_Ambiente.Equals((int)AmbienteNFe.Homologacao))
                {
                    itemNota.Prod_Descricao = "NOTA FISCAL EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
                }

                itemNota.Prod_Codigo = item.Produto.Id_Produto.ToString();

                string refProduto = item.Produto.Referencia_Interna_Produto;
                // The parameter is read for every item; when it is true and the product has an
                // internal reference, that reference replaces the product id as the code.
                bool? usarRefCprod = ParametroHelper.RetornaValorBool("usar_referencia_cprod_xml");

                if (usarRefCprod.HasValue && usarRefCprod.Value == true && !string.IsNullOrEmpty(refProduto))
                    itemNota.Prod_Codigo = refProduto;

                itemNota.Prod_ValorUnitario = item.Valor_Unitario;
                itemNota.Prod_ValorTotalDesconto = Math.Round(item.Valor_Total_Desconto, 2);
                itemNota.Prod_ValorTotalProdutos = Math.Round(item.Valor_Total, 2);
                itemNota.Prod_ValorTotalFrete = Math.Round(item.Valor_Frete, 2);
                itemNota.Prod_ValorTotalSeguro = Math.Round(item.Valor_Seguro, 2);
                itemNota.Prod_ValorOutro = Math.Round(item.Valor_Outras_Despesas_Acessorias, 2);

                itemNota.Prod_UnidadeComercial = item.Sigla_Unidade_Logistica_Secundaria;
                itemNota.Prod_QuantidadeComercial = Math.Round(item.Quantidade_Secundaria, 3);
                itemNota.Prod_NCM = item.Produto.Ncm.Id_Ncm;

                itemNota.Prod_IndicadorTotal = 1;

                itemNota.Prod_ValorUnitarioTrib = item.Valor_Unitario_Tributavel;
                itemNota.Prod_QuantidadeTributavel = Math.Round(item.Quantidade_Primaria, 3);
                itemNota.Prod_UnidadeTributavel = item.Sigla_Unidade_Logistica_Primaria;

                if (!string.IsNullOrEmpty(item.Produto.Unidade_Tributavel))
                {
                    itemNota.Prod_UnidadeTributavel = item.Produto.Unidade_Tributavel;
                }

                // A positive taxable quantity on the product recomputes the taxable unit and
                // quantity. Example: unit 12.00 with taxable quantity 6 and 2 commercial units
                // gives 2.000 per unit and 12.000 units.
                if (item.Produto.Quantidade_Tributavel > 0)
                {
                    itemNota.Prod_ValorUnitarioTrib = Math.Round(item.Valor_Unitario / item.Produto.Quantidade_Tributavel, 3);
                    itemNota.Prod_QuantidadeTributavel = Math.Round(item.Produto.Quantidade_Tributavel * item.Quantidade_Secundaria, 3);
                }

                // Fuel data is filled only for products with an ANP code, using the same customer
                // state chosen above.
                if (!string.IsNullOrEmpty(item.Produto.Codigo_Anp))
                {
                    itemNota.Prod_Comb_CodProdANP = item.Produto.Codigo_Anp;
                    itemNota.Prod_Comb_UFCons = UFCliente;
                    itemNota.Prod_Comb_DescProdANP = item.Produto.Descricao_Anp;
                    itemNota.Prod_Comb_PercGLP = item.Produto.Percentual_GLP;
                    itemNota.Prod_Comb_PercGNI = item.Produto.Percentual_GNI;
                    itemNota.Prod_Comb_PercGNN = item.Produto.Percentual_GNN;
                    itemNota.Prod_Comb_ValorPartida = item.Produto.Valor_Partida;
                }

                int situacaoTributaria = -1;

                // For model 65 under regime code 1 the situation code comes from the branch's
                // Simples Nacional setting; without that setting it stays -1. Otherwise it comes
                // from the item's ICMS situation. A code that fails to parse becomes 0, as
                // int.TryParse sets it.
                if (nfe.Ide_ModeloDocumento.Equals("65")) //NFC-e
                {
                    if (nfe.Emit_CodigoRegimeTributario.Equals(1)) //Simples Nacional
                    {
                        if (configuracaoFilial.Situacao_Tributaria_Simples_Nacional != null)
                        {
                            var sitSN = repositorio.Retorna<FIS_Situacao_Tributaria_Simples_Nacional>(configuracaoFilial.Situacao_Tributaria_Simples_Nacional.Id_Situacao_Tributaria_Simples_Nacional);

                            int.TryParse(sitSN.Codigo_Situacao_Operacao_Simples_Nacional, out situacaoTributaria);
                        }
                    }
                    else
                    {
                        int.TryParse(item.Situacao_Tributaria_Icms.Codigo_Situacao_Tributaria, out situacaoTributaria);
                    }
                }
                else
                {
                    int.TryParse(item.Situacao_Tributaria_Icms.Codigo_Situacao_Tributaria, out situacaoTributaria);
                }

                if (item.Indicador_Escala.HasValue)
                {
                    // Only the two known scale values are mapped; anything else leaves the product
                    // field unset.
                    switch (item.Indicador_Escala)
                    {
                        case ERP.API.Dominio.Enumerados.IndicadorEscala.ProduzidoEscalaRelevante:
                            itemNota.Prod_IndicadorEscala = SelreNex.Dominio.Enumerados.IndicadorEscala.Relevante;
                            break;
                        case ERP.API.Dominio.Enumerados.IndicadorEscala.ProduzidoEscalaNaoRelevante:
                            itemNota.Prod_IndicadorEscala = SelreNex.Dominio.Enumerados.IndicadorEscala.Parcialmente;
                            break;
                    }
                }

                itemNota.Prod_CnpjFabricante = item.Cnpj_Fabricante;

                var cstsObrigatorios = new List<int> {20, 30, 40, 50, 51, 60};

                // The fiscal benefit code is sent only for the listed situation codes, taken from
                // the item when present and otherwise from the product.
                if (cstsObrigatorios.Contains(situacaoTributaria))
                {
                    itemNota.Prod_CodBeneficioFiscal =
                        !string.IsNullOrEmpty(item.Codigo_Beneficio_Fiscal) 
                        ? item.Codigo_Beneficio_Fiscal
                        : item.Produto.Codigo_Beneficio_Fiscal;
                }
                itemNota.Prod_IcmsCst = situacaoTributaria;
                itemNota.Prod_IcmsAliquota = item.Aliquota_Icms;
                itemNota.Prod_IcmsOrig = (int) item.Produto.Origem_Produto;
                itemNota.Prod_IcmsValor = item.Valor_Icms;
                itemNota.Prod_IcmsValorBC = item.Valor_Base_Calculo_Icms;
                itemNota.Prod_IcmsPercReducaoBC = item.Percentual_Red_BC_Icms;
                if (percAliqInterestadual > 0)
                    itemNota.Prod_IcmsAliquotaInterUfDest = percAliqInterestadual;

                itemNota.Prod_IcmsValorST = item.Valor_Icms_St;
                itemNota.Prod_IcmsValorBCST = item.Valor_Base_Calculo_Icms_St;
                itemNota.Prod_IcmsPercAliquotaST = item.Aliquota_Icms_St;
                itemNota.Prod_IcmsPercMargValAdST = item.Mva;
                itemNota.Prod_IcmsValorBCRetST = item.Valor_Bc_Icms_St_Retido;
                itemNota.Prod_IcmsValorRetST = item.Valor_Icms_St_Retido;
                itemNota.Prod_PercAliquotaST = item.Aliquota_Icms_St;
                itemNota.Prod_IcmsValorSubstituto = item.Valor_Icms_Substituto;
                itemNota.Prod_PercRedBCEfet = item.Perc_Red_Bc_Icms_Efetivo;
                itemNota.Prod_ValorBCEfet = item.Valor_Bc_Icms_Efetivo;
                itemNota.Prod_PercIcmsEfet = item.Perc_Icms_Efetivo;
                itemNota.Prod_ValorIcmsEfet = item.Valor_Icms_Efetivo;

                //PIS     
                var situacaoTributariaPis = 0;
                // PIS, IPI and COFINS situation codes that do not parse become -1, unlike the ICMS
                // code above.
                situacaoTributariaPis = int.TryParse(item.Situacao_Tributaria_Pis.Codigo_Situacao_Tributaria_Pis, out situacaoTributariaPis) ? situacaoTributariaPis : -1;

                itemNota.Prod_PisCst = situacaoTributariaPis;
                itemNota.Prod_PisAliq_ValorBC = item.Valor_Base_Calculo_Pis;
                itemNota.Prod_PisAliq_PercAliquota = item.Aliquota_Pis_Percentual;
                itemNota.Prod_Pis_Valor = item.Valor_Pis;

                //IPI
                var situacaoTributariaIpi = 0;
                situacaoTributariaIpi = int.TryParse(item.Situacao_Tributaria_Ipi.Codigo_Situacao_Tributaria_Ipi,
                    out situacaoTributariaIpi) ? situacaoTributariaIpi : -1;

                itemNota.Prod_IpiCST = situacaoTributariaIpi;
                itemNota.Prod_IpiAliquota = item.Aliquota_Ipi;
                itemNota.Prod_IpiValor = item.Valor_Ipi;
                itemNota.Prod_IpiValorBC = item.Valor_Base_Calculo_Ipi;
                itemNota.Prod_IpiCodEnquadra = item.Codigo_Enquadramento_Ipi;

                //COFINS
                var situacaoTributariaCofins = 0;
                situacaoTributariaCofins = int.TryParse(item.Situacao_Tributaria_Cofins.Codigo_Situacao_Tributaria_Cofins, out situacaoTributariaCofins) ? situacaoTributariaCofins : -1;

                itemNota.Prod_CofinsCst = situacaoTributariaCofins;
                itemNota.Prod_CofinsAliq_ValorBC = item.Valor_Base_Calculo_Cofins;
                itemNota.Prod_Cofins_Valor = item.Valor_Cofins;
                itemNota.Prod_CofinsAliq_PercAliquota = item.Aliquota_Cofins_Percentual;

                itemNota.Prod_IiValorBC = item.Valor_Base_Calculo_Ii;
                itemNota.Prod_IiValor = item.Valor_Ii;
                itemNota.Prod_IiValorDespAdu = item.Valor_Despesas_Aduaneiras_Ii;
                itemNota.Prod_IiValorOperFinanc = item.Valor_Iof;
                itemNota.CEST = item.CEST;

                itemNota.Prod_PercFundoCombPobreza = item.Percentual_Fundo_Pobreza;
                itemNota.Prod_ValorFundoCombPobreza = item.Valor_Fundo_Pobreza;
                itemNota.Prod_ValorBCFundoCombPobreza = item.Valor_Bc_Fundo_Pobreza;

                itemNota.Prod_ValorBCFundoCombPobrezaST = item.Valor_Bc_Fundo_Pobreza_St;
                itemNota.Prod_PercFundoCombPobrezaST = item.Percentual_Fundo_Pobreza_St;
                itemNota.Prod_ValorFundoCombPobrezaST = item.Valor_Fundo_Pobreza_St;

                itemNota.Prod_ValorBCFCPSTRet = item.Valor_Bc_Fundo_Pobreza_Ret;
                itemNota.Prod_PercFCPSTRet = item.Percentual_Fundo_Pobreza_Ret;
                itemNota.Prod_ValorFCPSTRet = item.Valor_Fundo_Pobreza_Ret;

                itemNota.Prod_Ped_Codigo = item.Pedido_Codigo;
                itemNota.Prod_Ped_SequenciaItem = item.Pedido_Sequencia_Item;

                //texto componente da informação adicional do produto
                itemNota.Lansazo_Observacao_Item = item.Informacoes_Adicionais;
                
                //Caso o Valor retido de ST seja maior que zero, complementa a observação do item
                if (itemNota.Prod_IcmsValorRetST > 0)
                {
                    // When retained ST is positive, its base and value are appended to the item's
                    // observation text, formatted with two decimals.
                    itemNota.Lansazo_Observacao_Item += string.Format(" BC do ICMS ST = R$ {0} Valor ICMS ST = {1}",
                        itemNota.Prod_IcmsValorBCRetST.ToString("n2"),
                        itemNota.Prod_IcmsValorRetST.ToString("n2"));
                }

                // Tracking lots are copied one for one and linked to the new item.
                foreach (var item_rastro in item.ItensNotaFiscalRastro)
                {
                    var rastro = new NFe_Item_Rastro();
                    rastro.NFe_Item = itemNota;
                    rastro.Codigo_Agregacao = item_rastro.Codigo_Agregacao;
                    rastro.Data_Fabricacao = item_rastro.Data_Fabricacao;
                    rastro.Data_Validade = item_rastro.Data_Validade;
                    rastro.Numero_Lote = item_rastro.Numero_Lote;
                    rastro.Quantidade_Lote = item_rastro.Quantidade_Lote;
                    itemNota.Rastreabilidade.Add(rastro);
                }

                //DECLARAÇÕES DE IMPORTAÇÃO
                var dIs = repositorio.Consulta<FIS_Item_Nota_Fiscal_Declar_Import>(
               x => x.Item_Nota_Fiscal == item);

                // Each import declaration saved for this note item is copied with its additions,
                // both linked back to their parents.
                foreach (var diItem in dIs)
                {
                    NFe_Item_Di di = new NFe_Item_Di();
                    di.NFe_Item = itemNota;

                    di.NumeroDocImportacao = diItem.Numero_Doc_Importacao;
                    di.DataRegistroDoc = diItem.Data_Registro_Doc;
                    di.LocalDesembaraco = diItem.Local_Desembaraco;
                    di.DataDesembaracoAdu = diItem.Data_Desembaraco_Adu;
                    di.UfDesembaraco = diItem.Uf_Desembaraco;
                    di.ViaTransporteInter = (SelreNex.Dominio.Enumerados.TipoViaTransporteDI)diItem.Via_Transporte_Inter;
                    di.ValorAFRMM = diItem.Valor_Afrmm;
                    di.TipoIntermediacao = (SelreNex.Dominio.Enumerados.TipoIntermedioDI)diItem.Tipo_Intermediario;
                    di.UfTerceiro = diItem.Uf_Terceiro;
                    di.CodigoExportador = diItem.Codigo_Exportador;

                    itemNota.ItensDeclaracaoImportacao.Add(di);

                    var dIsAdi = repositorio.Consulta<FIS_Item_Nota_Fiscal_Declar_Import_Adi>(
                    x => x.Item_Nota_Fiscal_Declar_Import == diItem);

                    foreach (var diItemAdi in dIsAdi)
                    {

                        NFe_Item_Di_Adi diAdi = new NFe_Item_Di_Adi();
                        diAdi.NFe_Item_Di = di;

                        diAdi.NumeroAdicao = diItemAdi.Numero_Adicao;
                        diAdi.ValorDescontoDI = diItemAdi.Valor_Desconto_Di;
                        diAdi.NumeroDraw = diItemAdi.Numero_Draw;
                        diAdi.CodigoFabEstrangeiro = diItemAdi.Codigo_Fab_Estrangeiro;

                        di.ItensDeclaracaoImportacaoAdi.Add(diAdi);
                    }
                }

                nfe.AdicionarProduto(itemNota);
            }
        }

        /// <summary>
        /// Numbers each invoice of the note as NF number/sequence, for example 1234/2, saves that
        /// number back on the invoice and adds a matching duplicata. The invoice header uses the
        /// document number, with original and net values both equal to the sum of the invoices.
        /// Without invoices nothing is filled.
        /// </summary>
        private static void NFE_AdicionarDadosFaturas(NFe nfe, FIS_Nota_Fiscal notaFiscal)
        {
            if (notaFiscal.FaturasNotaFiscal.Count == 0)
            {
                return;
            }

            foreach (var fatura in notaFiscal.FaturasNotaFiscal)
            {
                fatura.Numero_Fatura = nfe.Ide_NumeroNF.ToString() + "/" + fatura.Sequencia_Fatura_Nota_Fiscal;
                repositorio.Salva<FIS_Fatura_Nota_Fiscal>(fatura);

                NFe_Duplicata duplicata = new NFe_Duplicata();
                duplicata.Dup_NumeroDuplicata = fatura.Numero_Fatura;
                duplicata.Dup_DataVencimento = fatura.Data_Vencimento;
                duplicata.Dup_ValorDuplicata = fatura.Valor;

                nfe.AdicionarDuplicata(duplicata);
            }

            nfe.Fat_NumeroFatura = notaFiscal.Numero_Documento_Fiscal.ToString();
            nfe.Fat_ValorLiquido = notaFiscal.FaturasNotaFiscal.Sum(x => x.Valor);
            nfe.Fat_ValorOriginal = notaFiscal.FaturasNotaFiscal.Sum(x => x.Valor);
        }

        /// <summary>
        /// Adds one payment entry per payment row saved for this note. For credit and debit cards
        /// it also sets the integration type (0 when absent) and the card brand.
        /// </summary>
        private static void NFE_AdicionarDadosPagamento(NFe nfe, FIS_Nota_Fiscal notaFiscal)
        {
            var pagamentosNota = repositorio.Consulta<FIS_Pagamento_Nota_Fiscal>(x => x.Nota_Fiscal == notaFiscal);

            foreach (var pagamento in pagamentosNota)
            {
                NFe_Forma_Pagamento formaPagamento = new NFe_Forma_Pagamento();
                formaPagamento.NFe = nfe;

                formaPagamento.IndicadorFormaPagamento = (short) pagamento.Indicador_Forma_Pagamento;
                formaPagamento.Card_NumAutorizacao = pagamento.Codigo_Autorizacao;
                formaPagamento.FormaPagamento = (int) pagamento.Meio_Pagamento;
                formaPagamento.Valor = pagamento.Valor_Pagamento;
                formaPagamento.Card_Cnpj = pagamento.Cnpj_Credenciadora_Cartao;

                if (pagamento.Meio_Pagamento == MeioPagamento.CartaoCredito ||
                    pagamento.Meio_Pagamento == MeioPagamento.CartaoDebio)
                {
                    formaPagamento.Card_TipoIntegracaoPagamento = (short)(pagamento.Tipo_Integracao.HasValue ? (int)pagamento.Tipo_Integracao : 0);

                    
                    // The brand comes from the card operator's code, parsed with Int32.Parse,
                    // which throws on text that is not a number; without an operator or code the
                    // brand is 99.
                    if (pagamento.Operadora_Cartao != null && !String.IsNullOrEmpty(pagamento.Operadora_Cartao.Codigo_Nota_Fiscal))
                    {
                        formaPagamento.Card_Band = Int32.Parse(pagamento.Operadora_Cartao.Codigo_Nota_Fiscal);
                    }
                    else
                    {
                        formaPagamento.Card_Band = 99;
                    }
                    
                    
                }

                nfe.AdicionarFormaPgto(formaPagamento);
            }
        }

        /// <summary>
        /// Copies each authorized CNPJ/CPF of the note into a saved entry pointing at the NFe, so
        /// the NFe must already be saved when this runs.
        /// </summary>
        private static void NFE_AdicionarAutorizadosXML(NFe nfe, FIS_Nota_Fiscal notaFiscal)
        {
            var autorizadosXml = repositorio.Consulta<FIS_Autorizado_Xml_Nota_Fiscal>(x => x.Nota_Fiscal.Id_Nota_Fiscal == notaFiscal.Id_Nota_Fiscal);

            foreach (var item in autorizadosXml)
            {
                NFe_Autorizado_Xml autXml = new NFe_Autorizado_Xml();
                autXml.NFe = nfe;
                autXml.CNPJ = item.CNPJ;
                autXml.CPF = item.CPF;
                repositorio.Salva<NFe_Autorizado_Xml>(autXml);
            }
        }

        /// <summary>
        /// Maps the note's freight type to the numeric mode sent in the NFe, with 9 for no charge
        /// and for unmapped values, and copies the volume data. Carrier fields are filled only when
        /// a carrier is set: CPF for individuals, or CNPJ and state registration for legal
        /// entities, then address, city, name and vehicle plate.
        /// </summary>
        private static void NFE_AdicionarDadosTransportador(NFe nfe, FIS_Nota_Fiscal notaFiscal)
        {
            short tipoFrete = 9;

            switch (notaFiscal.Tipo_Frete)

            {
                case TipoFreteNotaFiscal.PorContaEmitente:
                    tipoFrete = 0;
                    break;
                case TipoFreteNotaFiscal.PorContaDestinatarioRemetente:
                    tipoFrete = 1;
                    break;
                case TipoFreteNotaFiscal.PorContaTerceiros:
                    tipoFrete = 2;
                    break;
                case TipoFreteNotaFiscal.SemCobrancaFrete:
                    tipoFrete = 9;
                    break;
                case TipoFreteNotaFiscal.TransporteProprioPorContaRemetente:
                    tipoFrete = 3;
                    break;
                case TipoFreteNotaFiscal.TransporteProprioPorContaDestinatario:
                    tipoFrete = 4;
                    break;
                default:
                    tipoFrete = 9;
                    break;
            }

            nfe.Trans_ModoFrete = tipoFrete;
            nfe.Vol_Especie = notaFiscal.Especie;
            nfe.Vol_Marca = notaFiscal.Marca;
            nfe.Vol_Numeracao = notaFiscal.Numero;
            nfe.Vol_Quantidade = (int) notaFiscal.Quantidade;
            nfe.Vol_PesoBruto = notaFiscal.Peso_Bruto;
            nfe.Vol_PesoLiquido = notaFiscal.Peso_Liquido;

            if (notaFiscal.Entidade_Transportadora == null)
            {
                return;
            }

            switch (notaFiscal.Entidade_Transportadora.Tipo_Entidade)
            {
                case TipoPessoa.PessoaFisica:
                    nfe.Trans_CPF = Texto.RemoverCaracteresNaoNumericos(notaFiscal.Entidade_Transportadora.PessoaFisica.Cpf);
                    break;
                case TipoPessoa.PessoaJuridica:
                    nfe.Trans_CNPJ = Texto.RemoverCaracteresNaoNumericos(notaFiscal.Entidade_Transportadora.PessoaJuridica.Cnpj);
                    nfe.Trans_InscricaoEstadual = Texto.RemoverCaracteresNaoNumericos(notaFiscal.Entidade_Transportadora.PessoaJuridica.Ie);

                    break;
            }

            nfe.Trans_EnderecoCompleto = string.Format("{0} {1}", notaFiscal.Entidade_Transportadora.Logradouro, notaFiscal.Entidade_Transportadora.Numero_Endereco);
            nfe.Trans_IdEntidade = notaFiscal.Entidade_Transportadora.Id_Entidade;
            nfe.Trans_NomeMunicipio = notaFiscal.Entidade_Transportadora.Cidade.Nome;
            nfe.Trans_NomeRazaoSocial = notaFiscal.Entidade_Transportadora.Nome;
            nfe.Trans_SiglaUF = notaFiscal.Entidade_Transportadora.Cidade.Uf.Uf;
            nfe.Trans_TipoEntidade = (short)notaFiscal.Entidade_Transportadora.Tipo_Entidade;
            nfe.VeiTrans_Placa = notaFiscal.Placa_Veiculo;
            // The plate state is null when the note has none.
            nfe.VeiTrans_SiglaUF = notaFiscal.Uf_Placa_Veiculo != null ? notaFiscal.Uf_Placa_Veiculo.Uf : null;
        }
    }
}
