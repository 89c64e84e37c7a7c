/*
 * Wraps native SAT commands from DLL_SatEpson behind the ISat interface and turns each
 * pipe-delimited ANSI reply into a SATRetorno. Every method follows the same path: it forwards the
 * arguments to the native call, reads the returned pointer with Marshal.PtrToStringAnsi, splits
 * the text on '|', and copies the segments by position into a new SATRetorno. Field positions
 * differ per command and, for several commands, per reply length, so the segment count selects the
 * mapping. Any exception along that path is logged through FileLog.GravarLog with a per-method
 * message and rethrown as SATHelperException wrapping the original. The class has no fields, so
 * calls share no state on the managed side.
 */
using System;
using System.Runtime.InteropServices;
using QuariMex.BO.SAT.SatFacede;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace QuariMex.BO.SAT {
    /// <summary>
    /// Stateless, so this class imposes no call order; any sequencing between commands is not
    /// checked here.
    /// </summary>
    public class SatEpson : ISat  {

        /// <summary>
        /// The enum is cast to its underlying int before the native call, so the enum's numeric
        /// values must match the codes DLL_SatEpson expects.
        /// </summary>
        public SATRetorno AtivarSAT(int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF) {
            try {
                int _tipoSubComando = (int)tipoSubComando;
                
                IntPtr p = DLL_SatEpson.AtivarSAT(numeroSessao, _tipoSubComando, codigoDeAtivacao, cnpj, cUF);
                // PtrToStringAnsi reads bytes up to the first null as ANSI text and returns null
                // for a zero pointer; Split on that null throws NullReferenceException, which the
                // catch below logs and wraps.
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();
                // Segments 0 to 4 must exist: a reply such as "123|ABC" splits into 2 segments,
                // fails at retorno[2] with IndexOutOfRangeException, and ends in the catch instead
                // of returning a partial result.
                satRetorno.NumeroSessao = retorno[0];
                satRetorno.EEEEE = retorno[1];
                satRetorno.Mensagem = retorno[2];
                satRetorno.Cod = retorno[3];
                satRetorno.MensagemSefaz = retorno[4];
                // The sixth segment is optional; a five-segment reply leaves CSR at its default,
                // and segments after the sixth are ignored.
                if (retorno.Length > 5) satRetorno.CSR = retorno[5];

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método AtivarSAT";
                FileLog.GravarLog(ex, msg);
                // The original exception is kept as the inner exception, so callers can still
                // inspect the native or parsing failure behind the fixed message.
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Uses the same five-segment layout as AtivarSAT without the optional CSR; extra segments
        /// are ignored, and fewer than five throw and are wrapped.
        /// </summary>
        public SATRetorno ComunicarCertificadoICPBRASIL (int numeroSessao, string codigoDeAtivacao, string certificado) {
            try {
                IntPtr p = DLL_SatEpson.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();
                satRetorno.NumeroSessao = retorno[0];
                satRetorno.EEEEE = retorno[1];
                satRetorno.Mensagem = retorno[2];
                satRetorno.Cod = retorno[3];
                satRetorno.MensagemSefaz = retorno[4];

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método ComunicarCertificadoICPBRASIL";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }

        }

        public SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe) {
            try {
                IntPtr p = DLL_SatEpson.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);

                var resposta = Marshal.PtrToStringAnsi(p);
                
                // The raw reply is logged before any parsing, so even a reply that later fails
                // indexing is on record; no other method in this class logs the unparsed text.
                FileLog.GravarLog(resposta);
                
                string[] retorno = resposta.Split('|');
                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();

                // The segment count picks the layout. 12 gives the full sale reply with document
                // data, 6 gives the status fields only, 1 puts the whole text into MensagemSefaz,
                // and any other count fills just EEEEE and Mensagem. For example, "a|b|c" has 3
                // segments, takes the default branch, and drops "c".
                switch (retorno.Length) {
                    // In both the 12- and 6-segment layouts, CCCC sits at index 2, which shifts
                    // Mensagem, Cod and MensagemSefaz one position right compared with the
                    // five-segment layout used elsewhere in this class.
                    case 12:
                        satRetorno.NumeroSessao = retorno[0];
                        satRetorno.EEEEE = retorno[1];
                        satRetorno.CCCC = retorno[2];
                        satRetorno.Mensagem = retorno[3];
                        satRetorno.Cod = retorno[4];
                        satRetorno.MensagemSefaz = retorno[5];
                        satRetorno.Arquivo_CF_e_SAT_base64 = retorno[6];
                        satRetorno.TimeStamp = retorno[7];
                        satRetorno.ChaveConsulta = retorno[8];
                        satRetorno.ValorTotalCFe = retorno[9];
                        satRetorno.CPFCNPJ = retorno[10];
                        satRetorno.AssinaturaQRCODE = retorno[11];
                        break;
                    case 6:
                        satRetorno.NumeroSessao = retorno[0];
                        satRetorno.EEEEE = retorno[1];
                        satRetorno.CCCC = retorno[2];
                        satRetorno.Mensagem = retorno[3];
                        satRetorno.Cod = retorno[4];
                        satRetorno.MensagemSefaz = retorno[5];
                        break;
                    // One segment means the reply had no '|' at all; for a reply of "falha",
                    // MensagemSefaz becomes "falha" and every other property stays unset.
                    case 1:
                        satRetorno.MensagemSefaz = retorno[0];
                        break;
                    // Counts of 1 are handled above, so this branch always has at least two
                    // segments and retorno[1] cannot go out of range here.
                    default:
                        satRetorno.EEEEE = retorno[0];
                        satRetorno.Mensagem = retorno[1];
                        break;
                }

                return satRetorno;

            } catch (Exception ex) {
                // Unlike the other methods, the message includes ex.Message, so the log line and
                // the wrapped exception carry the underlying cause text.
                string msg = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// The parsing here mirrors EnviarDadosVenda case for case; if one layout changes, the
        /// other needs the same change. This method does not log the raw reply.
        /// </summary>
        public SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda) {
            try {
                IntPtr p = DLL_SatEpson.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                
                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();

                // Same selection as in EnviarDadosVenda: "x" gives MensagemSefaz only, and a
                // 4-segment reply fills EEEEE and Mensagem from the first two segments.
                switch (retorno.Length) {
                    case 12:
                        satRetorno.NumeroSessao = retorno[0];
                        satRetorno.EEEEE = retorno[1];
                        satRetorno.CCCC = retorno[2];
                        satRetorno.Mensagem = retorno[3];
                        satRetorno.Cod = retorno[4];
                        satRetorno.MensagemSefaz = retorno[5];
                        satRetorno.Arquivo_CF_e_SAT_base64 = retorno[6];
                        satRetorno.TimeStamp = retorno[7];
                        satRetorno.ChaveConsulta = retorno[8];
                        satRetorno.ValorTotalCFe = retorno[9];
                        satRetorno.CPFCNPJ = retorno[10];
                        satRetorno.AssinaturaQRCODE = retorno[11];
                        break;
                    case 6:
                        satRetorno.NumeroSessao = retorno[0];
                        satRetorno.EEEEE = retorno[1];
                        satRetorno.CCCC = retorno[2];
                        satRetorno.Mensagem = retorno[3];
                        satRetorno.Cod = retorno[4];
                        satRetorno.MensagemSefaz = retorno[5];
                        break;
                    case 1:
                        satRetorno.MensagemSefaz = retorno[0];
                        break;
                    default:
                        satRetorno.EEEEE = retorno[0];
                        satRetorno.Mensagem = retorno[1];
                        break;
                }

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método CancelarUltimaVenda";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Only the session number goes to the native call; the reply is read with the five-segment
        /// layout, so fewer than five segments throw and are wrapped.
        /// </summary>
        public SATRetorno ConsultarSAT(int numeroSessao) {
            try {
                IntPtr p = DLL_SatEpson.ConsultarSAT(numeroSessao);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();
                satRetorno.NumeroSessao = retorno[0];
                satRetorno.EEEEE = retorno[1];
                satRetorno.Mensagem = retorno[2];
                satRetorno.Cod = retorno[3];
                satRetorno.MensagemSefaz = retorno[4];

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método ConsultarSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda) {
            try {
                IntPtr p = DLL_SatEpson.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();

                // The ten-segment layout differs from the twelve-segment sale reply:
                // NumeroDocFiscal is at index 8 and ChaveConsulta at index 9, and there is no
                // ValorTotalCFe, CPFCNPJ or AssinaturaQRCODE.
                if (retorno.Length == 10) {
                    satRetorno.NumeroSessao = retorno[0];
                    satRetorno.EEEEE = retorno[1];
                    satRetorno.CCCC = retorno[2];
                    satRetorno.Mensagem = retorno[3];
                    satRetorno.Cod = retorno[4];
                    satRetorno.MensagemSefaz = retorno[5];
                    satRetorno.Arquivo_CF_e_SAT_base64 = retorno[6];
                    satRetorno.TimeStamp = retorno[7];
                    satRetorno.NumeroDocFiscal = retorno[8];
                    satRetorno.ChaveConsulta = retorno[9];
                
                } else {
                    satRetorno.NumeroSessao = retorno[0];
                    satRetorno.EEEEE = retorno[1];
                    satRetorno.Mensagem = retorno[2];
                    satRetorno.Cod = retorno[3];
                    satRetorno.MensagemSefaz = retorno[4];
                }

                return satRetorno;

            } catch (Exception ex) {
                string msg = "Erro no método TesteFimAFim";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda) {
            try {
                // Only the session number and activation code are forwarded to the native call.
                IntPtr p = DLL_SatEpson.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();

                // A sixth segment is stored in ConteudoRetorno. Any other count uses the
                // five-segment layout, so a 7-segment reply drops its last two segments and a
                // 3-segment reply throws.
                if (retorno.Length == 6) {
                    satRetorno.NumeroSessao = retorno[0];
                    satRetorno.EEEEE = retorno[1];
                    satRetorno.Mensagem = retorno[2];
                    satRetorno.Cod = retorno[3];
                    satRetorno.MensagemSefaz = retorno[4];
                    satRetorno.ConteudoRetorno = retorno[5];

                } else {
                    satRetorno.NumeroSessao = retorno[0];
                    satRetorno.EEEEE = retorno[1];
                    satRetorno.Mensagem = retorno[2];
                    satRetorno.Cod = retorno[3];
                    satRetorno.MensagemSefaz = retorno[4];
                }

                return satRetorno;

            } catch (Exception ex) {
                string msg = "Erro no método ConsultarStatusOperacional";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao) {
            try {
                // All three arguments are forwarded in order, and the reply is parsed with the
                // five-segment layout shared with ConsultarSAT.
                IntPtr p = DLL_SatEpson.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();
                satRetorno.NumeroSessao = retorno[0];
                satRetorno.EEEEE = retorno[1];
                satRetorno.Mensagem = retorno[2];
                satRetorno.Cod = retorno[3];
                satRetorno.MensagemSefaz = retorno[4];

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método ConsultarNumeroSessao";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao) {
            try {
                // dadosConfiguracao is forwarded unchanged; this method does no validation or
                // formatting of it before the native call.
                IntPtr p = DLL_SatEpson.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();
                satRetorno.NumeroSessao = retorno[0];
                satRetorno.EEEEE = retorno[1];
                satRetorno.Mensagem = retorno[2];
                satRetorno.Cod = retorno[3];
                satRetorno.MensagemSefaz = retorno[4];

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método ConfigurarInterfaceDeRede";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs) {
            try {
                IntPtr p = DLL_SatEpson.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();

                // With six segments CCCC is read at index 2, shifting the rest one position right;
                // every other count is read with the five-segment layout without CCCC.
                if (retorno.Length == 6) {
                    satRetorno.NumeroSessao = retorno[0];
                    satRetorno.EEEEE = retorno[1];
                    satRetorno.CCCC = retorno[2];
                    satRetorno.Mensagem = retorno[3];
                    satRetorno.Cod = retorno[4];
                    satRetorno.MensagemSefaz = retorno[5];
                
                } else {
                    satRetorno.NumeroSessao = retorno[0];
                    satRetorno.EEEEE = retorno[1];
                    satRetorno.Mensagem = retorno[2];
                    satRetorno.Cod = retorno[3];
                    satRetorno.MensagemSefaz = retorno[4];
                }

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método AssociarAssinatura";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao) {
            try {
                // Five-segment layout; segments past the fifth are ignored, and fewer than five
                // throw and are logged.
                IntPtr p = DLL_SatEpson.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();
                satRetorno.NumeroSessao = retorno[0];
                satRetorno.EEEEE = retorno[1];
                satRetorno.Mensagem = retorno[2];
                satRetorno.Cod = retorno[3];
                satRetorno.MensagemSefaz = retorno[4];

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método AtualizarSoftwareSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao) {
            try {
                IntPtr p = DLL_SatEpson.ExtrairLogs(numeroSessao, codigoDeAtivacao);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();

                // A six-segment reply puts its last segment into Arquivo_CF_e_SAT_base64, the same
                // property EnviarDadosVenda fills at index 6, so callers read the payload from one
                // place for both commands.
                if (retorno.Length == 6) {
                    satRetorno.NumeroSessao = retorno[0];
                    satRetorno.EEEEE = retorno[1];
                    satRetorno.Mensagem = retorno[2];
                    satRetorno.Cod = retorno[3];
                    satRetorno.MensagemSefaz = retorno[4];
                    satRetorno.Arquivo_CF_e_SAT_base64 = retorno[5];

                } else {
                    satRetorno.NumeroSessao = retorno[0];
                    satRetorno.EEEEE = retorno[1];
                    satRetorno.Mensagem = retorno[2];
                    satRetorno.Cod = retorno[3];
                    satRetorno.MensagemSefaz = retorno[4];
                }

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método ExtrairLogs";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao) {
            try {
                // Parsing is identical to DesbloquearSAT and the other five-segment methods; only
                // the native entry point and the log message differ.
                IntPtr p = DLL_SatEpson.BloquearSAT(numeroSessao, codigoDeAtivacao);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();
                satRetorno.NumeroSessao = retorno[0];
                satRetorno.EEEEE = retorno[1];
                satRetorno.Mensagem = retorno[2];
                satRetorno.Cod = retorno[3];
                satRetorno.MensagemSefaz = retorno[4];

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método BloquearSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao) {
            try {
                // Five-segment layout, as in BloquearSAT; a reply with fewer than five segments
                // ends in SATHelperException.
                IntPtr p = DLL_SatEpson.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();
                satRetorno.NumeroSessao = retorno[0];
                satRetorno.EEEEE = retorno[1];
                satRetorno.Mensagem = retorno[2];
                satRetorno.Cod = retorno[3];
                satRetorno.MensagemSefaz = retorno[4];

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método DesbloquearSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        public SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo) {
            try {
                // novoCodigo and confNovoCodigo are both forwarded as given, and this method does
                // not compare them; opcao is passed through as a plain int.
                IntPtr p = DLL_SatEpson.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);
                string[] retorno = Marshal.PtrToStringAnsi(p).Split('|');

                if (retorno.Length == 0) { return null; }
                SATRetorno satRetorno = new SATRetorno();
                satRetorno.NumeroSessao = retorno[0];
                satRetorno.EEEEE = retorno[1];
                satRetorno.Mensagem = retorno[2];
                satRetorno.Cod = retorno[3];
                satRetorno.MensagemSefaz = retorno[4];

                return satRetorno;
            } catch (Exception ex) {
                string msg = "Erro no método TrocarCodigoDeAtivacao";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

    }
}
