/*
 * Works out the fiscal data for one product line on an invoice. RetornaNopPorTipo picks an
 * operation nature (NOP) from branch configuration, company configuration or the product, then
 * swaps it for its interstate counterpart when branch and customer are in different states.
 * RetornaTributacaoProduto takes that NOP and fills a TributacaoRetorno with PIS, COFINS, IPI and
 * ICMS situations and rates, calling RetornarValoresMvaItem for MVA figures when the ICMS code
 * needs them. Every lookup goes through the NHibernate ISession passed in, and the static methods
 * keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Pessoas;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using NHibernate;
using NHibernate.Linq;
namespace ERP.API.RegraDeNegocio.Regras.Fiscal
{

    /// <summary>
    /// Result of RetornaTributacaoProduto; the MVA and ICMS-ST members stay at zero or false unless
    /// the state rule's ICMS code is 10, 70 or 90 and a customer is given.
    /// </summary>
    public class TributacaoRetorno
    {
        public FIS_Nop Nop { get; set; }
        public FIS_Regra_Tributacao Regra_Tributacao { get; set; }
        public FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms { get; set; }
        public decimal Aliquota_ICMS { get; set; }
        public FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }
        public decimal Aliquota_PIS { get; set; }
        public FIS_Situacao_Tributaria_Ipi Situacao_Tributaria_Ipi { get; set; }
        public decimal Aliquota_IPI { get; set; }
        public FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }
        public decimal Aliquota_COFINS { get; set; }
        public decimal Mva { get; set; }
        public decimal Aliquota_ICMS_ST { get; set; }
        public bool Mesmo_Estado { get; set; }
        public decimal Aliquota_Interesdadual_ICMS_ST { get; set; }
        public decimal Percentual_Red_Mva { get; set; }
    }

    public class FIS_TributacaoRN: EntidadeRN
    {
        public FIS_TributacaoRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades)
        {
        }
        
        /// <summary>
        /// Only inclusion reaches the validation helpers; update and delete return the list
        /// unchanged.
        /// </summary>
        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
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
            ValidarInformacoes();
        }

        private void ValidarAoAtualizar()
        {
            ValidarInformacoes();
        }

        #region Validações

        private void ValidarInformacoes()
        {

        }

        #endregion

        /// <summary>
        /// All outputs start at zero or false, so a missing NCM/MVA row leaves zeros rather than
        /// failing. Results come from the row matching the product's NCM and origin, the branch
        /// state as origin and the customer state as destination.
        /// </summary>
        public static void RetornarValoresMvaItem(ISession session, FIL_Filial filial, PES_Pessoa entidade, LGT_Produto produto, out decimal mva, out decimal mvaReduzido, out decimal mvaAliquota, out decimal percentualReducaoMva, out bool mesmoEstado)
        {
            mva = 0;
            mvaReduzido = 0;
            mvaAliquota = 0;
            percentualReducaoMva = 0;
            mesmoEstado = false;

            // Compares the two Uf objects with ==, not their sigla strings as the query below
            // does.
            if (filial.Cidade.Uf == entidade.Cidade.Uf)
            {
                mesmoEstado = true;
            }

            // Throws if the product has no Ncm or either city has no Uf, since those navigations
            // are dereferenced while building the query.
            FIS_Ncm_Mva ncmMva = session.Query<FIS_Ncm_Mva>().Where(x => x.Ncm.Id_Ncm == produto.Ncm.Id_Ncm && x.Sigla_Uf_Origem == filial.Cidade.Uf.Uf && x.Origem_Produto == produto.Origem_Produto && x.Sigla_Uf_Destino == entidade.Cidade.Uf.Uf).FirstOrDefault();
            if (ncmMva != null)
            {
                mva = ncmMva.Aliquota_Mva;
                mvaReduzido = ncmMva.Aliquota_Mva_Reduzida;
                mvaAliquota = ncmMva.Aliquota_Interna;

                if (mva > 0)
                {
                    // The reduction is the share of full MVA that the reduced MVA removes, as a
                    // whole percentage. Example: MVA 40 and reduced 30 gives 30*100/40 = 75, so
                    // 25. Math.Round on decimal uses banker's rounding, so 62.5 rounds to 62. The
                    // mva > 0 test avoids dividing by zero.
                    percentualReducaoMva = 100m - Math.Round(mvaReduzido * 100 / mva);
                }
            }
        }

        /// <summary>
        /// Looks for an internal rule (branch and customer both in uf) whose outgoing ICMS code is
        /// "00" and returns its outgoing rate; returns 0 when none exists. Any matching rule may be
        /// taken, since no order is applied.
        /// </summary>
        public static decimal RetornaAliquotaInternaSaida(ISession session, string uf)
        {
            FIS_Regra_Tributacao_Estado tributacaoEstado =
                session.Query<FIS_Regra_Tributacao_Estado>().Where(x => x.Uf_Filial == uf && x.Uf_Entidade == uf && x.Situacao_Tributaria_Icms_Saida.Codigo_Situacao_Tributaria == "00").FirstOrDefault();
            if (tributacaoEstado != null)
            {
                return tributacaoEstado.Aliquota_Icms_Saida;
            }

            return 0;
        }

        /// <summary>
        /// Resolves the NOP for one operation type. Most cases take the branch's NOP and, only if
        /// that is null, load the company's by id. The result may be null, for example for Perdas
        /// or when neither level is configured.
        /// </summary>
        public static FIS_Nop RetornaNopPorTipo(ISession session, LGT_Produto produto, FIL_Filial filial, PES_Pessoa entidade, TipoOperacaoNotaFiscal tipoOperacaoNotaFiscal, TipoOrigemEmissaoNfe origemEmissao)
        {
            FIL_Configuracao_Filial configFilial = session.Query<FIL_Configuracao_Filial>().Where(x => x.Id_Filial == filial.Id_Filial).FirstOrDefault();

            if (configFilial == null)
            {
                throw new RegraDeNegocioException("Não foi possível localizar as configurações fiscais da Filial.");
            }

            // Reloads the branch configuration from the database so values changed since the
            // session first loaded it are used.
            session.Refresh(configFilial);

            EMP_Configuracao_Empresa configuracaoEmpresa = session.Query<EMP_Configuracao_Empresa>().Where(x => x.Id_Empresa == filial.Empresa.Id_Empresa).FirstOrDefault();
            if (configuracaoEmpresa == null)
            {
                throw new RegraDeNegocioException("Não foi possível localizar as configurações fiscais da Empresa.");
            }
            FIS_Nop nop = null;
            switch (tipoOperacaoNotaFiscal)
            {
                // Priority for a sale, lowest to highest: company PDV ICMS-normal NOP, branch
                // general sale NOP, ECF NOP (branch then company) when the note comes from a PDV
                // operation, and finally the product's own sale NOP, which overrides everything.
                case TipoOperacaoNotaFiscal.Venda:
                    nop = configFilial.Nop_Venda_Geral;
                    if (nop == null)
                    {
                        if (configuracaoEmpresa.Id_Nop_Faturamento_Pdv_Icms_Normal.HasValue)
                        {
                            nop = session.Get<FIS_Nop>(configuracaoEmpresa.Id_Nop_Faturamento_Pdv_Icms_Normal);
                        }
                    }

                    if (origemEmissao == TipoOrigemEmissaoNfe.OperacaoPdv)
                    {
                        FIS_Nop nopPdv = configFilial.Nop_Venda_Ecf;
                        if (nopPdv == null)
                        {
                            if (configuracaoEmpresa.Id_Nop_Venda_Ecf.HasValue)
                            {
                                nopPdv = session.Get<FIS_Nop>(configuracaoEmpresa.Id_Nop_Venda_Ecf);
                            }
                        }
                        if (nopPdv != null)
                        {
                            nop = nopPdv;
                        }
                    }

                    if (produto.Nop_Venda != null)
                    {
                        nop = produto.Nop_Venda;
                    }

                    break;

                case TipoOperacaoNotaFiscal.Devolucao:
                    nop = configFilial.Nop_Devolucao_Compra;
                    if (nop == null)
                    {
                        if (configuracaoEmpresa.Id_Nop_Devolucao_Compra.HasValue)
                        {
                            nop = session.Get<FIS_Nop>(configuracaoEmpresa.Id_Nop_Devolucao_Compra);
                        }
                    }

                    break;

                case TipoOperacaoNotaFiscal.Transferencia_Saida:
                    nop = configFilial.Nop_Saida_Transferencia;
                    if (nop == null)
                    {
                        if (configuracaoEmpresa.Id_Nop_Transferencia_Saida.HasValue)
                        {
                            nop = session.Get<FIS_Nop>(configuracaoEmpresa.Id_Nop_Transferencia_Saida);
                        }
                    }
                    break;

                case TipoOperacaoNotaFiscal.Consignacao:
                    nop = configFilial.Nop_Saida_Consignacao;
                    if (nop == null)
                    {
                        if (configuracaoEmpresa.Id_Nop_Consignacao_Saida.HasValue)
                        {
                            nop = session.Get<FIS_Nop>(configuracaoEmpresa.Id_Nop_Consignacao_Saida);
                        }
                    }
                    break;

                case TipoOperacaoNotaFiscal.Compra:
                    nop = configFilial.Nop_Compra_Geral;
                    if (nop == null)
                    {
                        if (configuracaoEmpresa.Id_Nop_Devolucao_Compra.HasValue)
                        {
                            nop = session.Get<FIS_Nop>(configuracaoEmpresa.Id_Nop_Devolucao_Compra);
                        }
                    }
                    break;

                case TipoOperacaoNotaFiscal.Devolucao_Venda:
                    nop = configFilial.Nop_Devolucao_Venda;
                    if (nop == null)
                    {
                        if (configuracaoEmpresa.Id_Nop_Devolucao_Venda.HasValue)
                        {
                            nop = session.Get<FIS_Nop>(configuracaoEmpresa.Id_Nop_Devolucao_Venda);
                        }
                    }
                    break;

                case TipoOperacaoNotaFiscal.Retorno_consignacao:
                    nop = configFilial.Nop_Entrada_Consignacao;
                    if (nop == null)
                    {
                        if (configuracaoEmpresa.Id_Nop_Consignacao_Entrada.HasValue)
                        {
                            nop = session.Get<FIS_Nop>(configuracaoEmpresa.Id_Nop_Consignacao_Entrada);
                        }
                    }
                    break;

                case TipoOperacaoNotaFiscal.Transferencia_Entrada:
                    nop = configFilial.Nop_Entrada_Transferencia;
                    if (nop == null)
                    {
                        if (configuracaoEmpresa.Id_Nop_Transferencia_Entrada.HasValue)
                        {
                            nop = session.Get<FIS_Nop>(configuracaoEmpresa.Id_Nop_Transferencia_Entrada);
                        }
                    }
                    break;

                // Remessa and Remessa_Entrada use only the branch setting, with no company
                // fallback.
                case TipoOperacaoNotaFiscal.Remessa:
                    nop = configFilial.Nop_Saida_Remessa;
                    break;

                case TipoOperacaoNotaFiscal.Remessa_Entrada:
                    nop = configFilial.Nop_Entrada_Remessa;
                    break;

                // Outros follows the sale chain without the PDV step, and its company fallback
                // goes through the Nop_Faturamento_Icms_Normal navigation instead of an id field.
                case TipoOperacaoNotaFiscal.Outros:
                    nop = configFilial.Nop_Venda_Geral;
                    if (nop == null)
                    {
                        if (configuracaoEmpresa.Nop_Faturamento_Icms_Normal != null)
                        {
                            nop = session.Get<FIS_Nop>(configuracaoEmpresa.Nop_Faturamento_Icms_Normal.Id_Nop);
                        }
                    }

                    if (produto.Nop_Venda != null)
                    {
                        nop = produto.Nop_Venda;
                    }

                    break;

                case TipoOperacaoNotaFiscal.Perdas:
                    break;
            }

            // With no customer, or with both in the same state, the NOP chosen above is returned
            // as is.
            if (entidade != null && filial.Cidade.Uf != entidade.Cidade.Uf)
            {
                if (nop != null)
                {
                    // An explicitly configured external counterpart wins; otherwise one is looked
                    // up by code.
                    FIS_Nop copNop = nop.Nop_Contrapartida_Externa;

                    if (copNop == null)
                    {
                        string codigoNop = "";

                        // The interstate code keeps all but the first character and swaps the
                        // first for "2" on internal entries or "6" on internal exits. Example:
                        // "5102" becomes "6102". Other operation kinds build no code.
                        switch (nop.Operacao_Nop)
                        {
                            case OperacaoNop.EntradaInterna:
                                codigoNop = "2" + nop.Codigo_Nop.Substring(1);
                                break;
                            case OperacaoNop.SaidaInterna:
                                codigoNop = "6" + nop.Codigo_Nop.Substring(1);
                                break;
                        }

                        copNop = session.Query<FIS_Nop>().Where(x => x.Codigo_Nop == codigoNop).FirstOrDefault();
                    }

                    // When no counterpart is found, the returned NOP becomes null even though an
                    // internal NOP was resolved.
                    nop = copNop;
                }
            }
            return nop;
        }

        /// <summary>
        /// Builds the full taxation for a product line. Throws RegraDeNegocioException for a null
        /// NOP, a NOP without Regra_Tributacao, missing branch configuration, or any of the ICMS,
        /// PIS, IPI and COFINS situations left unresolved, checked in that order at the end.
        /// </summary>
        public static TributacaoRetorno RetornaTributacaoProduto(ISession session, FIS_Nop nop, LGT_Produto produto, FIL_Filial filial, PES_Pessoa entidade)
        {
            // Destination state for the ICMS rule lookup: the customer's state, or the branch's
            // own state when there is no customer.
            string Uf = entidade != null ? entidade.Cidade.Uf.Uf : filial.Cidade.Uf.Uf;

            if (nop == null)
            {
                throw new RegraDeNegocioException("Não foi possível carregar a NOP.");
            }

            if (nop.Regra_Tributacao == null)
            {
                throw new RegraDeNegocioException("Não foi possível carregar a Regra de Tributação da NOP " + nop.Codigo_Nop);
            }

            FIL_Configuracao_Filial filialConfiguracao = session.Query<FIL_Configuracao_Filial>().Where(x => x.Id_Filial == filial.Id_Filial).FirstOrDefault();

            if (filialConfiguracao == null)
            {
                throw new RegraDeNegocioException("Não foi possível carregar as configurações da filial.");
            }

            TributacaoRetorno tributacao = new TributacaoRetorno
            {
                Nop = nop
            };

            #region Tributação Pis
            // PIS precedence: a product flagged as differentiated with its own situation wins, but
            // its rate applies only when the NOP incides PIS, else 0. Next comes the NOP's
            // situation and rate when it incides PIS. Last the branch default situation, reloaded
            // through the session, with rate 0 unless the branch has a rate and the NOP incides
            // PIS.
            FIS_Situacao_Tributaria_Pis situacaoTributario = null;

            if (produto.Tributacao_Pis_Diferenciada && produto.Situacao_Tributaria_Pis != null)
            {
                situacaoTributario = produto.Situacao_Tributaria_Pis;
                if (situacaoTributario != null)
                {
                    tributacao.Situacao_Tributaria_Pis = situacaoTributario;
                    tributacao.Aliquota_PIS = nop.Incide_Pis ? produto.Aliquota_Pis : 0;
                }
            }
            else if (nop.Incide_Pis && nop.Situacao_Tributaria_Pis != null)
            {
                tributacao.Situacao_Tributaria_Pis = nop.Situacao_Tributaria_Pis;
                tributacao.Aliquota_PIS = nop.Aliquota_Pis;
            }
            else if (filialConfiguracao != null && filialConfiguracao.Situacao_Tributaria_Pis != null)
            {
                situacaoTributario = session.Get<FIS_Situacao_Tributaria_Pis>(filialConfiguracao.Situacao_Tributaria_Pis.Id_Situacao_Tributaria_Pis);
                if (situacaoTributario != null)
                {
                    tributacao.Situacao_Tributaria_Pis = situacaoTributario;
                    tributacao.Aliquota_PIS = 0;
                    if (filialConfiguracao.Aliquota_Pis.HasValue && nop != null && nop.Incide_Pis)
                    {
                        tributacao.Aliquota_PIS = filialConfiguracao.Aliquota_Pis.Value;
                    }

                }
            }
            #endregion


            #region Tributacao Cofins
            // COFINS follows the same three-level precedence as PIS, using the product, NOP and
            // branch COFINS fields.
            FIS_Situacao_Tributaria_Cofins situacaoTributario2 = null;

            if (produto.Tributacao_Cofins_Diferenciada && produto.Situacao_Tributaria_Cofins != null)
            {
                situacaoTributario2 = produto.Situacao_Tributaria_Cofins;
                if (situacaoTributario2 != null)
                {
                    tributacao.Situacao_Tributaria_Cofins = situacaoTributario2;
                    tributacao.Aliquota_COFINS = 0;
                    if (nop != null)
                    {
                        tributacao.Aliquota_COFINS = nop.Incide_Cofins ? produto.Aliquota_Cofins : 0;
                    }
                }
            }
            else if (nop.Incide_Cofins && nop.Situacao_Tributaria_Cofins != null)
            {
                tributacao.Situacao_Tributaria_Cofins = nop.Situacao_Tributaria_Cofins;
                tributacao.Aliquota_COFINS = nop.Aliquota_Cofins;
            }
            else if (filialConfiguracao != null && filialConfiguracao.Situacao_Tributaria_Cofins != null)
            {
                situacaoTributario2 = session.Get<FIS_Situacao_Tributaria_Cofins>(filialConfiguracao.Situacao_Tributaria_Cofins.Id_Situacao_Tributaria_Cofins);
                if (situacaoTributario2 != null)
                {
                    tributacao.Situacao_Tributaria_Cofins = situacaoTributario2;
                    tributacao.Aliquota_COFINS = 0;
                    if (filialConfiguracao.Aliquota_Cofins.HasValue && nop != null && nop.Incide_Cofins)
                    {
                        tributacao.Aliquota_COFINS = filialConfiguracao.Aliquota_Cofins.Value;
                    }
                }
            }
            #endregion

            #region Tributacao Ipi

            // IPI reverses the order: the NOP's situation comes first when it incides IPI, taking
            // the product's rate when above zero, else the NOP's. Example: product 5 and NOP 10
            // gives 5, product 0 gives 10. Otherwise the product's own situation and rate are
            // used.
            FIS_Situacao_Tributaria_Ipi situacaoTributario3 = produto.Situacao_Tributaria_Ipi;
            if (nop.Incide_Ipi && nop.Situacao_Tributaria_Ipi != null)
            {
                tributacao.Situacao_Tributaria_Ipi = nop.Situacao_Tributaria_Ipi;
                tributacao.Aliquota_IPI = produto.Aliquota_Ipi > 0 ? produto.Aliquota_Ipi : nop.Aliquota_Ipi;
            }
            else if (situacaoTributario3 != null)
            {
                tributacao.Situacao_Tributaria_Ipi = situacaoTributario3;
                tributacao.Aliquota_IPI = produto.Aliquota_Ipi;
            }

            #endregion

            FIS_Regra_Tributacao regraTributacao = nop.Regra_Tributacao;

            // The ICMS state rule must match the NOP's tax rule, branch state and destination
            // state; a row for the product's exact origin is tried first, then a row with no
            // origin as a catch-all.
            FIS_Regra_Tributacao_Estado tributacaoEstado = session.Query<FIS_Regra_Tributacao_Estado>().Where(x => x.Regra_Tributacao == regraTributacao && x.Origem_Produto == (short)produto.Origem_Produto
            && x.Uf_Filial == filial.Cidade.Uf.Uf && x.Uf_Entidade == Uf).FirstOrDefault();

            if (tributacaoEstado == null)
            {
                tributacaoEstado = session.Query<FIS_Regra_Tributacao_Estado>().Where(x => x.Regra_Tributacao == regraTributacao && x.Origem_Produto == null && x.Uf_Filial == filial.Cidade.Uf.Uf
                                                                                           && x.Uf_Entidade == Uf).FirstOrDefault();
            }

            // Throws a plain Exception when neither the origin-specific nor the generic state rule
            // exists.
            if (tributacaoEstado == null)
                throw new Exception("Não foi possível recuperar a regra de tributação do estado de destino");

            tributacao.Situacao_Tributaria_Icms = tributacaoEstado.Situacao_Tributaria_Icms_Saida;
            tributacao.Aliquota_ICMS = tributacaoEstado.Aliquota_Icms_Saida;

            // A branch under Simples Nacional or its sublimit gets an ICMS rate of zero, while the
            // situation stays the one from the state rule.
            if (filialConfiguracao.Codigo_Regime_Tributario != null && (filialConfiguracao.Codigo_Regime_Tributario.Value == CodigoRegimeTributario.SimplesNacionalSublimite || filialConfiguracao.Codigo_Regime_Tributario.Value == CodigoRegimeTributario.SimplesNacional))
            {
                tributacao.Aliquota_ICMS = 0;
            }

            // ICMS codes treated as carrying substitution; only these trigger the MVA lookup
            // below.
            List<string> lstSTcst = new List<string>();
            lstSTcst.Add("10");
            lstSTcst.Add("70");
            lstSTcst.Add("90");

            if (tributacaoEstado != null && tributacaoEstado.Situacao_Tributaria_Icms_Saida != null && lstSTcst.Contains(tributacaoEstado.Situacao_Tributaria_Icms_Saida.Codigo_Situacao_Tributaria))
            {
                decimal mva = 0;
                decimal mvams = 0;
                decimal mvaAliquota = 0;
                decimal percentualReducaoMva = 0;
                bool mesmoEstado = false;

                // Without a customer the MVA values stay at zero and Mesmo_Estado stays false, yet
                // the ST aliquots below are still written.
                if (entidade != null)
                {
                    RetornarValoresMvaItem(session, filial, entidade, produto, out mva, out mvams, out mvaAliquota, out percentualReducaoMva, out mesmoEstado);

                    // A customer that is a legal person in the Simples Nacional regime gets the
                    // reduced MVA; everyone else gets the full MVA.
                    if (entidade.PessoaJuridica != null && entidade.PessoaJuridica.Codigo_Regime_Tributario == (int)CodigoRegimeTributario.SimplesNacional)
                    {
                        tributacao.Mva = mvams;
                    }
                    else
                    {
                        tributacao.Mva = mva;
                    }
                }

                tributacao.Aliquota_ICMS_ST = mvaAliquota;
                // Read from the state rule itself, so this interstate rate keeps its value even
                // when the Simples branch regime zeroed Aliquota_ICMS above.
                tributacao.Aliquota_Interesdadual_ICMS_ST = tributacaoEstado.Aliquota_Icms_Saida;
                tributacao.Mesmo_Estado = mesmoEstado;
                tributacao.Percentual_Red_Mva = percentualReducaoMva;
            }

            if (tributacao.Situacao_Tributaria_Icms == null)
            {
                throw new RegraDeNegocioException("Não foi possível carregar a tributação de ICMS. Verifique as configurações fiscais da filial.");
            }

            if (tributacao.Situacao_Tributaria_Pis == null)
            {
                throw new RegraDeNegocioException("Não foi possível carregar a tributação de PIS. Verifique as configurações fiscais da filial.");
            }

            if (tributacao.Situacao_Tributaria_Ipi == null)
            {
                throw new RegraDeNegocioException("Não foi possível carregar a tributação de IPI. Verifique as configurações fiscais do produto.");
            }

            if (tributacao.Situacao_Tributaria_Cofins == null)
            {
                throw new RegraDeNegocioException("Não foi possível carregar a tributação de COFINS. Verifique as configurações fiscais da filial.");
            }

            return tributacao;
        }
    }
}
