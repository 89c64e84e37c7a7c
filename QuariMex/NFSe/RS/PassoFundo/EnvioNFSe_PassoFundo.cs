/*
 * Builds, signs and sends one NFS-e lot holding a single RPS, then records the outcome on the
 * GRS_NFSe entity. EnviarNFSe first calls GerarXML, which fills the schema objects from the entity
 * and its items and writes the RPS number, series, key and emission time back onto the entity. The
 * signed lot is then saved, wrapped in a SOAP envelope for "recepcionarLoteRpsLimitado" and
 * transmitted with the certificate. ProcessarRetorno reads the reply and stores the lot number,
 * protocol and status through the shared repository field.
 */
using SelreNex.Dominio.BO;
using LogHelper = LorbeDex.FileLogPelvotia;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Repositorio;
using QuariMex.Entidades.NFSe;
using QuariMex.NFSe;
using QuariMex.NFSe.Schemas.SchemaPassoFundo;
using QuariMex.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace QuariMex.NFSe.RS.PassoFundo
{
    public class EnvioNFSe_PassoFundo : IEnvioNFSe
    {
        /// <summary>
        /// Shared by both save paths: ProcessarRetorno saves the NFS-e entity, and GerarXML saves
        /// each item whose ISS it zeroes.
        /// </summary>
        IRepositorio<Lansazo.Framework.Util.IEntidade> repositorio = RepositorioFactory<Lansazo.Framework.Util.IEntidade>.CriarRepositorio();

        public StatusNFSe EnviarNFSe(GRS_NFSe ixvaroNFSe, X509Certificate2 certificado)
        {
            // Must run first, because GerarXML sets Numero_Rps, Serie_Rps and
            // Chave_Documento_Fiscal on the entity that the later saves receive.
            XmlDocument doc = GerarXML(ixvaroNFSe, certificado);

            // Despite the name, this holds the provider's IBGE city code, or 0 when it is null.
            // The same value picks both the SOAP envelope and the endpoint URL.
            int codUF = ixvaroNFSe.Prest_Cod_Ibge_Cidade ?? 0;

            // Saved before wrapping, so the stored env_ copy is the signed lot without the SOAP
            // envelope.
            ProcessadorRegistros.SalvarXMLNFSe(doc, ixvaroNFSe, Tipo_Prefixo_Arquivo_NFSe.env_);

            XmlDocument xmlEnvio = SoapHelper.CriarEnvelope(doc, "recepcionarLoteRpsLimitado", codUF);

            // Any Ambiente value other than the integer of Producao falls back to Homologacao.
            Tipo_AmbienteNFe ambiente = ixvaroNFSe.Ambiente == (int)(Tipo_AmbienteNFe.Producao) ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;

            string urlEnvioLoteNFe = NFSe_WebServices.Retorna_URLEnvioLoteNFSe(codUF, ambiente);
            
            LogHelper.GravarLog(string.Format("URL retorno envio lote: {0}", urlEnvioLoteNFe));

            var transmissao = new Transmissao();
            
            XmlDocument xmlRetorno = transmissao.TransmitirNFSe(xmlEnvio, certificado, urlEnvioLoteNFe, null, "text/xml; charset=utf-8");

            return ProcessarRetorno(xmlRetorno, ixvaroNFSe);
        }

        /// <summary>
        /// Starts as LoteRejeitado. When the reply has no "ns:return" element, that status is
        /// returned and the entity is neither changed nor saved.
        /// </summary>
        private StatusNFSe ProcessarRetorno(XmlDocument xmlRetorno, GRS_NFSe ixvaroNFSe)
        {
            StatusNFSe statusNFSe = StatusNFSe.LoteRejeitado;

            if (xmlRetorno.GetElementsByTagName("ns:return").Count > 0)
            {
                // The element's text is itself an XML document, so it is parsed into a second
                // XmlDocument. LoadXml throws if that text is not well-formed, and nothing here
                // catches it.
                string innerText = xmlRetorno.GetElementsByTagName("ns:return")[0].InnerText;
                var doc = new XmlDocument();
                doc.LoadXml(innerText);
                ProcessadorRegistros.SalvarXMLNFSe(doc, ixvaroNFSe, Tipo_Prefixo_Arquivo_NFSe.env_ret_);

                string NumeroLote = string.Empty;
                if (doc.GetElementsByTagName("NumeroLote").Count > 0)
                    NumeroLote = doc.GetElementsByTagName("NumeroLote")[0].InnerText;

                string numeroProtocolo = string.Empty;
                if (doc.GetElementsByTagName("Protocolo").Count > 0)
                    numeroProtocolo = doc.GetElementsByTagName("Protocolo")[0].InnerText;

                // Only a non-empty Protocolo counts as accepted. A reply with NumeroLote but no
                // Protocolo still stores that lot number, and the entity is saved as
                // LoteRejeitado.
                statusNFSe = string.IsNullOrEmpty(numeroProtocolo) ? StatusNFSe.LoteRejeitado : StatusNFSe.LoteEnviado;
                ixvaroNFSe.Numero_Protocolo = numeroProtocolo;
                ixvaroNFSe.Numero_Lote = NumeroLote;
                ixvaroNFSe.StatusNFSe = statusNFSe;
                repositorio.Salva(ixvaroNFSe);
            }
            return statusNFSe;
        }

        /// <summary>
        /// Every item is folded into one RPS, and the totals are summed across items. The aliquot,
        /// service code and place of taxation come from the first item only, so an empty Itens list
        /// throws at the first Itens[0] access.
        /// </summary>
        private XmlDocument GerarXML(GRS_NFSe ixvaroNFSe, X509Certificate2 certificado)
        {
            string cnpj = ixvaroNFSe.Prest_Cnpj;

            var enviarLoteRpsEnvio = new EnviarLoteRpsEnvio();
            // A 12-digit stamp with a two-digit year. It serves as the lot number, as the lot id
            // after "L" and as the prefix of Chave_Documento_Fiscal, so two lots built within the
            // same second share it.
            string numero = System.DateTime.Now.ToString("ddMMyyHHmmss");
            enviarLoteRpsEnvio.LoteRps = new tcLoteRps();
            enviarLoteRpsEnvio.LoteRps.id = "L" + numero;

            enviarLoteRpsEnvio.LoteRps.Cnpj = cnpj;
            enviarLoteRpsEnvio.LoteRps.NumeroLote = numero;
            enviarLoteRpsEnvio.LoteRps.InscricaoMunicipal = ixvaroNFSe.Prest_Im;
            enviarLoteRpsEnvio.LoteRps.QuantidadeRps = 1;

            IList<tcRps> lstRps = new List<tcRps>();
            var rps = new tcRps();
            lstRps.Add(rps);

            var inf_rps = new tcInfRps();
            rps.InfRps = inf_rps;

            ixvaroNFSe.Numero_Rps = ixvaroNFSe.Numero_NFSe;
            ixvaroNFSe.Serie_Rps = ixvaroNFSe.Serie_Documento;
            // Numero_NFSe.Value throws when it is null. With number 57 the key becomes the
            // 12-digit stamp, then "_57".
            ixvaroNFSe.Chave_Documento_Fiscal = numero + "_" + ixvaroNFSe.Numero_NFSe.Value.ToString();
            // The entity records the current time here, but the XML DataEmissao below is taken
            // from Data_Hora_Emissao, so the two can differ.
            ixvaroNFSe.Data_Hora_Emissa_Rps = System.DateTime.Now;

            // Numero_Rps is non-null here because the .Value call above would already have thrown.
            // Number 57 gives the id "R57".
            inf_rps.id = "R" + ixvaroNFSe.Numero_Rps.ToString();

            var idRPS = new tcIdentificacaoRps();
            idRPS.Numero = ((ixvaroNFSe.Numero_Rps.ToString()));
            idRPS.Serie = ((ixvaroNFSe.Serie_Rps));
            idRPS.Tipo = 1;
            inf_rps.IdentificacaoRps = idRPS;

            // Data_Hora_Emissao.Value throws when it is null. The UTC offset text is appended to
            // the local timestamp.
            string dataEmissaoString = ((ixvaroNFSe.Data_Hora_Emissao.Value.ToString("yyyy-MM-ddTHH:mm:ss")) +
                                       QuariMex.Util.FusoHorarioHelper.RetornaUTC());
            inf_rps.DataEmissao = dataEmissaoString;
            inf_rps.IncentivadorCultural = 2;
            sbyte r_simples;
            // A regime that is not numeric leaves r_simples at 0, and that 0 is sent.
            sbyte.TryParse(ixvaroNFSe.Prest_Regime_Trib, out r_simples);
            inf_rps.OptanteSimplesNacional = r_simples;
            inf_rps.NaturezaOperacao = ((sbyte)(ixvaroNFSe.Codigo_NOP));
            inf_rps.Status = 1;

            var prestador = new tcIdentificacaoPrestador();
            prestador.Cnpj = ((ValidarCampo.ValidarString(ixvaroNFSe.Prest_Cnpj, 0)));
            prestador.InscricaoMunicipal = ((ValidarCampo.ValidarString(ixvaroNFSe.Prest_Im, 0)));
            inf_rps.Prestador = prestador;

            var tomador = new tcDadosTomador();
            tomador.IdentificacaoTomador = new tcIdentificacaoTomador();
            tomador.IdentificacaoTomador.InscricaoMunicipal = ((ValidarCampo.ValidarString(ixvaroNFSe.Tom_Im, 0)));

            // CNPJ takes precedence over CPF. When both are empty, CpfCnpj stays null and only the
            // municipal registration identifies the taker.
            if (!string.IsNullOrEmpty(ixvaroNFSe.Tom_Cnpj))
            {
                tomador.IdentificacaoTomador.CpfCnpj = new tcCpfCnpj();
                tomador.IdentificacaoTomador.CpfCnpj.ItemElementName = ItemChoiceType.Cnpj;
                tomador.IdentificacaoTomador.CpfCnpj.Item = ((ValidarCampo.ValidarString(ixvaroNFSe.Tom_Cnpj, 0)));
            }
            else if (!string.IsNullOrEmpty(ixvaroNFSe.Tom_Cpf))
            {
                tomador.IdentificacaoTomador.CpfCnpj = new tcCpfCnpj();
                tomador.IdentificacaoTomador.CpfCnpj.ItemElementName = ItemChoiceType.Cpf;
                tomador.IdentificacaoTomador.CpfCnpj.Item = ((ValidarCampo.ValidarString(ixvaroNFSe.Tom_Cpf, 0)));
            }

            tomador.RazaoSocial = SelreNex.Dominio.Util.Texto.RemoverCaracteresEspeciais(ixvaroNFSe.Tom_Nome);

            tomador.Endereco = new tcEndereco();
            tomador.Endereco.Endereco = ((ValidarCampo.ValidarString(ixvaroNFSe.Tom_Logradouro, 0)));
            tomador.Endereco.Complemento = (ValidarCampo.ValidarString(ixvaroNFSe.Tom_Complemento, 0));
            tomador.Endereco.Numero = ((ValidarCampo.ValidarString(ixvaroNFSe.Tom_Numero, 0)));
            tomador.Endereco.Bairro = ((ValidarCampo.ValidarString(ixvaroNFSe.Tom_Bairro, 0)));

            int codigoCep;
            // A CEP that is not numeric parses to 0. CepSpecified is still set, so 0 is
            // serialized.
            int.TryParse(ixvaroNFSe.Tom_Cep, out codigoCep);

            tomador.Endereco.Cep = codigoCep;
            tomador.Endereco.CepSpecified = true;

            // The city code and UF are both emitted only when the taker's city code is present.
            if (ixvaroNFSe.Tom_Cod_Ibge_Cidade != null)
            {
                tomador.Endereco.CodigoMunicipio = (int)ixvaroNFSe.Tom_Cod_Ibge_Cidade;
                tomador.Endereco.CodigoMunicipioSpecified = true;
                tomador.Endereco.Uf = ixvaroNFSe.Tom_Sigla_Uf;
            }
                
            tomador.Contato = new tcContato();
            tomador.Contato.Email = ((ValidarCampo.ValidarString(ixvaroNFSe.Tom_Email, 0)));
            tomador.Contato.Telefone = ValidarCampo.ValidarString(string.Format("{0}{1}", ixvaroNFSe.Tom_Fone_Ddd, ixvaroNFSe.Tom_Fone_Numero), 0);
            inf_rps.Tomador = tomador;

            #region Itens

            decimal valor_total = 0;
            decimal perc_aliq = 0;
            decimal valor_base_iss = 0;
            decimal valor_iss = 0;
            decimal valor_ir = 0;
            decimal valor_inss = 0;
            decimal valor_csll = 0;
            decimal valor_pis = 0;
            decimal valor_cofins = 0;
            decimal valor_desc = 0;
            decimal valor_liquido = 0;
            decimal valorServicos = 0;
            string discriminacao = "";
            decimal valorIssRet = 0;
            // The percentage is turned into a fraction, so a Perc_Iss of 5 is sent as 0.05. It
            // throws if Perc_Iss is null.
            perc_aliq = ixvaroNFSe.Itens[0].Perc_Iss.Value / 100;

            List<string> nfseNaoTributadas = new List<string>();
                nfseNaoTributadas.Add("53");
                nfseNaoTributadas.Add("55");
                nfseNaoTributadas.Add("63");
                nfseNaoTributadas.Add("65");

            bool isNotributado = false;
            // Codigo_NOP is compared as text against the four codes above, which mark an operation
            // as not taxed.
            if (nfseNaoTributadas.Contains(ixvaroNFSe.Codigo_NOP.ToString()))
                isNotributado = true;

            foreach (GRS_NFSe_Item item in ixvaroNFSe.Itens)
            {
                if (!string.IsNullOrEmpty(discriminacao))
                    discriminacao += " - ";
                discriminacao += item.Desc_Servico;

                valor_base_iss += item.Valor_Bciss.Value;
                valor_ir += item.Valor_Retencao_Ir;
                valor_inss += item.Valor_Ret_Inss;
                valor_csll += item.Valor_Retencao_Csll;
                valor_pis += item.Valor_Retencao_Pispasep;
                valor_cofins += item.Valor_Retencao_Cofins;

                // For not-taxed operations, each item's Valor_Iss is zeroed and saved at once,
                // before the lot is sent. That change persists even if transmission later fails.
                if (isNotributado)
                {
                    valor_iss = 0;
                    item.Valor_Iss = 0;
                    repositorio.Salva(item);
                }
                else
                {
                    valor_iss += item.Valor_Iss;
                }

                valorIssRet += item.Valor_Retencao_Iss;
                // The product is rounded per item before summing, so 3 × 10.333 adds 31.00 rather
                // than 30.999.
                valorServicos += Math.Round(item.Valor_Uni.Value * item.Qtd_Trib.Value, 2);
                valor_desc += item.Valor_Desconto.Value;
            }

            tcDadosServico servico = new tcDadosServico();
            servico.Discriminacao = SelreNex.Dominio.Util.Texto.RemoverCaracteresEspeciais(discriminacao);
            int codMunIBGECidadePrestacao = 0;
            int.TryParse(ixvaroNFSe.Itens[0].Cod_Ibge_Local_Tributacao, out codMunIBGECidadePrestacao);
            servico.CodigoMunicipio = codMunIBGECidadePrestacao;

            int codigoCnae = 0;
            int.TryParse(ixvaroNFSe.Codigo_Cnae, out codigoCnae);
            servico.CodigoCnae = codigoCnae;
            servico.CodigoCnaeSpecified = true;

            string codServicoLc = ixvaroNFSe.Itens[0].Cod_Servico_LC;
            
            servico.ItemListaServico = codServicoLc;

            servico.Valores = new tcValores();
            servico.Valores.ValorIss = valor_iss;
            servico.Valores.ValorIssSpecified = true;

            servico.Valores.BaseCalculo = valor_base_iss;
            servico.Valores.BaseCalculoSpecified = true;
            servico.Valores.AliquotaSpecified = true;
            servico.Valores.Aliquota = perc_aliq;
            // Defaults to 2 and switches to 1 only when the retained ISS total is positive.
            // ValorIssRetido is likewise emitted only in that case.
            servico.Valores.IssRetido = 2;

            servico.Valores.ValorIssRetidoSpecified = false;
            if (valorIssRet > 0)
            {
                servico.Valores.ValorIssRetido = valorIssRet;
                servico.Valores.ValorIssRetidoSpecified = true;
                servico.Valores.IssRetido = 1;
            }

            // Each federal retention and the discount are emitted only when positive. Zero totals
            // leave their Specified flags false, so the elements are omitted.
            if (valor_ir > 0)
            {
                servico.Valores.ValorIr = valor_ir;
                servico.Valores.ValorIrSpecified = true;
            }

            if (valor_inss > 0)
            {
                servico.Valores.ValorInss = valor_inss;
                servico.Valores.ValorInssSpecified = true;
            }

            if (valor_csll > 0)
            {
                servico.Valores.ValorCsll = valor_csll;
                servico.Valores.ValorCsllSpecified = true;
            }

            if (valor_cofins > 0)
            {
                servico.Valores.ValorCofins = valor_cofins;
                servico.Valores.ValorCofinsSpecified = true;
            }

            if (valor_pis > 0)
            {
                servico.Valores.ValorPis = valor_pis;
                servico.Valores.ValorPisSpecified = true;
            }

            if (valor_desc > 0)
            {
                servico.Valores.DescontoIncondicionado = valor_desc;
                servico.Valores.DescontoIncondicionadoSpecified = true;
            }

            // Only retained ISS is subtracted, not valor_iss. For example, services 1000, discount
            // 50, PIS 6.5, COFINS 30 and IR 15 give 898.50.
            valor_liquido = valorServicos - valor_desc - valor_pis - valor_cofins - valor_inss - valor_ir - valor_csll - valorIssRet;

            servico.Valores.ValorLiquidoNfse = valor_liquido;
            servico.Valores.ValorLiquidoNfseSpecified = true;
            servico.Valores.ValorServicos = valorServicos;
            servico.Valores.OutrasRetencoes = 0;
            servico.Valores.ValorDeducoes = 0;

            inf_rps.Servico = servico;

            #endregion Itens

            enviarLoteRpsEnvio.LoteRps.ListaRps = lstRps.ToArray();

            // Serialized as ISO-8859-1 under the given schema namespace. An empty result aborts
            // the build with an exception.
            XmlDocument doc = Serializacao.Serializar(enviarLoteRpsEnvio, System.Text.Encoding.GetEncoding("ISO-8859-1"), "http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd");

            if (string.IsNullOrEmpty(doc.InnerXml))
                throw new Exception("Não foi possível gerar o xml");

            // Each Rps gets a signature over its InfRps, appended inside that Rps. Because this
            // happens first, those signatures already lie inside LoteRps when the lot itself is
            // signed.
            foreach (XmlNode node in doc.GetElementsByTagName("Rps"))
            {
                var elXml = AssinarXML.AssinarXmlNFSe((XmlElement)node, "InfRps", certificado);
                node.AppendChild(elXml);
            }
            
            var xmlRPSAssinado = AssinarXML.AssinarXmlNFSe(doc, "LoteRps", certificado);

            // The lot signature is appended to the root element. If no EnviarLoteRpsEnvio element
            // is found, it is silently dropped.
            XmlNode n = doc.GetElementsByTagName("EnviarLoteRpsEnvio")[0];
            if (n != null)
            {
                n.AppendChild(xmlRPSAssinado);
            }

            return doc;
        }
    }
}
