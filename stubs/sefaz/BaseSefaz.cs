// Stand-in da base da SEFAZ autorizadora e do Ambiente Nacional, por trás do ServidorSefaz: guarda as
// NF-e autorizadas com seus protocolos e eventos, os lotes por recibo, as faixas inutilizadas e os
// documentos a distribuir por CNPJ; numera recibos, protocolos e NSU. Confere a assinatura XML do
// elemento assinado (certificado do KeyInfo), o dígito e a composição da chave de acesso e a
// numeração, e responde cada mensagem com o retorno do leiaute (elementos sem prefixo, namespace da NF-e).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace SefazLocal
{
    /// <summary>
    /// Keeps notas, lotes, inutilized ranges and distribution documents in memory. Each message is
    /// answered synchronously under one lock, chosen by the root element's local name. Unlike a
    /// real SEFAZ, no message is checked against the XML schema: an enviNFe is rejected with 225
    /// only when it has no NFe child.
    /// </summary>
    internal class BaseSefaz
    {
        private static readonly XNamespace Ns = "http://www.portalfiscal.inf.br/nfe";
        private const string VerAplic = "SefazLocal_1.00";

        private class Nota
        {
            public string Chave, Cnpj, CnpjDest, Mod, XmlNFe, XmlProt, Protocolo, DhRecbto, DigVal, XNome, IE, DhEmi, TpNF, VNF;
            public int Serie, Numero;
            public bool Cancelada;
            public List<Evento> Eventos = new List<Evento>();
        }

        private class Evento
        {
            public string TpEvento, Seq, Cnpj, XmlEvento, XmlRet;
        }

        private class Faixa
        {
            public string Cnpj, Mod;
            public int Serie, Inicio, Fim;
        }

        private class Documento
        {
            public long Nsu;
            public string Cnpj, Chave;
        }

        private readonly Dictionary<string, Nota> _notas = new Dictionary<string, Nota>();
        private readonly Dictionary<string, List<XElement>> _lotes = new Dictionary<string, List<XElement>>();
        private readonly List<Faixa> _inutilizadas = new List<Faixa>();
        private readonly List<Documento> _documentos = new List<Documento>();
        private long _recibos, _protocolos, _nsu;

        public bool EmOperacao = true;

        public XElement Processar(XmlElement dados)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(dados.OuterXml);
            XmlElement raiz = doc.DocumentElement;
            lock (this)
            {
                switch (raiz.LocalName)
                {
                    case "enviNFe": return Autorizar(raiz);
                    case "consReciNFe": return RetornoAutorizacao(raiz);
                    case "consStatServ": return Status(raiz);
                    case "consSitNFe": return ConsultarProtocolo(raiz);
                    case "envEvento": return RegistrarEventos(raiz);
                    case "inutNFe": return Inutilizar(raiz);
                    case "distDFeInt": return Distribuir(raiz);
                    default: return null;
                }
            }
        }

        #region Autorização

        private XElement Autorizar(XmlElement envi)
        {
            var nfes = Filhos(envi, "NFe").ToList();
            if (nfes.Count == 0)
                return E("retEnviNFe", Versao("4.00"), E("tpAmb", "2"), E("verAplic", VerAplic), E("cStat", "225"),
                         E("xMotivo", "Rejeição: Falha no Schema XML do lote de NFe"), E("dhRecbto", Agora()));

            string cUF = Texto(nfes[0], "cUF"), tpAmb = Texto(nfes[0], "tpAmb");
            // Every NF-e is authorized or rejected here, before the receipt is returned, even when
            // indSinc is not 1. A later consReciNFe therefore always finds the lote processed
            // (104) or unknown (106). It never gets 105 (lote still being processed), which a real
            // SEFAZ can return for an asynchronous lote.
            var prots = nfes.Select(AutorizarNFe).ToList();
            string nRec = cUF.PadLeft(2, '0') + "1" + (++_recibos).ToString().PadLeft(12, '0');
            _lotes[nRec] = prots;

            bool sincrono = Texto(envi, "indSinc") == "1";
            return E("retEnviNFe", Versao("4.00"), E("tpAmb", tpAmb), E("verAplic", VerAplic),
                     E("cStat", sincrono ? "104" : "103"), E("xMotivo", sincrono ? "Lote processado" : "Lote recebido com sucesso"),
                     E("cUF", cUF), E("dhRecbto", Agora()), E("infRec", E("nRec", nRec), E("tMed", "1")),
                     sincrono ? prots : null);
        }

        private XElement AutorizarNFe(XmlElement nfe)
        {
            XmlElement inf = Filho(nfe, "infNFe");
            string id = inf == null ? "" : inf.GetAttribute("Id");
            string chave = id.StartsWith("NFe") ? id.Substring(3) : id;
            string tpAmb = Texto(nfe, "tpAmb");

            if (!AssinaturaValida(inf))
                return Prot(tpAmb, chave, "297", "Rejeição: Assinatura difere do calculado");
            if (!DigitoValido(chave))
                return Prot(tpAmb, chave, "253", "Rejeição: Digito Verificador da chave de acesso composta inválida");
            if (ChaveComposta(inf) != chave)
                return Prot(tpAmb, chave, "502", "Rejeição: Erro na Chave de Acesso - Campo Id não corresponde à concatenação dos campos correspondentes");

            XmlElement emit = Filho(inf, "emit"), dest = Filho(inf, "dest");
            var nota = new Nota
            {
                Chave = chave,
                Cnpj = Texto(emit, "CNPJ"),
                CnpjDest = dest == null ? null : (Texto(dest, "CNPJ") ?? Texto(dest, "CPF")),
                Mod = Texto(inf, "mod"),
                Serie = int.Parse(Texto(inf, "serie")),
                Numero = int.Parse(Texto(inf, "nNF")),
                XNome = Texto(emit, "xNome"),
                IE = Texto(emit, "IE"),
                DhEmi = Texto(inf, "dhEmi"),
                TpNF = Texto(inf, "tpNF"),
                VNF = Texto(Filho(inf, "total"), "vNF"),
            };

            if (_inutilizadas.Any(f => f.Cnpj == nota.Cnpj && f.Mod == nota.Mod && f.Serie == nota.Serie && f.Inicio <= nota.Numero && nota.Numero <= f.Fim))
                return Prot(tpAmb, chave, "206", "Rejeição: NF-e já está inutilizada na Base de dados da SEFAZ");

            Nota existente = _notas.Values.FirstOrDefault(n => n.Cnpj == nota.Cnpj && n.Mod == nota.Mod && n.Serie == nota.Serie && n.Numero == nota.Numero);
            if (existente != null && existente.Chave == chave)
                return Prot(tpAmb, chave, "204", "Rejeição: Duplicidade de NF-e [nProt:" + existente.Protocolo + "]");
            if (existente != null)
                return Prot(tpAmb, chave, "539", "Rejeição: Duplicidade de NF-e com diferença na Chave de Acesso [chNFe:" + existente.Chave + "]");

            nota.Protocolo = NovoProtocolo(chave.Substring(0, 2));
            nota.DhRecbto = Agora();
            nota.DigVal = Texto(Filho(nfe, "Signature"), "DigestValue");
            nota.XmlNFe = nfe.OuterXml;
            XElement prot = Prot(tpAmb, chave, "100", "Autorizado o uso da NF-e", nota);
            nota.XmlProt = prot.ToString(SaveOptions.DisableFormatting);
            _notas[chave] = nota;

            // Only the destinatário gets a distribution entry, and only for the NF-e itself.
            // Events are never queued, whereas the Ambiente Nacional also distributes event
            // documents such as resEvento.
            if (!string.IsNullOrEmpty(nota.CnpjDest))
                _documentos.Add(new Documento { Nsu = ++_nsu, Cnpj = nota.CnpjDest, Chave = chave });
            return prot;
        }

        private static XElement Prot(string tpAmb, string chave, string cStat, string xMotivo, Nota nota = null)
        {
            return E("protNFe", Versao("4.00"),
                     E("infProt", nota == null ? null : new XAttribute("Id", "ID" + nota.Protocolo),
                       E("tpAmb", tpAmb), E("verAplic", VerAplic), E("chNFe", chave),
                       E("dhRecbto", nota == null ? Agora() : nota.DhRecbto),
                       nota == null ? null : E("nProt", nota.Protocolo),
                       nota == null ? null : E("digVal", nota.DigVal),
                       E("cStat", cStat), E("xMotivo", xMotivo)));
        }

        private XElement RetornoAutorizacao(XmlElement cons)
        {
            string nRec = Texto(cons, "nRec") ?? "";
            List<XElement> prots;
            bool achou = _lotes.TryGetValue(nRec, out prots);
            return E("retConsReciNFe", Versao("4.00"), E("tpAmb", Texto(cons, "tpAmb")), E("verAplic", VerAplic), E("nRec", nRec),
                     E("cStat", achou ? "104" : "106"), E("xMotivo", achou ? "Lote processado" : "Lote não localizado"),
                     E("cUF", nRec.Length >= 2 ? nRec.Substring(0, 2) : ""), E("dhRecbto", Agora()), achou ? prots : null);
        }

        #endregion

        #region Status e consulta

        private XElement Status(XmlElement cons)
        {
            return E("retConsStatServ", Versao("4.00"), E("tpAmb", Texto(cons, "tpAmb")), E("verAplic", VerAplic),
                     E("cStat", EmOperacao ? "107" : "108"),
                     E("xMotivo", EmOperacao ? "Serviço em Operação" : "Serviço Paralisado Momentaneamente (curto prazo)"),
                     E("cUF", Texto(cons, "cUF")), E("dhRecbto", Agora()), E("tMed", "1"));
        }

        private XElement ConsultarProtocolo(XmlElement cons)
        {
            string chave = Texto(cons, "chNFe") ?? "";
            Nota nota;
            string cStat, xMotivo;
            if (!DigitoValido(chave))
            {
                nota = null; cStat = "236"; xMotivo = "Rejeição: Chave de Acesso com dígito verificador inválido";
            }
            else if (!_notas.TryGetValue(chave, out nota))
            {
                cStat = "217"; xMotivo = "Rejeição: NF-e não consta na base de dados da SEFAZ";
            }
            else if (nota.Cancelada)
            {
                cStat = "101"; xMotivo = "Cancelamento de NF-e homologado";
            }
            else
            {
                cStat = "100"; xMotivo = "Autorizado o uso da NF-e";
            }

            return E("retConsSitNFe", Versao("4.00"), E("tpAmb", Texto(cons, "tpAmb")), E("verAplic", VerAplic),
                     E("cStat", cStat), E("xMotivo", xMotivo), E("cUF", chave.Length >= 2 ? chave.Substring(0, 2) : ""),
                     E("dhRecbto", Agora()), E("chNFe", chave),
                     nota == null ? null : XElement.Parse(nota.XmlProt),
                     nota == null ? null : nota.Eventos.Select(ev => E("procEventoNFe", Versao("1.00"), XElement.Parse(ev.XmlEvento), XElement.Parse(ev.XmlRet))));
        }

        #endregion

        #region Eventos

        private XElement RegistrarEventos(XmlElement env)
        {
            var eventos = Filhos(env, "evento").ToList();
            string tpAmb = eventos.Count > 0 ? Texto(eventos[0], "tpAmb") : "2";
            string cOrgao = eventos.Count > 0 ? Texto(eventos[0], "cOrgao") : "";
            return E("retEnvEvento", Versao("1.00"), E("idLote", Texto(env, "idLote")), E("tpAmb", tpAmb), E("verAplic", VerAplic),
                     E("cOrgao", cOrgao), E("cStat", "128"), E("xMotivo", "Lote de Evento Processado"),
                     eventos.Select(RegistrarEvento).ToList());
        }

        private XElement RegistrarEvento(XmlElement evento)
        {
            XmlElement inf = Filho(evento, "infEvento");
            string chave = Texto(inf, "chNFe") ?? "", tpEvento = Texto(inf, "tpEvento"), seq = Texto(inf, "nSeqEvento");
            string cnpj = Texto(inf, "CNPJ") ?? Texto(inf, "CPF");

            Func<string, string, string, XElement> retorno = (cStat, xMotivo, nProt) =>
                E("retEvento", Versao("1.00"),
                  E("infEvento", nProt == null ? null : new XAttribute("Id", "ID" + nProt),
                    E("tpAmb", Texto(inf, "tpAmb")), E("verAplic", VerAplic), E("cOrgao", Texto(inf, "cOrgao")),
                    E("cStat", cStat), E("xMotivo", xMotivo), E("chNFe", chave), E("tpEvento", tpEvento),
                    E("xEvento", Texto(inf, "descEvento")), E("nSeqEvento", seq), E("dhRegEvento", Agora()),
                    nProt == null ? null : E("nProt", nProt)));

            if (!AssinaturaValida(inf))
                return retorno("297", "Rejeição: Assinatura difere do calculado", null);
            if (!DigitoValido(chave))
                return retorno("236", "Rejeição: Chave de Acesso com dígito verificador inválido", null);

            Nota nota;
            if (!_notas.TryGetValue(chave, out nota))
                return retorno("217", "Rejeição: NF-e não consta na base de dados da SEFAZ", null);
            if (nota.Cancelada)
                return retorno("218", "Rejeição: NF-e já está cancelada na base de dados da SEFAZ", null);
            if (nota.Eventos.Any(e => e.TpEvento == tpEvento && e.Seq == seq && e.Cnpj == cnpj))
                return retorno("573", "Rejeição: Duplicidade de Evento", null);
            if (tpEvento == "110111" && Texto(inf, "nProt") != nota.Protocolo)
                return retorno("222", "Rejeição: Protocolo de Autorização de Uso difere do cadastrado", null);

            XElement ret = retorno("135", "Evento registrado e vinculado a NF-e", NovoProtocolo(chave.Substring(0, 2)));
            nota.Eventos.Add(new Evento
            {
                TpEvento = tpEvento,
                Seq = seq,
                Cnpj = cnpj,
                XmlEvento = evento.OuterXml,
                XmlRet = ret.ToString(SaveOptions.DisableFormatting)
            });
            if (tpEvento == "110111")
                nota.Cancelada = true;
            return ret;
        }

        #endregion

        #region Inutilização

        private XElement Inutilizar(XmlElement inut)
        {
            XmlElement inf = Filho(inut, "infInut");
            var faixa = new Faixa
            {
                Cnpj = Texto(inf, "CNPJ"),
                Mod = Texto(inf, "mod"),
                Serie = int.Parse(Texto(inf, "serie")),
                Inicio = int.Parse(Texto(inf, "nNFIni")),
                Fim = int.Parse(Texto(inf, "nNFFin"))
            };

            string cStat, xMotivo, nProt = null;
            if (!AssinaturaValida(inf))
            {
                cStat = "297"; xMotivo = "Rejeição: Assinatura difere do calculado";
            }
            else if (faixa.Inicio > faixa.Fim)
            {
                cStat = "242"; xMotivo = "Rejeição: Número inicial maior que o número final";
            }
            else if (_inutilizadas.Any(f => f.Cnpj == faixa.Cnpj && f.Mod == faixa.Mod && f.Serie == faixa.Serie && f.Inicio <= faixa.Fim && faixa.Inicio <= f.Fim))
            {
                cStat = "256"; xMotivo = "Rejeição: Uma NF-e da faixa já está inutilizada na Base de dados da SEFAZ";
            }
            else if (_notas.Values.Any(n => n.Cnpj == faixa.Cnpj && n.Mod == faixa.Mod && n.Serie == faixa.Serie && faixa.Inicio <= n.Numero && n.Numero <= faixa.Fim))
            {
                cStat = "241"; xMotivo = "Rejeição: Um número da faixa já foi utilizado";
            }
            else
            {
                cStat = "102"; xMotivo = "Inutilização de número homologado";
                nProt = NovoProtocolo(Texto(inf, "cUF"));
                _inutilizadas.Add(faixa);
            }

            return E("retInutNFe", Versao("4.00"),
                     E("infInut", nProt == null ? null : new XAttribute("Id", "ID" + nProt),
                       E("tpAmb", Texto(inf, "tpAmb")), E("verAplic", VerAplic), E("cStat", cStat), E("xMotivo", xMotivo),
                       E("cUF", Texto(inf, "cUF")), E("ano", Texto(inf, "ano")), E("CNPJ", faixa.Cnpj), E("mod", faixa.Mod),
                       E("serie", Texto(inf, "serie")), E("nNFIni", Texto(inf, "nNFIni")), E("nNFFin", Texto(inf, "nNFFin")),
                       E("dhRecbto", Agora()), nProt == null ? null : E("nProt", nProt)));
        }

        #endregion

        #region Distribuição DF-e

        private XElement Distribuir(XmlElement dist)
        {
            string cnpj = Texto(dist, "CNPJ") ?? Texto(dist, "CPF");
            string tpAmb = Texto(dist, "tpAmb");
            var meus = _documentos.Where(d => d.Cnpj == cnpj).ToList();
            long maxNsu = meus.Count > 0 ? meus.Max(d => d.Nsu) : 0;

            Func<string, string, long, IEnumerable<XElement>, XElement> retorno = (cStat, xMotivo, ultNsu, docs) =>
                E("retDistDFeInt", Versao("1.01"), E("tpAmb", tpAmb), E("verAplic", VerAplic), E("cStat", cStat), E("xMotivo", xMotivo),
                  E("dhResp", Agora()), E("ultNSU", Nsu(ultNsu)), E("maxNSU", Nsu(maxNsu)),
                  docs == null ? null : E("loteDistDFeInt", docs));

            XmlElement consChave = Filho(dist, "consChNFe");
            if (consChave != null)
            {
                Nota nota;
                if (!_notas.TryGetValue(Texto(consChave, "chNFe") ?? "", out nota))
                    return retorno("217", "Rejeição: NF-e não consta na base de dados da SEFAZ", 0, null);
                if (nota.Cancelada)
                    return retorno("653", "Rejeição: NF-e cancelada, arquivo indisponível para download", 0, null);
                if (nota.Cnpj != cnpj && !(nota.CnpjDest == cnpj && Ciente(nota, cnpj)))
                    return retorno("640", "Rejeição: CNPJ/CPF do interessado não possui permissão para consultar esta NF-e", 0, null);

                long nsu = meus.Where(d => d.Chave == nota.Chave).Select(d => d.Nsu).FirstOrDefault();
                return retorno("138", "Documento localizado", nsu, new[] { DocZip(nsu, "procNFe_v4.00", NfeProc(nota)) });
            }

            long ultimo;
            // Repeated queries are never refused. The real distribution service answers 656
            // (consumo indevido) when it is called too often, for example again with ultNSU
            // already equal to maxNSU.
            long.TryParse(Texto(dist, "ultNSU"), out ultimo);
            var lote = meus.Where(d => d.Nsu > ultimo).OrderBy(d => d.Nsu).Take(50).ToList();
            if (lote.Count == 0)
                return retorno("137", "Nenhum documento localizado", ultimo, null);

            return retorno("138", "Documento localizado", lote.Last().Nsu, lote.Select(d =>
            {
                Nota nota = _notas[d.Chave];
                return Ciente(nota, cnpj) ? DocZip(d.Nsu, "procNFe_v4.00", NfeProc(nota)) : DocZip(d.Nsu, "resNFe_v1.01", ResNFe(nota));
            }).ToList());
        }

        /// <summary>O destinatário que deu ciência ou confirmou a operação recebe o XML completo.</summary>
        private static bool Ciente(Nota nota, string cnpj)
        {
            return nota.Eventos.Any(e => e.Cnpj == cnpj && (e.TpEvento == "210200" || e.TpEvento == "210210"));
        }

        private static string NfeProc(Nota nota)
        {
            return "<nfeProc xmlns=\"" + Ns.NamespaceName + "\" versao=\"4.00\">" + nota.XmlNFe + nota.XmlProt + "</nfeProc>";
        }

        private static string ResNFe(Nota nota)
        {
            return E("resNFe", Versao("1.01"), E("chNFe", nota.Chave), E("CNPJ", nota.Cnpj), E("xNome", nota.XNome), E("IE", nota.IE),
                     E("dhEmi", nota.DhEmi), E("tpNF", nota.TpNF), E("vNF", nota.VNF), E("digVal", nota.DigVal),
                     E("dhRecbto", nota.DhRecbto), E("nProt", nota.Protocolo), E("cSitNFe", nota.Cancelada ? "3" : "1"))
                .ToString(SaveOptions.DisableFormatting);
        }

        private static XElement DocZip(long nsu, string schema, string xml)
        {
            using (var saida = new MemoryStream())
            {
                using (var gzip = new GZipStream(saida, CompressionMode.Compress))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(xml);
                    gzip.Write(bytes, 0, bytes.Length);
                }
                return E("docZip", new XAttribute("NSU", Nsu(nsu)), new XAttribute("schema", schema), Convert.ToBase64String(saida.ToArray()));
            }
        }

        #endregion

        #region Conferências

        /// <summary>Assinatura enveloped do elemento (Reference "#Id"), conferida com o certificado do KeyInfo.</summary>
        private static bool AssinaturaValida(XmlElement assinado)
        {
            if (assinado == null)
                return false;
            XmlElement assinatura = Filho((XmlElement)assinado.ParentNode, "Signature");
            if (assinatura == null)
                return false;

            try
            {
                var signedXml = new SignedXml(assinado.OwnerDocument);
                signedXml.LoadXml(assinatura);
                if (signedXml.SignedInfo.References.Count != 1
                    || ((Reference)signedXml.SignedInfo.References[0]).Uri != "#" + assinado.GetAttribute("Id"))
                    return false;

                X509Certificate certificado = signedXml.KeyInfo.OfType<KeyInfoX509Data>()
                    .SelectMany(d => d.Certificates.Cast<X509Certificate>()).FirstOrDefault();
                // With verifySignatureOnly true, only the signature value is checked against the
                // certificate found in KeyInfo. Its chain, validity dates and revocation are not
                // checked. A real SEFAZ rejects signatures whose certificate is expired or outside
                // the ICP-Brasil chain, so any self-made certificate passes here.
                return certificado != null && signedXml.CheckSignature(new X509Certificate2(certificado), true);
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        /// <summary>Dígito módulo 11 da chave de 44 posições (pesos 2 a 9 da direita; resto 0 ou 1 dá 0).</summary>
        internal static bool DigitoValido(string chave)
        {
            if (chave == null || chave.Length != 44 || !chave.All(char.IsDigit))
                return false;
            int soma = 0, peso = 2;
            for (int i = 42; i >= 0; i--)
            {
                soma += (chave[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }
            int resto = soma % 11;
            return (resto < 2 ? 0 : 11 - resto) == chave[43] - '0';
        }

        /// <summary>cUF + AAMM da emissão + CNPJ + modelo + série + número + tpEmis + cNF + cDV, como a chave se compõe.</summary>
        private static string ChaveComposta(XmlElement inf)
        {
            XmlElement ide = Filho(inf, "ide");
            string dhEmi = Texto(ide, "dhEmi") ?? "";
            if (dhEmi.Length < 7)
                return "";
            return Texto(ide, "cUF") + dhEmi.Substring(2, 2) + dhEmi.Substring(5, 2)
                   + (Texto(Filho(inf, "emit"), "CNPJ") ?? "").PadLeft(14, '0')
                   + Texto(ide, "mod").PadLeft(2, '0') + Texto(ide, "serie").PadLeft(3, '0') + Texto(ide, "nNF").PadLeft(9, '0')
                   + Texto(ide, "tpEmis") + Texto(ide, "cNF").PadLeft(8, '0') + Texto(ide, "cDV");
        }

        #endregion

        #region Auxiliares

        private string NovoProtocolo(string cUF)
        {
            return "1" + cUF.PadLeft(2, '0') + DateTime.Now.ToString("yy") + (++_protocolos).ToString().PadLeft(10, '0');
        }

        private static string Nsu(long nsu)
        {
            return nsu.ToString().PadLeft(15, '0');
        }

        private static string Agora()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
        }

        private static XElement E(string nome, params object[] conteudo)
        {
            return new XElement(Ns + nome, conteudo);
        }

        private static XAttribute Versao(string versao)
        {
            return new XAttribute("versao", versao);
        }

        private static XmlElement Filho(XmlElement pai, string nome)
        {
            return pai == null ? null : Filhos(pai, nome).FirstOrDefault();
        }

        private static IEnumerable<XmlElement> Filhos(XmlElement pai, string nome)
        {
            return pai.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == nome);
        }

        /// <summary>Texto do primeiro descendente com o nome local dado.</summary>
        private static string Texto(XmlElement pai, string nome)
        {
            XmlElement e = pai == null ? null : pai.SelectSingleNode(".//*[local-name()='" + nome + "']") as XmlElement;
            return e == null ? null : e.InnerText;
        }

        #endregion
    }
}
