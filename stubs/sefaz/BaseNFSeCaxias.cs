// Stand-in da base de NFS-e de Caxias do Sul: recebe lotes (enviarLoteNotas) e processa cada nota (número já usado ou
// inutilizado recusa a nota), responde a crítica do lote (obterCriticaLote), a consulta (consultarNotaFiscal), o
// cancelamento (cancelarNotaFiscal) e a inutilização de números (inutilizacao). Confere as assinaturas de cada pedido.
// O retorno é um XML sem namespace com sit (100 = aceito), mot e os dados que cada operação devolve.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace SefazLocal
{
    /// <summary>
    /// Keeps notes, inutilized numbers and the lote and protocol counters only in this instance's
    /// memory, so a lote, protocol or inutilização is known only within one run and numbering
    /// restarts at 1 with each new instance, whereas the real municipal service keeps its records
    /// permanently.
    /// </summary>
    internal class BaseNFSeCaxias
    {
        private class Nota
        {
            public string Chave, Cnpj, Serie, Numero, Lote, Sit, Mot, Protocolo;
            public bool Cancelada;
        }

        private readonly List<Nota> _notas = new List<Nota>();
        private readonly HashSet<string> _inutilizados = new HashSet<string>();
        private long _lotes, _protocolos;

        public XElement Processar(string operacao, XmlElement pedido)
        {
            switch (operacao)
            {
                case "enviarLoteNotas": return EnviarLote(pedido);
                case "obterCriticaLote": return CriticaLote(pedido);
                case "consultarNotaFiscal": return Consultar(pedido);
                case "cancelarNotaFiscal": return Cancelar(pedido);
                case "inutilizacao": return Inutilizar(pedido);
                default: return null;
            }
        }

        private XElement EnviarLote(XmlElement lote)
        {
            if (!ServicosAdicionais.AssinaturasValidas(lote))
                return Retorno("retornoEnvioLote", "297", "Assinatura difere do calculado");
            string cnpj = Texto(lote, "CNPJ");
            var notas = ServicosAdicionais.Descendentes(lote, "infNFSe").ToList();
            if (notas.Count == 0)
                return Retorno("retornoEnvioLote", "215", "Lote sem NFS-e");

            string cLote = (++_lotes).ToString();
            foreach (XmlElement inf in notas)
            {
                var nota = new Nota { Chave = Texto(inf, "refNF"), Cnpj = Texto(inf, "CNPJ"), Serie = Texto(inf, "serie"), Numero = Texto(inf, "nNFS-e"), Lote = cLote };
                if (nota.Cnpj != cnpj)
                    Recusar(nota, "CNPJ do prestador difere do CNPJ do lote");
                else if (_inutilizados.Contains(Numeracao(nota.Cnpj, nota.Serie, nota.Numero)))
                    Recusar(nota, "Número de NFS-e inutilizado");
                else if (_notas.Any(n => n.Sit == "100" && n.Cnpj == nota.Cnpj && n.Serie == nota.Serie && n.Numero == nota.Numero))
                    Recusar(nota, "Número de NFS-e já utilizado");
                else
                {
                    // A note that passes these three checks is authorised at once, and its other
                    // contents are not validated, which the real service would do before
                    // authorising it.
                    nota.Sit = "100";
                    nota.Mot = "NFS-e autorizada";
                    nota.Protocolo = NovoProtocolo();
                }
                _notas.Add(nota);
            }
            XElement ret = Retorno("retornoEnvioLote", "100", "Lote recebido");
            ret.AddFirst(new XElement("cLote", cLote));
            return ret;
        }

        private static void Recusar(Nota nota, string motivo)
        {
            nota.Sit = "200";
            nota.Mot = motivo;
        }

        private XElement CriticaLote(XmlElement pedido)
        {
            if (!ServicosAdicionais.AssinaturasValidas(pedido))
                return Retorno("retornoCriticaLote", "297", "Assinatura difere do calculado");
            string cnpj = Texto(pedido, "CNPJ"), cLote = Texto(pedido, "cLote");
            var notas = _notas.Where(n => n.Lote == cLote && n.Cnpj == cnpj).ToList();
            if (notas.Count == 0)
                return new XElement("retornoCriticaLote", new XElement("cLote", cLote), new XElement("mot", "Lote não localizado"));
            return new XElement("retornoCriticaLote", new XElement("cLote", cLote),
                notas.Select(n => new XElement("NFSe", new XElement("chvAcessoNFSe", n.Chave), new XElement("sit", n.Sit), new XElement("mot", n.Mot))));
        }

        private XElement Consultar(XmlElement pedido)
        {
            if (!ServicosAdicionais.AssinaturasValidas(pedido))
                return Retorno("retornoConsulta", "297", "Assinatura difere do calculado");
            Nota nota = Autorizada(pedido);
            if (nota == null)
                return Retorno("retornoConsulta", "217", "NFS-e não localizada");
            XElement ret = Retorno("retornoConsulta", "100", nota.Cancelada ? "NFS-e cancelada" : "NFS-e autorizada");
            ret.Add(new XElement("chvAcessoNFSe", nota.Chave), new XElement("nProt", nota.Protocolo), new XElement("sitNFS-e", nota.Cancelada ? "3" : "1"));
            return ret;
        }

        private XElement Cancelar(XmlElement pedido)
        {
            if (!ServicosAdicionais.AssinaturasValidas(pedido))
                return Retorno("retornoCancelamento", "297", "Assinatura difere do calculado");
            Nota nota = Autorizada(pedido);
            if (nota == null)
                return Retorno("retornoCancelamento", "217", "NFS-e não localizada para cancelamento");
            if (nota.Cancelada)
                return Retorno("retornoCancelamento", "218", "NFS-e já cancelada");
            nota.Cancelada = true;
            nota.Protocolo = NovoProtocolo();
            XElement ret = Retorno("retornoCancelamento", "100", "Cancelamento homologado");
            ret.Add(new XElement("nProt", nota.Protocolo));
            return ret;
        }

        private XElement Inutilizar(XmlElement pedido)
        {
            if (!ServicosAdicionais.AssinaturasValidas(pedido))
                return Retorno("retornoInutilizacao", "297", "Assinatura difere do calculado");
            string cnpj = Texto(pedido, "cnpjContribuinte");
            var inutilizados = new List<XElement>();
            var mensagens = new List<XElement>();
            foreach (XmlElement numero in ServicosAdicionais.Descendentes(pedido, "inutilizar"))
            {
                string n = numero.GetAttribute("numero"), serie = numero.GetAttribute("serie");
                if (_notas.Any(x => x.Sit == "100" && x.Cnpj == cnpj && x.Serie == serie && x.Numero == n))
                    mensagens.Add(new XElement("mensagem", string.Format("Número {0} série {1} já utilizado por NFS-e", n, serie)));
                else if (!_inutilizados.Add(Numeracao(cnpj, serie, n)))
                    mensagens.Add(new XElement("mensagem", string.Format("Número {0} série {1} já inutilizado", n, serie)));
                else
                    inutilizados.Add(new XElement("inutilizado", new XAttribute("numero", n), new XAttribute("serie", serie), NovoProtocolo()));
            }
            XElement ret = inutilizados.Count > 0 ? Retorno("retornoInutilizacao", "100", "Inutilização homologada")
                                                  : new XElement("retornoInutilizacao", new XElement("sit", "200"));
            if (inutilizados.Count > 0)
                ret.Add(new XElement("nProt", NovoProtocolo()), new XElement("protocolosInutilizacao", inutilizados));
            ret.Add(mensagens);
            return ret;
        }

        /// <summary>Nota autorizada do prestador pela chave (chvAcessoNFSe) do pedido.</summary>
        private Nota Autorizada(XmlElement pedido)
        {
            string cnpj = Texto(pedido, "CNPJ"), chave = Texto(pedido, "chvAcessoNFSe");
            return _notas.LastOrDefault(n => n.Sit == "100" && n.Cnpj == cnpj && n.Chave == chave);
        }

        private static string Numeracao(string cnpj, string serie, string numero)
        {
            return cnpj + "|" + serie + "|" + numero;
        }

        private string NovoProtocolo()
        {
            return DateTime.Now.ToString("yyyy") + (++_protocolos).ToString().PadLeft(9, '0');
        }

        private static XElement Retorno(string raiz, string sit, string mot)
        {
            return new XElement(raiz, new XElement("sit", sit), new XElement("mot", mot));
        }

        private static string Texto(XmlElement pai, string nome)
        {
            return ServicosAdicionais.Texto(pai, nome);
        }
    }
}
