// Stand-in da base do MDF-e na SVRS (recepção do lote, enviMDFe 3.00): confere a assinatura de infMDFe, o dígito e
// a composição da chave de acesso e a numeração (emitente, série, número), guarda os manifestos aceitos com seus
// recibos e protocolos e responde retEnviMDFe (elementos sem prefixo, namespace do MDF-e). Como a biblioteca não
// consulta o recibo (MDFeRetRecepcao), as recusas do processamento vêm já na resposta da recepção.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace SefazLocal
{
    /// <summary>
    /// Keeps accepted manifests and both counters only in this instance's memory, so duplicates are
    /// caught only within one run and a new instance numbers receipts and protocols from 1 again,
    /// whereas the real authoriser keeps its records permanently.
    /// </summary>
    internal class BaseMDFe
    {
        private static readonly XNamespace Ns = "http://www.portalfiscal.inf.br/mdfe";

        private class Manifesto
        {
            public string Chave, Cnpj, Serie, Numero, Recibo, Protocolo;
        }

        private readonly Dictionary<string, Manifesto> _manifestos = new Dictionary<string, Manifesto>();
        private long _recibos, _protocolos;

        public XElement Processar(XmlElement dados)
        {
            if (dados.LocalName != "enviMDFe")
                return null;
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(dados.OuterXml);
            XmlElement inf = ServicosAdicionais.Descendentes(doc.DocumentElement, "infMDFe").FirstOrDefault();
            string id = inf == null ? "" : inf.GetAttribute("Id");
            string chave = id.StartsWith("MDFe") ? id.Substring(4) : id;
            Func<string, string> ide = n => ServicosAdicionais.Texto(inf, n);
            string cUF = ide("cUF") ?? "", tpAmb = ide("tpAmb");

            Func<string, string, XElement> retorno = (cStat, xMotivo) => E("retEnviMDFe", new XAttribute("versao", "3.00"),
                E("tpAmb", tpAmb), E("cUF", cUF), E("verAplic", "SefazLocal_MDFe"), E("cStat", cStat), E("xMotivo", xMotivo));

            // Only a missing infMDFe gives the schema rejection 215 here, unlike the real service,
            // which validates the whole message against the schema.
            if (inf == null)
                return retorno("215", "Rejeição: Falha no schema XML");
            if (!ServicosAdicionais.AssinaturasValidas(doc.DocumentElement, id))
                return retorno("297", "Rejeição: Assinatura difere do calculado");
            if (!BaseSefaz.DigitoValido(chave))
                return retorno("253", "Rejeição: Digito Verificador da chave de acesso composta invalida");

            string dhEmi = ide("dhEmi") ?? "";
            var manifesto = new Manifesto { Chave = chave, Cnpj = ide("CNPJ") ?? ide("CPF"), Serie = ide("serie"), Numero = ide("nMDF") };
            string composta = dhEmi.Length < 7 ? "" : cUF + dhEmi.Substring(2, 2) + dhEmi.Substring(5, 2) + (manifesto.Cnpj ?? "").PadLeft(14, '0')
                + ide("mod") + manifesto.Serie.PadLeft(3, '0') + manifesto.Numero.PadLeft(9, '0') + ide("tpEmis") + ide("cMDF") + ide("cDV");
            if (composta != chave)
                return retorno("252", "Rejeição: Chave de acesso do MDF-e não corresponde aos campos do manifesto");

            Manifesto existente = _manifestos.Values.FirstOrDefault(m => m.Cnpj == manifesto.Cnpj && m.Serie == manifesto.Serie && m.Numero == manifesto.Numero);
            if (existente != null)
                return retorno("204", "Rejeição: Duplicidade de MDF-e [nProt:" + existente.Protocolo + "][chMDFe:" + existente.Chave + "]");

            manifesto.Recibo = cUF.PadLeft(2, '0') + "1" + (++_recibos).ToString().PadLeft(12, '0');
            manifesto.Protocolo = "9" + cUF.PadLeft(2, '0') + DateTime.Now.ToString("yy") + (++_protocolos).ToString().PadLeft(10, '0');
            _manifestos[chave] = manifesto;

            XElement ret = retorno("103", "Arquivo recebido com sucesso");
            ret.Add(E("infRec", E("nRec", manifesto.Recibo), E("dhRecbto", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz")), E("tMed", "1")));
            return ret;
        }

        private static XElement E(string nome, params object[] conteudo)
        {
            return new XElement(Ns + nome, conteudo);
        }
    }
}
