/*
 * Builds an MDF-e cargo manifest from an entity and its related rows, signs it, wraps it in a SOAP
 * envelope, sends it, and records the reply on the same entity. Transmitir drives the flow:
 * GerarXml first derives the access key, then fills the typed schema objects, serializes them,
 * injects the separately serialized rodo block into infModal and appends the signature.
 * CriarEnvelope then embeds the signed document in a SOAP template. ProcessarRetorno reads the
 * status fields from the reply and flushes. Every query and save goes through the one NHibernate
 * session held by the class.
 */
using SelreNex.Dominio.Util;
using Lansazo.Dominio.Entidades.Fiscal;
using QuariMex.Schemas.MDFe;
using NHibernate;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace QuariMex.BO
{
    public class EnvioMDFe
    {
        /// <summary>
        /// The session is used both for reading related rows and for saving the manifest; nothing
        /// in this class flushes it until ProcessarRetorno.
        /// </summary>
        private ISession _session { get; set; }

        public EnvioMDFe(ISession session)
        {
            _session = session;
        }

        /// <summary>
        /// Runs the whole cycle in a fixed order: build and sign, wrap, store the outgoing envelope
        /// on the entity, transmit to url with the certificate, then record the reply. An exception
        /// from any step stops the rest, so the reply fields stay unchanged.
        /// </summary>
        public void Transmitir(Entidades.MDFe mdfe, X509Certificate2 certificado, string url)
        {
            //Tranforma em XML
            var xml = GerarXml(mdfe, certificado);

            //Envelopa o XML
            var xmlEnvelope = CriarEnvelope(xml, mdfe.Codigo_Uf_Emitente);
            // Drops the envelope's first node, the same header removal done on the other documents
            // here, so the stored and sent XML begins at the root element.
            xmlEnvelope.RemoveChild(xmlEnvelope.FirstChild);

            //Salva e grava no banco de dados como xml que vai ser enviado
            mdfe.Xml_Envio = xmlEnvelope;

            _session.SaveOrUpdate(mdfe);

            //Envia para o SEFAZ
            var transmissao = new SelreNex.Dominio.Util.Transmissao();
            // The raw reply document is passed straight to ProcessarRetorno.
            var xmlRetorno = transmissao.TransmitirTLS1_2(xmlEnvelope, certificado, url, 0);

            //Retorno do envio
            ProcessarRetorno(mdfe, xmlRetorno);
        }

        /// <summary>
        /// Order matters: the key and check digit are stored on the entity before the ide tag reads
        /// them, and the signature is made only after infModal has been filled in.
        /// </summary>
        private XmlDocument GerarXml(Entidades.MDFe mdfe, X509Certificate2 certificado)
        {
            //Envio
            var mdfeEnvio = new TEnviMDFe();
            // The version "3.00" is repeated in infMDFe, infModal and the envelope's versaoDados,
            // so all of them must change together.
            mdfeEnvio.versao = "3.00";
            mdfeEnvio.idLote = "1";

            //MDFe
            var nMDFe = new TMDFe();
            mdfeEnvio.MDFe = nMDFe;

            //infMDFe
            var infMDFe = new TMDFeInfMDFe();
            nMDFe.infMDFe = infMDFe;

            // Random.Next(99999999) yields 0 to 99999998, which is later padded to 8 digits. A new
            // value is drawn on every call, so each retransmission produces a different key.
            mdfe.Codigo_Numerico_Chave = new Random().Next(99999999);

            // Concatenates the key fields with fixed widths: a two-digit UF code, yyMM (4), CNPJ
            // (14), model (2), series (3), number (9), emission type (1) and random code (8),
            // which gives 43 characters. For example, Serie 1 becomes "001" and Numero 123 becomes
            // "000000123".
            var chave = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                mdfe.Codigo_Uf_Emitente,
                mdfe.Data_Hora_Emissao.ToString("yyMM"),
                mdfe.Emitente_Cnpj.PadLeft(14, '0'),
                mdfe.Modelo.PadLeft(2, '0'),
                mdfe.Serie.ToString().PadLeft(3, '0'),
                mdfe.Numero.ToString().PadLeft(9, '0'),
                mdfe.Tipo_Emissao.ToString(),
                mdfe.Codigo_Numerico_Chave.ToString().PadLeft(8, '0'));

            int digito;
            // The helper returns the full key and reports the check digit through out. Both are
            // kept on the entity so that cDV and Chave_Acesso match the Id.
            var chaveCompleta = NotaFiscalHelper.GerarChaveCompleta(chave, out digito);

            // The element Id is "MDFe" followed by the full key, and the signing call later
            // locates this element by the name infMDFe.
            infMDFe.Id = string.Format("MDFe{0}", chaveCompleta);
            infMDFe.versao = "3.00";

            mdfe.Digito_Verificador = digito;
            mdfe.Chave_Acesso = chaveCompleta;

            // The QR code text combines the key with the environment code, and
            // CriarTag_TMDFeInfMDFeSupl later copies it into infMDFeSupl.
            mdfe.Qrcode_MDFe = "https://dfe-portal.svrs.rs.gov.br/mdfe/qrCode?chMDFe=" + chaveCompleta + "&tpAmb=" + mdfe.Ambiente.ToString();

            //Tag ide
            infMDFe.ide = CriarTag_TMDFeInfMDFeIde(mdfe);

            //Tag emit
            infMDFe.emit = CriarTag_TMDFeInfMDFeEmit(mdfe);

            //Tag infModal
            infMDFe.infModal = CriarTag_TMDFeInfMDFeInfModal(mdfe);

            //Tag infMunDescarga
            infMDFe.infDoc = CriarTag_TMDFeInfMDFeInfMunDescarga(mdfe);

            //Tag prodPredo
            if (!string.IsNullOrEmpty(mdfe.Rodo_Prop_Nome))
                infMDFe.prodPred = CriarTag_TMDFeInfMDFeProdPred(mdfe);

            //Tag tot
            infMDFe.tot = CriarTag_TMDFeInfMDFeTot(mdfe);

            //Tag infAdic
            infMDFe.infAdic = CriarTag_TMDFeInfMDFeInfAdic(mdfe);

            //Tag Supl
            nMDFe.infMDFeSupl = CriarTag_TMDFeInfMDFeSupl(mdfe);

            //Serializacao
            var xml = Serializacao.Serializar<TEnviMDFe>(mdfeEnvio, "http://www.portalfiscal.inf.br/mdfe");

            // infModal is serialized holding only its version attribute. Setting InnerXml replaces
            // its children with the rodo XML string while keeping the attribute. XmlNodeList's
            // indexer returns null when no element matches, hence the check.
            var infModal = xml.GetElementsByTagName("infModal")[0];
            if (infModal != null)
            {
                infModal.InnerXml = CriarTag_rodo(mdfe);
            }

            //Assinatura
            var xmlAssinatura = AssinarXML.AssinarXmlNfe(xml, "infMDFe", certificado);

            // The signature is appended as the last child of MDFe, after infMDFeSupl.
            var nodeMDFe = xml.GetElementsByTagName("MDFe")[0];
            if (nodeMDFe != null)
            {
                nodeMDFe.AppendChild(xmlAssinatura);
            }

            //Salva
            _session.SaveOrUpdate(mdfe);

            //Retorna o xml
            return xml;
        }

        /// <summary>
        /// Count() on the template string counts its characters, so this rejects an empty template.
        /// </summary>
        private XmlDocument CriarEnvelope(XmlDocument xml, string codUF)
        {
            //Carregando o arquivo do xml de Envelope
            if (SOAP_Envelopes.SOAP_MDFe_Recepcao.Count() == 0)
                throw new Exception("O envelope SOAP de recepção do MDFe não foi localizado");
            
            var xmlEnvelope = new XmlDocument();
            xmlEnvelope.LoadXml(SOAP_Envelopes.SOAP_MDFe_Recepcao);

            // Each placeholder is filled only if the template contains it; missing tags are
            // silently skipped.
            if (xmlEnvelope.GetElementsByTagName("cUF").Count > 0)
            {
                var tag = xmlEnvelope.GetElementsByTagName("cUF")[0];
                tag.InnerText = codUF;
            }

            if (xmlEnvelope.GetElementsByTagName("versaoDados").Count > 0)
            {
                var tag = xmlEnvelope.GetElementsByTagName("versaoDados")[0];
                tag.InnerText = "3.00";
            }

            if (xmlEnvelope.GetElementsByTagName("mdfeDadosMsg").Count > 0)
            {
                var tag = xmlEnvelope.GetElementsByTagName("mdfeDadosMsg")[0];
                // This strips the caller's document of its header node in place before its
                // InnerXml is copied under mdfeDadosMsg.
                xml.RemoveChild(xml.FirstChild); //Remove o cabecalho
                tag.InnerXml = xml.InnerXml;
            }

            return xmlEnvelope;
        }

        /// <summary>
        /// Missing reply tags leave empty strings, and a non-numeric or empty cStat parses to 0.
        /// Example: cStat "123" with xMotivo "abc" gives Codigo_Motivo 123 and Motivo "123 - abc".
        /// </summary>
        private void ProcessarRetorno(Entidades.MDFe mdfe, XmlDocument xmlRetorno)
        {
            var codRet = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
                codRet = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;

            var xMotivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
                xMotivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;

            var numeroRecibo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("nRec").Count > 0)
                numeroRecibo = xmlRetorno.GetElementsByTagName("nRec")[0].InnerText;

            var motivo = string.Format("{0} - {1}", codRet, xMotivo);

            var codigoMotivo = 0;
            int.TryParse(codRet, out codigoMotivo);

            mdfe.Codigo_Motivo = codigoMotivo;
            // Text longer than 255 characters is cut to its first 254; text of exactly 255
            // characters is stored whole.
            mdfe.Motivo = motivo.Length > 255 ? motivo.Substring(0, 254) : motivo;
            mdfe.Numero_Recibo = numeroRecibo;

            //Salva o Xml de retorno
            xmlRetorno.RemoveChild(xmlRetorno.FirstChild); //Remove o cabecalho
            mdfe.Xml_Envio_Ret = xmlRetorno;

            _session.SaveOrUpdate(mdfe);
            // Flush writes every pending change from this transmission, including the key, the
            // outgoing envelope and the reply.
            _session.Flush();

        }        
        
        /// <summary>
        /// Each enum value is found by name as "Item" plus the stored code, so a UF code of 35
        /// parses "Item35". Enum.Parse throws ArgumentException for a code with no matching member,
        /// which aborts the transmission before the entity is saved.
        /// </summary>
        private TMDFeInfMDFeIde CriarTag_TMDFeInfMDFeIde(Entidades.MDFe mdfe)
        {
            var returno = new TMDFeInfMDFeIde();

            var descricao1 = string.Format("Item{0}", mdfe.Codigo_Uf_Emitente);
            returno.cUF = (TCodUfIBGE)Enum.Parse(typeof(TCodUfIBGE), descricao1);

            var descricao2 = string.Format("Item{0}", mdfe.Ambiente);
            returno.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), descricao2);

            var descricao3 = string.Format("Item{0}", mdfe.Tipo_Emitente);
            returno.tpEmit = (TEmit)Enum.Parse(typeof(TEmit), descricao3);

            var descricao4 = string.Format("Item{0}", mdfe.Tipo_Transportador);
            returno.tpTransp = (TTransp)Enum.Parse(typeof(TTransp), descricao4);
            
            // tpTransp is written only when an owner CPF or CNPJ exists; otherwise the Specified
            // flag stays false and the serializer omits it.
            if (!string.IsNullOrEmpty(mdfe.Rodo_Prop_Cpf) || !string.IsNullOrEmpty(mdfe.Rodo_Prop_Cnpj))
                returno.tpTranspSpecified = true;

            var descricao5 = string.Format("Item{0}", mdfe.Modelo);
            returno.mod = (TModMD)Enum.Parse(typeof(TModMD), descricao5);

            returno.serie = mdfe.Serie.ToString();
            returno.nMDF = mdfe.Numero.ToString();
            // cMDF and cDV repeat the random code and check digit built into the key, so this
            // method must run after the key is computed.
            returno.cMDF = mdfe.Codigo_Numerico_Chave.ToString().PadLeft(8, '0');
            returno.cDV = mdfe.Digito_Verificador.ToString();

            var descricao6 = string.Format("Item{0}", mdfe.Modalidade);
            returno.modal = (TModalMD)Enum.Parse(typeof(TModalMD), descricao6);

            // The local date and time string is followed by whatever offset text FusoHorarioHelper
            // returns.
            var dataHora = string.Format("{0}{1}", mdfe.Data_Hora_Emissao.ToString("yyyy-MM-ddTHH:mm:ss"), Util.FusoHorarioHelper.RetornaUTC());
            returno.dhEmi = dataHora;

            var descricao7 = string.Format("Item{0}", mdfe.Tipo_Emissao);
            returno.tpEmis = (TMDFeInfMDFeIdeTpEmis)Enum.Parse(typeof(TMDFeInfMDFeIdeTpEmis), descricao7);

            var descricao8 = string.Format("Item{0}", mdfe.Processo_Emissao);
            returno.procEmi = (TMDFeInfMDFeIdeProcEmi)Enum.Parse(typeof(TMDFeInfMDFeIdeProcEmi), descricao8);

            returno.verProc = mdfe.Versao_Processo;

            // State abbreviations such as "SP" are parsed directly as enum member names.
            returno.UFIni = (TUf)Enum.Parse(typeof(TUf), mdfe.Uf_Carregamento);
            returno.UFFim = (TUf)Enum.Parse(typeof(TUf), mdfe.Uf_Descarregamento);

            //Municipios de Carregamento e Descarregamento
            var infMunCarrega = new List<TMDFeInfMDFeIdeInfMunCarrega>();
            // Only rows of type Carga are loaded; the query runs when the foreach enumerates it.
            var cargasDescargas = _session.Query<Entidades.MDFe_Municipio_Carga_Descarga>().Where(x => x.MDFe == mdfe && x.Tipo_Municipio == SelreNex.Dominio.Enumerados.TipoMunicipio.Carga);
            foreach (var mun in cargasDescargas)
            {
                var carga = new TMDFeInfMDFeIdeInfMunCarrega();
                carga.cMunCarrega = mun.Codigo_Municipio;
                carga.xMunCarrega = ValidarCampo.ValidarString(mun.Nome_Municipio);
                infMunCarrega.Add(carga);
            }

            //Percurso UF            
            var infPercurso = new List<TMDFeInfMDFeIdeInfPercurso>();
            // No ordering is applied, so the route states appear in whatever order the query
            // returns them.
            var percursos = _session.Query<Entidades.MDFe_Uf_Percurso>().Where(x => x.MDFe == mdfe);
            foreach (var item in percursos)
            {
                var percurso = new TMDFeInfMDFeIdeInfPercurso();
                percurso.UFPer = item.Sigla_Uf;
                infPercurso.Add(percurso);
            }

            // Empty result sets produce empty arrays rather than null.
            returno.infMunCarrega = infMunCarrega.ToArray();
            returno.infPercurso = infPercurso.ToArray();
            

            return returno;
        }

        private TMDFeInfMDFeEmit CriarTag_TMDFeInfMDFeEmit(Entidades.MDFe mdfe)
        {
            var emit = new TMDFeInfMDFeEmit();

            // The issuer is always identified by CNPJ, left-padded to 14 digits.
            emit.ItemElementName = ItemChoiceType.CNPJ;
            emit.Item = ValidarCampo.ValidarString(mdfe.Emitente_Cnpj.PadLeft(14, '0'));

            emit.xNome = ValidarCampo.ValidarString(mdfe.Emitente_Nome);
            emit.xFant = ValidarCampo.ValidarString(mdfe.Emitente_Fantasia);
            emit.IE = ValidarCampo.ValidarString(mdfe.Emitente_Ie);

            emit.enderEmit = new TEndeEmi();
            emit.enderEmit.xLgr = ValidarCampo.ValidarString(mdfe.Emitente_Logradouro);
            emit.enderEmit.nro = ValidarCampo.ValidarString(mdfe.Emitente_Numero);
            emit.enderEmit.UF = (TUf)Enum.Parse(typeof(TUf), mdfe.Emitente_Uf);
            emit.enderEmit.xCpl = ValidarCampo.ValidarString(mdfe.Emitente_Complemento);
            emit.enderEmit.xBairro = ValidarCampo.ValidarString(mdfe.Emitente_Bairro);
            emit.enderEmit.cMun = mdfe.Emitente_Codigo_Municipio.ToString();
            emit.enderEmit.xMun = ValidarCampo.ValidarString(mdfe.Emitente_Nome_Municipio);
            emit.enderEmit.CEP = ValidarCampo.ValidarString(mdfe.Emitente_Cep.PadLeft(8, '0'));
            emit.enderEmit.fone = ValidarCampo.ValidarString(mdfe.Emitente_Fone);
            emit.enderEmit.email = ValidarCampo.ValidarString(mdfe.Emitente_Email);

            return emit;
        }
              
        /// <summary>
        /// Sets only the version attribute; the rodo content is injected into the serialized XML by
        /// GerarXml.
        /// </summary>
        private TMDFeInfMDFeInfModal CriarTag_TMDFeInfMDFeInfModal(Entidades.MDFe mdfe)
        {
            var returno = new TMDFeInfMDFeInfModal();
            returno.versaoModal = "3.00";

            return returno;
        }

        /// <summary>
        /// Serializes the road block on its own and returns its inner XML with the header removed,
        /// ready to be inserted into infModal.
        /// </summary>
        private string CriarTag_rodo(Entidades.MDFe mdfe)
        {
            var rodo = new rodo();

            // infANTT is created here when an RNTRC exists, and may also be created by the
            // contractor block below.
            if (!string.IsNullOrEmpty(mdfe.Rodo_RNTRC))
            {
                rodo.infANTT = new rodoInfANTT();
                rodo.infANTT.RNTRC = mdfe.Rodo_RNTRC;
            }

            //Contratante
            if (!string.IsNullOrEmpty(mdfe.Rodo_Prop_Cpf))
            {
                var contratantes = new List<rodoInfANTTInfContratante>();

                if (rodo.infANTT == null)
                    rodo.infANTT = new rodoInfANTT();

                var contratante = new rodoInfANTTInfContratante();
                contratante.xNome = mdfe.Emitente_Fantasia;
                contratante.ItemElementName = ItemChoiceType5.CNPJ;
                contratante.Item = mdfe.Emitente_Cnpj;
                contratantes.Add(contratante);

                rodo.infANTT.infContratante = contratantes.ToArray();
            }

            //Veiculo de Tração
            var veicTracao = new rodoVeicTracao();
            rodo.veicTracao = veicTracao;
            veicTracao.cInt = ValidarCampo.ValidarString(mdfe.Rodo_Tracao_Codigo);
            veicTracao.placa = mdfe.Rodo_Tracao_Placa;
            veicTracao.UF = (TUf)Enum.Parse(typeof(TUf), mdfe.Rodo_Tracao_Uf);
            veicTracao.RENAVAM = ValidarCampo.ValidarString(mdfe.Rodo_Tracao_Renavam);
            veicTracao.tara = mdfe.Rodo_Tracao_Tara.ToString();

            // Capacities are written only when positive; zero leaves the element out.
            if (mdfe.Rodo_Tracao_Capacidade_Kg > 0)
                veicTracao.capKG = mdfe.Rodo_Tracao_Capacidade_Kg.ToString();

            if (mdfe.Rodo_Tracao_Capacidade_M3 > 0)
                veicTracao.capM3 = mdfe.Rodo_Tracao_Capacidade_M3.ToString();

            // Codes are padded to two digits before parsing, so a wheel type of 1 becomes
            // "Item01".
            var tpRod = string.Format("Item{0}", mdfe.Rodo_Tracao_Tipo_Rodado.ToString().PadLeft(2, '0'));
            veicTracao.tpRod = (rodoVeicTracaoTpRod)Enum.Parse(typeof(rodoVeicTracaoTpRod), tpRod);

            var tpCar = string.Format("Item{0}", mdfe.Rodo_Tracao_Tipo_Carroceria.ToString().PadLeft(2, '0'));
            veicTracao.tpCar = (rodoVeicTracaoTpCar)Enum.Parse(typeof(rodoVeicTracaoTpCar), tpCar);

            //Propietario Veiculo de Tração
            if (!string.IsNullOrEmpty(mdfe.Rodo_Prop_Cpf) || !string.IsNullOrEmpty(mdfe.Rodo_Prop_Cnpj))
            {
                var prop = new rodoVeicTracaoProp();
                veicTracao.prop = prop;

                if (!string.IsNullOrEmpty(mdfe.Rodo_Prop_Cpf))
                {
                    prop.ItemElementName = ItemChoiceType7.CPF;
                    prop.Item = mdfe.Rodo_Prop_Cpf;
                }
                else
                {
                    prop.ItemElementName = ItemChoiceType7.CNPJ;
                    prop.Item = mdfe.Rodo_Prop_Cnpj;
                }

                // A missing owner RNTRC is written as an empty string rather than left out.
                prop.RNTRC = !string.IsNullOrEmpty(mdfe.Rodo_Prop_Rntrc) ? mdfe.Rodo_Prop_Rntrc : string.Empty;

                prop.xNome = mdfe.Rodo_Prop_Nome;
                prop.IE = mdfe.Rodo_Prop_Ie;
                prop.UF = (TUf)Enum.Parse(typeof(TUf), mdfe.Rodo_Prop_Uf);

                var tpprop = string.Format("Item{0}", mdfe.Rodo_Prop_Tipo);
                prop.tpProp = (rodoVeicTracaoPropTpProp)Enum.Parse(typeof(rodoVeicTracaoPropTpProp), tpprop);
            }

            //Condutores
            var condutores = new List<rodoVeicTracaoCondutor>();
            // Each driver's CPF is left-padded to 11 digits; with no driver rows the array is
            // empty.
            var cond = _session.Query<Entidades.MDFe_Condutor>().Where(x => x.MDFe == mdfe);
            foreach (var item in cond)
            {
                var condutor = new rodoVeicTracaoCondutor();
                condutor.CPF = item.Cpf.PadLeft(11, '0');
                condutor.xNome = ValidarCampo.ValidarString(item.Nome);
                condutores.Add(condutor);
            }

            veicTracao.condutor = condutores.ToArray();


            var xml = Serializacao.Serializar<rodo>(rodo, "http://www.portalfiscal.inf.br/mdfe");

            xml.RemoveChild(xml.FirstChild); //Remove o cabecalho
            var ret = xml.InnerXml;

            return ret;
        }
                
        /// <summary>
        /// For each unloading municipality, the linked NF-e keys are loaded with a separate query.
        /// indReentrega is set to Item1 and flagged as specified only when the stored indicator is
        /// positive; otherwise it is omitted.
        /// </summary>
        private TMDFeInfMDFeInfMunDescarga[] CriarTag_TMDFeInfMDFeInfMunDescarga(Entidades.MDFe mdfe)
        {
            var lista = new List<TMDFeInfMDFeInfMunDescarga>();
            var municipios = _session.Query<Entidades.MDFe_Municipio_Carga_Descarga>().Where(x => x.MDFe == mdfe && x.Tipo_Municipio == SelreNex.Dominio.Enumerados.TipoMunicipio.Descarga);
            foreach (var mun in municipios)
            {
                var descarga = new TMDFeInfMDFeInfMunDescarga();
                descarga.cMunDescarga = mun.Codigo_Municipio;
                descarga.xMunDescarga = ValidarCampo.ValidarString(mun.Nome_Municipio);

                var infNFe = new List<TMDFeInfMDFeInfMunDescargaInfNFe>();
                var nfes = _session.Query<Entidades.MDFe_Municipio_Descarga_NFe>().Where(x => x.MDFe_Municipio_Carga_Descarga == mun);
                foreach (var item in nfes)
                {
                    var nfe = new TMDFeInfMDFeInfMunDescargaInfNFe();
                    nfe.chNFe = item.Chave_Acesso_NFe;
                    nfe.SegCodBarra = ValidarCampo.ValidarString(item.Segundo_Codigo_Barras);

                    if (item.Indicador_Reentrega > 0)
                    {
                        nfe.indReentrega = TMDFeInfMDFeInfMunDescargaInfNFeIndReentrega.Item1;
                        nfe.indReentregaSpecified = true;
                    }
                    infNFe.Add(nfe);
                }
                descarga.infNFe = infNFe.ToArray();
                lista.Add(descarga);
            }
            return lista.ToArray();
        }

        /// <summary>
        /// Each NF-e row linked to this manifest is looked up by its access key. For every note
        /// found, the item with the highest Valor_Total is kept, and the highest of those becomes
        /// the predominant product. qtde counts every row, including rows whose note is not found.
        /// First throws if a found note has no items. If no note is found, null is returned.
        /// </summary>
        private TMDFeInfMDFeProdPred CriarTag_TMDFeInfMDFeProdPred(Entidades.MDFe mdfe)
        {
            var qtde = 0;
            var cargasDescargas = _session.Query<Entidades.MDFe_Municipio_Descarga_NFe>().Where(x => x.MDFe_Municipio_Carga_Descarga.MDFe == mdfe);

            var listProdutos = new List<FIS_Item_Nota_Fiscal>();
            foreach (var item in cargasDescargas)
            {
                var nota = _session.Query<FIS_Nota_Fiscal>().Where(x=> x.Chave_Documento_Fiscal == item.Chave_Acesso_NFe).FirstOrDefault();
                qtde++;
                if (nota == null)
                    continue;

                var produtos = _session.Query<FIS_Item_Nota_Fiscal>().Where(x => x.Nota_Fiscal.Id_Nota_Fiscal == nota.Id_Nota_Fiscal);

                var produto = produtos.OrderByDescending(x=> x.Valor_Total ).First();
                listProdutos.Add(produto);
            }

            if (listProdutos.Count == 0)
                return null;

            var produtoLiberacao = listProdutos.OrderByDescending(x=> x.Valor_Total).ToList().First();

            var predo = new TMDFeInfMDFeProdPred();

            // Load types below 10 get a leading zero, so 5 parses "Item05" and 12 parses "Item12".
            var descricao = mdfe.Tipo_Carga < 10 ? string.Format("Item0{0}", mdfe.Tipo_Carga) : string.Format("Item{0}", mdfe.Tipo_Carga);
            predo.tpCarga = (TMDFeInfMDFeProdPredTpCarga)Enum.Parse(typeof(TMDFeInfMDFeProdPredTpCarga), descricao);

            predo.xProd = ValidarCampo.ValidarString(produtoLiberacao.Produto.Nome);

            // cEAN is filled only for 13-character barcodes and is left out otherwise.
            if (produtoLiberacao.Codigo_Barras.Length == 13)
                predo.cEAN = ValidarCampo.ValidarString(produtoLiberacao.Codigo_Barras);

            // Dots are stripped from the NCM code, so "1234.56.78" becomes "12345678".
            predo.NCM = ValidarCampo.ValidarString(produtoLiberacao.Produto.Id_Ncm.Replace(".", ""));

            // Loading and unloading CEPs are added only when exactly one NF-e row was counted.
            if(qtde == 1)
            {
                predo.infLotacao = new TMDFeInfMDFeProdPredInfLotacao();
                predo.infLotacao.infLocalCarrega = new TMDFeInfMDFeProdPredInfLotacaoInfLocalCarrega();

                var itemsCarga = new List<string>();
                var itemsTypeCarga = new List<ItemsChoiceType>();

                itemsCarga.Add(ValidarCampo.ValidarString(mdfe.Cep_Carga));
                itemsTypeCarga.Add(ItemsChoiceType.CEP);

                predo.infLotacao.infLocalCarrega.Items = itemsCarga.ToArray(); ;
                predo.infLotacao.infLocalCarrega.ItemsElementName = itemsTypeCarga.ToArray();

                predo.infLotacao.infLocalDescarrega = new TMDFeInfMDFeProdPredInfLotacaoInfLocalDescarrega();

                var itemsDescarga = new List<string>();
                var itemsTypeDescarga = new List<ItemsChoiceType1>();

                itemsDescarga.Add(ValidarCampo.ValidarString(mdfe.Cep_Descarga));
                itemsTypeDescarga.Add(ItemsChoiceType1.CEP);

                predo.infLotacao.infLocalDescarrega.Items = itemsDescarga.ToArray();
                predo.infLotacao.infLocalDescarrega.ItemsElementName = itemsTypeDescarga.ToArray();
            }
            return predo;                
        }
        
        private TMDFeInfMDFeTot CriarTag_TMDFeInfMDFeTot(Entidades.MDFe mdfe)
        {
            var returno = new TMDFeInfMDFeTot();

            // The CT-e and NF-e counts are written only when positive.
            if (mdfe.Total_Quantidade_CTe > 0)
                returno.qCTe = mdfe.Total_Quantidade_CTe.ToString();
      
            if (mdfe.Total_Quantidade_NFe > 0)
                returno.qNFe = mdfe.Total_Quantidade_NFe.ToString();

            // The value is formatted with 2 decimals and the weight with 4, both using '.' as the
            // separator argument.
            returno.vCarga = ValidarCampo.ValidarCampoDecimal(mdfe.Total_Valor_Carga, 2, '.');
            returno.qCarga = ValidarCampo.ValidarCampoDecimal(mdfe.Total_Peso_Carga, 4, '.');

            // The unit code is padded to two digits before parsing, so a unit of 1 becomes
            // "Item01".
            var descricao = string.Format("Item{0}", mdfe.Total_Unidade_Medida.ToString().PadLeft(2, '0'));
            returno.cUnid = (TMDFeInfMDFeTotCUnid)Enum.Parse(typeof(TMDFeInfMDFeTotCUnid), descricao);

            return returno;
        }       
        
        private TMDFeInfMDFeSupl CriarTag_TMDFeInfMDFeSupl(Entidades.MDFe mdfe)
        {
            var returno = new TMDFeInfMDFeSupl();
            // Copies the QR code text built in GerarXml, so this method must be called after that
            // text has been set.
            returno.qrCodMDFe = mdfe.Qrcode_MDFe;
            return returno;
        }

        private TMDFeInfMDFeInfAdic CriarTag_TMDFeInfMDFeInfAdic(Entidades.MDFe mdfe)
        {
            // Returns null when both texts are empty, so infAdic is omitted; otherwise both fields
            // are passed through ValidarString, even if one of them is empty.
            if (string.IsNullOrEmpty(mdfe.Info_Complementar) && string.IsNullOrEmpty(mdfe.Info_Fisco))
                return null;
            else
            {
                var returno = new TMDFeInfMDFeInfAdic();
                returno.infAdFisco = ValidarCampo.ValidarString(mdfe.Info_Fisco);
                returno.infCpl = ValidarCampo.ValidarString(mdfe.Info_Complementar);
                return returno;
            }
        }

        private TRespTec CriarTag_TRespTec(Entidades.MDFe mdfe)
        {
            var returno = new TRespTec();
            // The CNPJ is left-padded to 14 digits; the email and phone are used as stored.
            returno.CNPJ = mdfe.Resp_Tec_Cnpj.PadLeft(14, '0');
            returno.xContato = ValidarCampo.ValidarString(mdfe.Resp_Tec_Contato);
            returno.email = mdfe.Resp_Tec_Email;
            returno.fone = mdfe.Resp_Tec_Fone;
            return returno;
        }


    }
}
