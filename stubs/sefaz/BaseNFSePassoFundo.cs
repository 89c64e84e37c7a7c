// Stand-in da base de NFS-e de Passo Fundo (leiaute ABRASF): recebe lotes de RPS (recepcionarLoteRpsLimitado),
// confere as assinaturas, numera o protocolo e processa o lote (RPS já convertido recusa o lote inteiro; senão cada
// RPS vira uma NFS-e numerada com código de verificação); responde a situação do lote (consultarSituacaoLoteRps), a
// NFS-e pelo RPS (consultarNfsePorRps) e pelo número (consultarNfse) e cancela (cancelarNfse). Respostas no
// namespace ABRASF, sem prefixo, com ListaMensagemRetorno nas recusas.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace SefazLocal
{
    /// <summary>
    /// Keeps lotes and NFS-e in in-memory lists and answers each ABRASF operation at once. A lote
    /// is fully processed inside the reception call, so consultarSituacaoLoteRps only ever answers
    /// situation 1, 3 or 4. It never returns situation 2 (not yet processed), which a real ABRASF
    /// service gives while a lote waits in its queue.
    /// </summary>
    internal class BaseNFSePassoFundo
    {
        private static readonly XNamespace Ns = "http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd";

        private class Nfse
        {
            public string Cnpj, Numero, CodigoVerificacao, DataEmissao, RpsNumero, RpsSerie, RpsTipo, XmlInfRps, DataCancelamento;
        }

        private class Lote
        {
            public string Cnpj, NumeroLote, Protocolo;
            public List<XElement> Erros = new List<XElement>();
        }

        private readonly List<Nfse> _notas = new List<Nfse>();
        private readonly List<Lote> _lotes = new List<Lote>();
        private long _protocolos, _numeros;

        public XElement Processar(string operacao, XmlElement pedido)
        {
            switch (operacao)
            {
                case "recepcionarLoteRpsLimitado": return RecepcionarLote(pedido);
                case "consultarSituacaoLoteRps": return SituacaoLote(pedido);
                case "consultarNfsePorRps": return ConsultarPorRps(pedido);
                case "consultarNfse": return ConsultarNfse(pedido);
                case "cancelarNfse": return Cancelar(pedido);
                default: return null;
            }
        }

        private XElement RecepcionarLote(XmlElement envio)
        {
            // The request is not validated against the ABRASF schema, as a real service does. Only
            // the LoteRps and InfRps signatures, RPS already converted and QuantidadeRps are
            // checked, so a malformed RPS can still become an NFS-e here.
            XmlElement loteRps = ServicosAdicionais.Descendentes(envio, "LoteRps").FirstOrDefault();
            if (loteRps == null || !ServicosAdicionais.AssinaturasValidas(envio, loteRps.GetAttribute("id")))
                return Erros("EnviarLoteRpsResposta", Mensagem("E515", "Assinatura do lote inválida", "Assine o LoteRps com o certificado do prestador"));

            var lote = new Lote { Cnpj = Texto(loteRps, "Cnpj"), NumeroLote = Texto(loteRps, "NumeroLote"), Protocolo = (++_protocolos).ToString().PadLeft(12, '0') };
            var rpss = ServicosAdicionais.Descendentes(loteRps, "InfRps").ToList();
            var novas = new List<Nfse>();
            foreach (XmlElement inf in rpss)
            {
                XmlElement id = ServicosAdicionais.Descendentes(inf, "IdentificacaoRps").First();
                var nota = new Nfse { Cnpj = lote.Cnpj, DataEmissao = Texto(inf, "DataEmissao"), RpsNumero = Texto(id, "Numero"), RpsSerie = Texto(id, "Serie"), RpsTipo = Texto(id, "Tipo"), XmlInfRps = inf.InnerXml };
                if (string.IsNullOrEmpty(inf.GetAttribute("id")) || !ServicosAdicionais.AssinaturasValidas((XmlElement)inf.ParentNode, inf.GetAttribute("id")))
                    lote.Erros.Add(Mensagem("E514", "Assinatura do RPS " + nota.RpsNumero + " inválida", "Assine cada InfRps"));
                else if (_notas.Concat(novas).Any(n => n.Cnpj == nota.Cnpj && n.RpsNumero == nota.RpsNumero && n.RpsSerie == nota.RpsSerie && n.RpsTipo == nota.RpsTipo))
                    lote.Erros.Add(Mensagem("E10", "RPS " + nota.RpsNumero + " série " + nota.RpsSerie + " já informado", "Informe um número de RPS ainda não convertido em NFS-e"));
                novas.Add(nota);
            }
            if (rpss.Count.ToString() != Texto(loteRps, "QuantidadeRps"))
                lote.Erros.Add(Mensagem("E69", "Quantidade de RPS difere da informada no lote", "Informe em QuantidadeRps o número de RPS da ListaRps"));

            if (lote.Erros.Count == 0)
                foreach (Nfse nota in novas)
                {
                    nota.Numero = (++_numeros).ToString();
                    using (var md5 = MD5.Create())
                        nota.CodigoVerificacao = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(nota.Cnpj + nota.Numero + nota.XmlInfRps))).Replace("-", "").Substring(0, 9);
                    _notas.Add(nota);
                }
            _lotes.Add(lote);
            return E("EnviarLoteRpsResposta", E("NumeroLote", lote.NumeroLote), E("DataRecebimento", ServicosAdicionais.Agora()), E("Protocolo", lote.Protocolo));
        }

        private XElement SituacaoLote(XmlElement pedido)
        {
            Lote lote = _lotes.FirstOrDefault(l => l.Protocolo == Texto(pedido, "Protocolo") && l.Cnpj == Texto(pedido, "Cnpj"));
            if (lote == null)
                return E("ConsultarSituacaoLoteRpsResposta", E("Situacao", "1"),
                         Lista(Mensagem("E86", "Número do protocolo informado inexistente", "Informe o protocolo devolvido no envio do lote")));
            return E("ConsultarSituacaoLoteRpsResposta", E("NumeroLote", lote.NumeroLote), E("Situacao", lote.Erros.Count == 0 ? "4" : "3"),
                     Lista(lote.Erros.Count == 0 ? new List<XElement> { Mensagem("L000", "Lote processado com sucesso", "") } : lote.Erros));
        }

        private XElement ConsultarPorRps(XmlElement pedido)
        {
            XmlElement id = ServicosAdicionais.Descendentes(pedido, "IdentificacaoRps").FirstOrDefault();
            Nfse nota = id == null ? null : _notas.FirstOrDefault(n => n.Cnpj == Texto(pedido, "Cnpj") && n.RpsNumero == Texto(id, "Numero")
                                                                     && n.RpsSerie == Texto(id, "Serie") && n.RpsTipo == Texto(id, "Tipo"));
            if (nota == null)
                return Erros("ConsultarNfseRpsResposta", Mensagem("E92", "RPS não convertido em NFS-e", "Aguarde o processamento do lote"));
            return E("ConsultarNfseRpsResposta", CompNfse(nota));
        }

        private XElement ConsultarNfse(XmlElement pedido)
        {
            XmlElement prestador = ServicosAdicionais.Descendentes(pedido, "Prestador").First();
            string numero = Texto(pedido, "NumeroNfse"), inicio = Texto(pedido, "DataInicial") ?? "", fim = Texto(pedido, "DataFinal") ?? "9";
            var notas = _notas.Where(n => n.Cnpj == Texto(prestador, "Cnpj") && (numero == null || n.Numero == numero)
                                          && string.CompareOrdinal(n.DataEmissao.Substring(0, 10), inicio) >= 0
                                          && string.CompareOrdinal(n.DataEmissao.Substring(0, 10), fim) <= 0).ToList();
            if (notas.Count == 0)
                return Erros("ConsultarNfseResposta", Mensagem("E97", "Nenhuma NFS-e encontrada para os filtros informados", "Confira o número e o período de emissão"));
            return E("ConsultarNfseResposta", E("ListaNfse", notas.Select(CompNfse)));
        }

        private XElement Cancelar(XmlElement envio)
        {
            XmlElement id = ServicosAdicionais.Descendentes(envio, "IdentificacaoNfse").FirstOrDefault();
            if (id == null || !ServicosAdicionais.AssinaturasValidas(envio))
                return Erros("CancelarNfseResposta", Mensagem("E515", "Assinatura do pedido de cancelamento inválida", "Assine o Pedido com o certificado do prestador"));
            Nfse nota = _notas.FirstOrDefault(n => n.Cnpj == Texto(id, "Cnpj") && n.Numero == Texto(id, "Numero"));
            if (nota == null)
                return Erros("CancelarNfseResposta", Mensagem("E78", "NFS-e não encontrada", "Informe o número de uma NFS-e do prestador"));
            if (nota.DataCancelamento != null)
                return Erros("CancelarNfseResposta", Mensagem("E79", "NFS-e já está cancelada", ""));
            nota.DataCancelamento = ServicosAdicionais.Agora();
            return E("CancelarNfseResposta", E("Cancelamento", Confirmacao(nota)));
        }

        private static XElement CompNfse(Nfse nota)
        {
            return E("CompNfse",
                     E("Nfse", E("InfNfse", E("Numero", nota.Numero), E("CodigoVerificacao", nota.CodigoVerificacao), E("DataEmissao", nota.DataEmissao),
                                 E("IdentificacaoRps", E("Numero", nota.RpsNumero), E("Serie", nota.RpsSerie), E("Tipo", nota.RpsTipo)))),
                     nota.DataCancelamento == null ? null : E("NfseCancelamento", Confirmacao(nota)));
        }

        private static XElement Confirmacao(Nfse nota)
        {
            return E("Confirmacao", E("Pedido", E("InfPedidoCancelamento", E("IdentificacaoNfse", E("Numero", nota.Numero), E("Cnpj", nota.Cnpj)))),
                     E("DataHoraCancelamento", nota.DataCancelamento));
        }

        private static XElement Mensagem(string codigo, string mensagem, string correcao)
        {
            return E("MensagemRetorno", E("Codigo", codigo), E("Mensagem", mensagem), E("Correcao", correcao));
        }

        private static XElement Lista(IEnumerable<XElement> mensagens)
        {
            return E("ListaMensagemRetorno", mensagens);
        }

        private static XElement Lista(XElement mensagem)
        {
            return E("ListaMensagemRetorno", mensagem);
        }

        private static XElement Erros(string raiz, XElement mensagem)
        {
            return E(raiz, Lista(mensagem));
        }

        private static string Texto(XmlElement pai, string nome)
        {
            return ServicosAdicionais.Texto(pai, nome);
        }

        private static XElement E(string nome, params object[] conteudo)
        {
            return new XElement(Ns + nome, conteudo);
        }
    }
}
