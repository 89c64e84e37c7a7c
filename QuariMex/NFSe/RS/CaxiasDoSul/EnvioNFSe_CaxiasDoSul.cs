/*
 * Builds, sends and records one NFS-e batch for the Caxias do Sul service. EnviarNFSe drives the
 * whole flow. GerarXML maps the note entity, its items and its stored installments into an
 * envioLote object, serializes it and appends a signature over infNFSe. The result is wrapped in a
 * SOAP envelope, saved to disk, sent to the batch URL chosen by city code and environment, and
 * then handed to ProcessarRetorno. ProcessarRetorno reads the inner reply, writes status, reason,
 * situation and batch number back onto the same entity and saves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Security.Cryptography.X509Certificates;

using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.BO;
using SelreNex.Dominio.Util;

using Lansazo.Framework.Repositorio;

using QuariMex.Entidades.NFSe;
using QuariMex.NFSe.SchemasCaxiasDoSul;
using QuariMex.Util;

namespace QuariMex.NFSe.RS.CaxiasDoSul
{
    /// <summary>
    /// Classe que gerencia o envio da NFS-e para o órgão de origem da nota, através de webservices
    /// </summary>
    public class EnvioNFSe_CaxiasDoSul : IEnvioNFSe
    {
        /// <summary>
        /// Rounding scales passed to ValidarCampoDecimal: unit values use four decimal places, and
        /// every other quantity, amount and percentage uses two.
        /// </summary>
        private Int32 _decimal2casas = 2;
        private Int32 _decimal4casas = 4;

        /// <summary>
        /// Each instance builds its own repositories when it is created; notes are saved through
        /// the first, and installments are read through the second.
        /// </summary>
        private IRepositorio<GRS_NFSe>            repNFSe    = RepositorioFactory<GRS_NFSe>.CriarRepositorio();
        private IRepositorio<GRS_NFSe_Duplicata> repNFSeDup = RepositorioFactory<GRS_NFSe_Duplicata>.CriarRepositorio();

        /// <summary>
        /// Metodo para enviar a NFS-e e verificar o seu retorno de emissão
        /// </summary>
        /// <param name="grsNFSe"></param>
        /// <param name="certificado"></param>
        /// <returns>Status de processamento do Envio</returns>
        public StatusNFSe EnviarNFSe(GRS_NFSe grsNFSe, X509Certificate2 certificado)
        {
            // The XML must be generated and signed before it is wrapped, because the envelope
            // carries the signed document as its payload under the enviarLoteNotas operation.
            var xmldeEnvio = this.GerarXML(grsNFSe, certificado);
            var xml = SoapHelper.CriarEnvelope(xmldeEnvio, "enviarLoteNotas", grsNFSe.Prest_Cod_Ibge_Cidade.Value);
            // The outgoing envelope is written to disk with the env_ prefix before transmission,
            // so a copy exists even if the call fails; the reply is saved later with env_ret_.
            ProcessadorRegistros.SalvarXMLNFSe(xml, grsNFSe, Tipo_Prefixo_Arquivo_NFSe.env_);
            //
            var codigoIBGE = grsNFSe.Prest_Cod_Ibge_Cidade ?? 0;
            // Only Ambiente == 1 selects production; any other value, including null, sends the
            // batch to the homologation URL.
            var ambiente   = (grsNFSe.Ambiente == 1) ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;
            //
            var urlEnvio = NFSe_WebServices.Retorna_URLEnvioLoteNFSe(codigoIBGE, ambiente);
            var transmissao = new Transmissao();
            // The content type is the SOAP 1.2 media type, which matches the envelope that
            // CriarEnvelope produced.
            var retornoWebservice = transmissao.TransmitirNFSe(xml, certificado, urlEnvio, null, "application/soap+xml; charset=utf-8");
            //
            return this.ProcessarRetorno(retornoWebservice, grsNFSe);
        }

        /// <summary>
        /// Metodo que salva o xml de retorno e faz a atualização do status da nota
        /// </summary>
        /// <param name="xmlRetorno">XmlDoumento de retorno do envio da NFS-e</param>
        /// <param name="grsNFSe">Nota que teve o envio</param>
        /// <returns>Status de processamento da NFS-e retornado pela prefeitura do municipio</returns>
        private StatusNFSe ProcessarRetorno(XmlDocument xmlRetorno, GRS_NFSe grsNFSe)
        {
            // Starts out rejected, so a reply that has no return element leaves the entity
            // unchanged and unsaved, and the method reports LoteRejeitado.
            StatusNFSe statusNFSe = StatusNFSe.LoteRejeitado;

            // The service puts the real reply as escaped XML text inside the SOAP return element,
            // so its InnerText is parsed again into a separate document.
            Int32 qtdRetorno = xmlRetorno.GetElementsByTagName("return").Count;
            if (qtdRetorno > 0)
            {
                var xmlRet = xmlRetorno.GetElementsByTagName("return")[0].InnerText;
                var xml = new XmlDocument();
                xml.LoadXml(xmlRet);
                ProcessadorRegistros.SalvarXMLNFSe(xml, grsNFSe, Tipo_Prefixo_Arquivo_NFSe.env_ret_);
                // 
                string numEnvio = string.Empty;
                if (xml.GetElementsByTagName("cLote").Count > 0)
                    numEnvio = xml.GetElementsByTagName("cLote")[0].InnerText;
                //
                string cStat = string.Empty;
                if (xml.GetElementsByTagName("sit").Count > 0)
                    cStat = xml.GetElementsByTagName("sit")[0].InnerText;
                //
                string xMotivo = string.Empty;
                // Only situation "100" counts as accepted. A missing sit element leaves cStat
                // empty, so the batch is treated as rejected.
                if (!cStat.Equals("100"))
                {
                    xMotivo = "Lote Rejeitado";
                    // Rejection text is picked in order: the default "Lote Rejeitado", then a
                    // non-empty faultstring, then a non-empty mot, so mot wins when both are
                    // present.
                    if (xml.GetElementsByTagName("faultstring").Count > 0 && !string.IsNullOrEmpty(xml.GetElementsByTagName("faultstring")[0].InnerText))
                        xMotivo = xml.GetElementsByTagName("faultstring")[0].InnerText;
                    if (xml.GetElementsByTagName("mot").Count > 0 && !string.IsNullOrEmpty(xml.GetElementsByTagName("mot")[0].InnerText))
                        xMotivo = xml.GetElementsByTagName("mot")[0].InnerText;
                }
                else
                {
                    xMotivo = "Lote Aceito";
                    statusNFSe = StatusNFSe.LoteEnviado;
                }
                // Stores the code in front of the text, for example "100 - Lote Aceito". When sit
                // is missing the result is " - Lote Rejeitado".
                string xMotivoComCodigo = string.Format("{0} - {1}", cStat, xMotivo);
                //
                grsNFSe.Motivo       = xMotivoComCodigo;
                grsNFSe.Situacao     = cStat;
                grsNFSe.Numero_Lote  = numEnvio;
                grsNFSe.StatusNFSe   = statusNFSe;
                //
                repNFSe.Salva(grsNFSe);
            }
            //
            return statusNFSe;
        }

        /// <summary>
        /// Metodo para gerar o XML de envio da NFS-e para a Prefeitura
        /// </summary>
        /// <param name="grsNFSe">Nota a ser enviada</param>
        /// <param name="certificado">Certificado utilizado para fazer a assinatura do XML, caso seja necessario</param>
        /// <returns>XmlDocument Gerado</returns>
        private XmlDocument GerarXML(GRS_NFSe grsNFSe, X509Certificate2 certificado)
        {

            var cnpjPrestador = grsNFSe.Prest_Cnpj;
            /* Envio de Lote */
            var envioLote = new envioLote();
            envioLote.CNPJ      = cnpjPrestador;
            // The transmission timestamp uses the local clock at the moment of generation, not the
            // note's emission date.
            envioLote.dhTrans   = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            envioLote.versao    = "1.0";

            var nfse = new SchemasCaxiasDoSul.NFSe();
            var inf  = new infNFSe();
            nfse.infNFSe = inf;
            //
            IList<SchemasCaxiasDoSul.NFSe> lstDoc = new List<SchemasCaxiasDoSul.NFSe>();
            lstDoc.Add(nfse);
            // The batch always holds exactly one NFSe, the one built from grsNFSe.
            envioLote.NFSe = lstDoc.ToArray<SchemasCaxiasDoSul.NFSe>();
            /* Informações da NFS-e */
            inf.versao = "1.1";
            /* Identificação Nota  */
            var id       = new Id();
            inf.Id       = id;
            id.cNFSe     = grsNFSe.Id_Grs_Nfse.ToString();
            id.mod       = grsNFSe.Modelo_Documento;
            id.serie     = grsNFSe.Serie_Documento;
            id.nNFSe     = grsNFSe.Numero_NFSe.ToString();
            // When the entity has no emission date, the current time supplies both the date and
            // the HH:mm time.
            id.dEmi      = grsNFSe.Data_Hora_Emissao.HasValue ? grsNFSe.Data_Hora_Emissao.Value : DateTime.Now;
            id.hEmi      = grsNFSe.Data_Hora_Emissao.HasValue ? grsNFSe.Data_Hora_Emissao.Value.ToString("HH:mm") : DateTime.Now.ToString("HH:mm");
            id.tpNF      = "1";
            //
            string refNFSe = string.Format("{0}{1}{2}{3}{4}{5}",
                               grsNFSe.Prest_Cod_Ibge_Uf.PadLeft(2, '0'),
                               cnpjPrestador.PadLeft(14, '0'),
                               id.mod.PadLeft(2, '0'),
                               id.serie.PadLeft(3, '0'),
                               id.nNFSe.PadLeft(9, '0'),
                               id.cNFSe.PadLeft(9, '0'));
            // Builds the document key by left-padding each part with zeros to a fixed width: 2 for
            // the state code, 14 for the CNPJ, 2 for the model, 3 for the series, 9 for the number
            // and 9 for the id. For example, state "5", model "1", series "1", number "123" and id
            // "45" become "05" + CNPJ + "01" + "001" + "000000123" + "000000045", 39 characters in
            // total. PadLeft never shortens a value, so longer inputs make the key longer. The key
            // is stored on the entity and also sent as refNF.
            grsNFSe.Chave_Documento_Fiscal = refNFSe;
            //
            id.refNF     = refNFSe;
            id.tpImp     = "1";
            id.tpEmis    = "N";
            id.cancelada = "N";
            id.canhoto   = "1";
            // Unlike the URL choice in EnviarNFSe, this passes the stored number through as-is and
            // uses "2" only when Ambiente is null.
            id.ambienteEmi = grsNFSe.Ambiente.HasValue ? grsNFSe.Ambiente.Value.ToString() : "2";
            id.formaEmi = "2";
            id.empreitadaGlobal = "2";
            id.dataEmissaoRpsPapelSpecified = false;
            /* Dados do Prestador de Serviços */
            var presta = new prest();
            inf.prest = presta;
            presta.CNPJ        = cnpjPrestador;
            presta.xNome       = grsNFSe.Prest_Nome.ValidarString(150);
            presta.xFant       = grsNFSe.Prest_Nome_Fantasia.ValidarString(60);
            presta.IM          = grsNFSe.Prest_Im.ValidarString();
            presta.xEmail      = grsNFSe.Prest_Email;
            // Cuts the site to its first 50 characters; null or shorter values pass through
            // unchanged.
            presta.xSite       = (grsNFSe.Prest_Site != null && grsNFSe.Prest_Site.Length > 50) ? grsNFSe.Prest_Site.Substring(0, 50) : grsNFSe.Prest_Site;
            presta.fone        = grsNFSe.Prest_Fone_Ddd + grsNFSe.Prest_Fone_Numero;
            presta.IE          = grsNFSe.Prest_Ie.ValidarString();
            presta.regimeTrib  = grsNFSe.Prest_Regime_Trib;
            presta.end         = new end();
            presta.end.CEP     = grsNFSe.Prest_Cep.ValidarString();
            presta.end.cMun    = grsNFSe.Prest_Cod_Ibge_Cidade.HasValue ? grsNFSe.Prest_Cod_Ibge_Cidade.Value.ToString() : null;
            presta.end.cPais   = grsNFSe.Prest_Cod_Ibge_Pais.PadLeft(4, '0');
            presta.end.nro     = grsNFSe.Prest_Numero.ValidarString();
            presta.end.UF      = grsNFSe.Prest_Sigla_Uf;
            presta.end.xBairro = grsNFSe.Prest_Bairro.ValidarString(100);
            presta.end.xCpl    = grsNFSe.Prest_Complemento.ValidarString(100);
            presta.end.xLgr    = grsNFSe.Prest_Logradouro.ValidarString(100);
            presta.end.xMun    = grsNFSe.Prest_Desc_Cidade.ValidarString(60);
            presta.end.xPais   = grsNFSe.Prest_Desc_Pais.ValidarString(60);
            /* Dados do Tomador de Serviços */
            var tomad = new TomS();
            inf.TomS = tomad;
            // CPF takes priority, so when both CPF and CNPJ are filled only the CPF is sent.
            if (!string.IsNullOrEmpty(grsNFSe.Tom_Cpf))
            {
                tomad.ItemElementName = QuariMex.NFSe.SchemasCaxiasDoSul.ItemChoiceType.CPF;
                tomad.Item            = grsNFSe.Tom_Cpf.ValidarString();
            }
            else if (!string.IsNullOrEmpty(grsNFSe.Tom_Cnpj))
            {
                tomad.ItemElementName = QuariMex.NFSe.SchemasCaxiasDoSul.ItemChoiceType.CNPJ;
                tomad.Item            = grsNFSe.Tom_Cnpj.ValidarString();
            }
            else
            {
                /* Caso o tomador não informe nem CPF, nem CNPJ, deve assumir Zeros. */
                tomad.ItemElementName = QuariMex.NFSe.SchemasCaxiasDoSul.ItemChoiceType.CPF;
                tomad.Item = "00000000000";
            }
            tomad.xNome   = grsNFSe.Tom_Nome.ValidarString(100);
            tomad.xEmail  = grsNFSe.Tom_Email.ValidarString();
            tomad.IE      = grsNFSe.Tom_Ie.ValidarString();
            tomad.fone    = grsNFSe.Tom_Fone_Ddd + grsNFSe.Tom_Fone_Numero;
            tomad.ender   = new ender();
            tomad.ender.CEP     = grsNFSe.Tom_Cep.ValidarString();
            tomad.ender.cMun    = grsNFSe.Tom_Cod_Ibge_Cidade.HasValue ? grsNFSe.Tom_Cod_Ibge_Cidade.Value.ToString() : null;
            tomad.ender.cPais   = grsNFSe.Tom_Cod_Ibge_Pais.PadLeft(4, '0');
            tomad.ender.nro     = grsNFSe.Tom_Numero.ValidarString();
            tomad.ender.UF      = grsNFSe.Tom_Sigla_Uf;
            tomad.ender.xBairro = grsNFSe.Tom_Bairro.ValidarString(100);
            tomad.ender.xCpl    = grsNFSe.Tom_Complemento.ValidarString(100);
            tomad.ender.xLgr    = grsNFSe.Tom_Logradouro.ValidarString(100);
            tomad.ender.xMun    = grsNFSe.Tom_Desc_Cidade.ValidarString(60);
            tomad.ender.xPais   = grsNFSe.Tom_Desc_Pais.ValidarString(60);
            /* Itens da NFS-e */
            IList<det> lstItens = new List<det>();
            // Item numbers start at 1 and follow the order in which grsNFSe.Itens enumerates.
            Int32 nItem = 0;
            foreach (var item in grsNFSe.Itens)
            {
                nItem++;
                var det   = new det();
                det.nItem = nItem.ToString();
                var serv  = new serv();
                det.serv  = serv;
                serv.cServ              = item.Cod_Municipal_Servico;
                serv.cLCServ            = item.Cod_Servico_LC;
                serv.xServ              = item.Desc_Servico.ValidarString();
                serv.localTributacao    = item.Cod_Ibge_Local_Tributacao;
                serv.localVerifResServ  = "1";
                serv.uTrib              = item.Unidade_Trib;
                serv.qTrib              = item.Qtd_Trib.ValidarCampoDecimal(_decimal2casas, true);
                // The unit value is the only item amount rounded to four places; quantity, totals,
                // tax bases, rates and withheld amounts all use two.
                serv.vUnit              = item.Valor_Uni.ValidarCampoDecimal(_decimal4casas, true);
                serv.vServ              = item.Valor_Servico.ValidarCampoDecimal(_decimal2casas, true);
                serv.vDesc              = item.Valor_Desconto.ValidarCampoDecimal(_decimal2casas, true);
                serv.vDed               = ValidarCampo.ValidarCampoDecimal(item.Valor_Deducao, _decimal2casas, true);
                serv.vBCISS             = item.Valor_Bciss.ValidarCampoDecimal(_decimal2casas);
                serv.pISS               = item.Perc_Iss.ValidarCampoDecimal(_decimal2casas);
                serv.vISS               = ValidarCampo.ValidarCampoDecimal(item.Valor_Iss, _decimal2casas);
                serv.vBCINSS            = item.Valor_Bcinss.ValidarCampoDecimal(_decimal2casas);
                serv.pRetINSS           = item.Perc_Ret_Inss.ValidarCampoDecimal(_decimal2casas);
                serv.vRetINSS           = ValidarCampo.ValidarCampoDecimal(item.Valor_Ret_Inss, _decimal2casas);
                serv.vRed               = ValidarCampo.ValidarCampoDecimal(item.Valor_Reducao_Bc_Iss, _decimal2casas);
                serv.vBCRetIR           = item.Valor_Bcretir.ValidarCampoDecimal(_decimal2casas);
                serv.pRetIR             = item.Perc_Retencao_Ir.ValidarCampoDecimal(_decimal2casas);
                serv.vRetIR             = ValidarCampo.ValidarCampoDecimal(item.Valor_Retencao_Ir, _decimal2casas);
                serv.vBCCOFINS          = item.Valor_Bc_Cofins.ValidarCampoDecimal(_decimal2casas);
                serv.pRetCOFINS         = item.Perc_Retencao_Cofins.ValidarCampoDecimal(_decimal2casas);
                serv.vRetCOFINS         = ValidarCampo.ValidarCampoDecimal(item.Valor_Retencao_Cofins, _decimal2casas);
                serv.vBCCSLL            = item.Valor_Bc_Csll.ValidarCampoDecimal(_decimal2casas);
                serv.pRetCSLL           = item.Perc_Retencao_Csll.ValidarCampoDecimal(_decimal2casas);
                serv.vRetCSLL           = ValidarCampo.ValidarCampoDecimal(item.Valor_Retencao_Csll, _decimal2casas);
                serv.vBCPISPASEP        = item.Valor_Bc_Pispasep.ValidarCampoDecimal(_decimal2casas);
                serv.pRetPISPASEP       = item.Perc_Retencao_Pispasep.ValidarCampoDecimal(_decimal2casas);
                serv.vRetPISPASEP       = ValidarCampo.ValidarCampoDecimal(item.Valor_Retencao_Pispasep, _decimal2casas);
                serv.totalAproxTribServ = item.Total_Aprox_Tributos.ValidarCampoDecimal(_decimal2casas);
                //
                det.ISSST               = new ISSST();
                det.ISSST.vRedBCST      = ValidarCampo.ValidarCampoDecimal(item.Valor_Reducao_Bc_ISSST, _decimal2casas);
                det.ISSST.vBCST         = item.Valor_BC_ISSST.ValidarCampoDecimal(_decimal2casas, true);
                det.ISSST.pISSST        = item.Perc_ISSST.ValidarCampoDecimal(_decimal2casas, true);
                det.ISSST.vISSST        = ValidarCampo.ValidarCampoDecimal(item.Valor_ISSST, _decimal2casas, true);
                //
                lstItens.Add(det);
                inf.det = lstItens.ToArray<det>();
            }
            /* Informações das Parcelas */
            var duplicatas = repNFSeDup.Consulta(x => x.NFSe == grsNFSe);
            decimal somaDuplic = 0;
            if (duplicatas.Count() > 0)
            {
                var lstDup = new List<fat>();
                foreach (var duplicata in duplicatas)
                {
                    var duplic = new fat();
                    // Each installment keeps its stored sequence number instead of a counter, so
                    // gaps or duplicates in Numero_Sequencial_NF go into the XML unchanged.
                    duplic.nItem = duplicata.Numero_Sequencial_NF.ToString();
                    duplic.nFat = duplicata.Dup_Numero_Duplicata;
                    if (duplicata.Dup_Data_Vencimento.HasValue)
                    {
                        duplic.dVenc = duplicata.Dup_Data_Vencimento.Value;
                        // dVenc is flagged as present only when a due date exists, so installments
                        // without one carry no due date.
                        duplic.dVencSpecified = true;
                    }
                    // The installment value is rounded for output, but the running sum below adds
                    // the raw value; the sum is rounded once when it is written to vtLiqFaturas.
                    duplic.vFat = ValidarCampo.ValidarCampoDecimal(duplicata.Dup_Valor_Duplicata, _decimal2casas, true);
                    somaDuplic += duplicata.Dup_Valor_Duplicata;
                    lstDup.Add(duplic);
                }
                inf.faturas = lstDup.ToArray();
            }
            /* Totais */
            var total  = new total();
            inf.total  = total;
            total.vServ             = grsNFSe.Tot_Valor_Servico.ValidarCampoDecimal(_decimal2casas, true);
            total.vRedBCCivil       = grsNFSe.Tot_Valor_Reducao_Bc_Contrucao_Civil.ValidarCampoDecimal(_decimal2casas);
            total.vDesc             = grsNFSe.Tot_Valor_Desconto.ValidarCampoDecimal(_decimal2casas, true);
            total.vtDed             = ValidarCampo.ValidarCampoDecimal(grsNFSe.Tot_Valor_Deducao, _decimal2casas, true);
            total.vtNF              = grsNFSe.Tot_Valor_Total_Nota.ValidarCampoDecimal(_decimal2casas, true);
            total.vtLiq             = grsNFSe.Tot_Valor_Total_Liquido.ValidarCampoDecimal(_decimal2casas, true);
            total.totalAproxTrib    = grsNFSe.Tot_Total_Aprox_Tributos.ValidarCampoDecimal(_decimal2casas);
            // The total of the installments is written only when it is positive. With no
            // installments, or when they add up to zero or less, vtLiqFaturas stays unset.
            if (somaDuplic > 0)
                total.vtLiqFaturas  = ValidarCampo.ValidarCampoDecimal(somaDuplic, _decimal2casas, true);
            // ISS
            total.ISS               = new ISS();
            total.ISS.vBCISS        = grsNFSe.Tot_Valor_Bc_Iss.ValidarCampoDecimal(_decimal2casas);
            total.ISS.vISS          = grsNFSe.Tot_Valor_Iss.ValidarCampoDecimal(_decimal2casas);
            total.ISS.vBCSTISS      = grsNFSe.Tot_Valor_Bc_St_Iss.ValidarCampoDecimal(_decimal2casas);
            total.ISS.vSTISS        = grsNFSe.Tot_Valor_St_Iss.ValidarCampoDecimal(_decimal2casas);
            // Retenções
            total.Ret               = new Ret();
            total.Ret.vRetCOFINS    = grsNFSe.Ret_Cofins.ValidarCampoDecimal(_decimal2casas);
            total.Ret.vRetCSLL      = grsNFSe.Ret_Csll.ValidarCampoDecimal(_decimal2casas);
            total.Ret.vRetINSS      = grsNFSe.Ret_Inss.ValidarCampoDecimal(_decimal2casas);
            total.Ret.vRetIR        = grsNFSe.Ret_Ir.ValidarCampoDecimal(_decimal2casas);
            total.Ret.vRetPISPASEP  = grsNFSe.Ret_Pispasep.ValidarCampoDecimal(_decimal2casas);
            //
            inf.infAdicLT = grsNFSe.Prest_Cod_Ibge_Cidade.Value.ToString();
            inf.infAdicES = "N";
            // Text that is only whitespace counts as empty, so infAdic stays unset.
            if (!string.IsNullOrEmpty(grsNFSe.InformacoesAdicionais) && !string.IsNullOrEmpty(grsNFSe.InformacoesAdicionais.Trim()))
            {
                // Splitting on each character of Environment.NewLine separately turns a CRLF pair
                // into an empty piece between its two characters. The check below drops those
                // pieces, so "a\r\nb" becomes ["a", "b"].
                string[] saida  = grsNFSe.InformacoesAdicionais.Trim().Split(Environment.NewLine.ToCharArray());
                IList<string> lstInfoAdic = new List<string>();
                foreach (string strInfoAdic in saida)
                {
                    if (!string.IsNullOrEmpty(strInfoAdic))
                        lstInfoAdic.Add(strInfoAdic);
                }
                inf.infAdic = (lstInfoAdic.Count > 0) ? lstInfoAdic.ToArray<string>() : null;
            }
            //
            if (grsNFSe.Informar_Dados_Obra)
            {
                var dadosObra = new dadosDaObra();
                inf.dadosDaObra     = dadosObra;
                // The work-site address is copied from the client address built above, so it
                // carries the same truncation. The country code is padded again from the entity.
                dadosObra.xLogObra  = tomad.ender.xLgr;
                dadosObra.cCidadeObra = tomad.ender.cMun;
                dadosObra.xCidadeObra = tomad.ender.xMun;
                dadosObra.xUfObra     = grsNFSe.Tom_Sigla_Uf;
                dadosObra.cPaisObra   = grsNFSe.Tom_Cod_Ibge_Pais.PadLeft(4, '0');
                dadosObra.xPaisObra   = tomad.ender.xPais;
                dadosObra.vNumeroObra = tomad.ender.nro;
                dadosObra.xBairroObra = tomad.ender.xBairro;
            }
            //
            var xml = envioLote.Serializar<envioLote>("http://www.portalfiscal.inf.br/nfe");
            // Empty serializer output stops the send here, before anything is signed or
            // transmitted.
            if (string.IsNullOrEmpty(xml.InnerXml))
                throw new Exception("Não foi possível gerar o xml");
            //
            var assinaturaXml = AssinarXML.AssinarXmlNFSe(xml, "infNFSe", certificado);
            // XmlNodeList returns null for an index with no match, so when there is no envioLote
            // element the document comes back without the signature attached.
            XmlNode enviNFeNode = xml.GetElementsByTagName("envioLote")[0];
            // Adiciona a assinatura ao lote
            if (enviNFeNode != null)
            {
                enviNFeNode.AppendChild(assinaturaXml);
            }
            return xml;
        }
    }
}
