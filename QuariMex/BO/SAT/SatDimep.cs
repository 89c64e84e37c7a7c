/*
 * Wraps the native SAT functions exposed through DLL_SatDimep behind the ISat interface, turning
 * each call's pipe-delimited text reply into a SATRetorno. Every method follows the same path:
 * pass the arguments to the matching native function, read the returned pointer as an ANSI
 * null-terminated string, split it on '|', and copy the fields by position into a new SATRetorno.
 * Where a reply can come in more than one shape, the field count picks the layout; otherwise the
 * first five fields are read as session number, EEEEE, message, Cod and MensagemSefaz. Any failure
 * along the way is logged through FileLog and rethrown as SATHelperException, with the original as
 * the inner exception.
 */
using System;
using System.Runtime.InteropServices;
using QuariMex.BO.SAT.SatFacede;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Holds no fields, so each method builds its own SATRetorno and one call never sees data from
    /// another; any order between commands is up to the caller.
    /// </summary>
    public class SatDimep : ISat
    {
        /// <summary>
        /// Sends the activation command and parses a reply of at least five fields, with an
        /// optional sixth stored as CSR; a reply with fewer than five fields makes an index read
        /// throw, which ends in the catch below.
        /// </summary>
        public SATRetorno AtivarSAT(int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
        {
            try
            {

                // The enum reaches the native call as its underlying integer value, so changing
                // the enum's numbering changes what is sent.
                int tipoSub = (int)tipoSubComando;

                IntPtr pBuff = DLL_SatDimep.AtivarSAT(numeroSessao, tipoSub, codigoDeAtivacao, cnpj, cUF);

                // PtrToStringAnsi copies bytes up to the first null into a managed string; a zero
                // pointer yields null, and the Split call then throws NullReferenceException,
                // which the catch turns into SATHelperException.
                string retorno = Marshal.PtrToStringAnsi(pBuff);

                // Split keeps empty fields, so a reply like "123|08000||1" gives four entries with
                // the third empty; a '|' inside any message text would shift every later field by
                // one position.
                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();

                // Five-field layout: 0 session, 1 EEEEE, 2 message, 3 Cod, 4 MensagemSefaz; most
                // methods below read the reply with this same layout.
                res.NumeroSessao = partes[0];
                res.EEEEE = partes[1];
                res.Mensagem = partes[2];
                res.Cod = partes[3];
                res.MensagemSefaz = partes[4];
                // Guarded read, so a reply of exactly five fields leaves CSR unset instead of
                // throwing.
                if (partes.Length > 5) res.CSR = partes[5];

                return res;

            }
            catch (Exception ex)
            {
                string msg = "Erro no método AtivarSAT";
                // Logging before wrapping records the failure even if the caller swallows the
                // SATHelperException; the wrapper keeps the original exception as its inner
                // exception.
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Forwards the certificate text and reads only the five-field layout; any fields after the
        /// fifth are ignored, and fewer than five throws into the catch.
        /// </summary>
        public SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();

                res.NumeroSessao = partes[0];
                res.EEEEE = partes[1];
                res.Mensagem = partes[2];
                res.Cod = partes[3];
                res.MensagemSefaz = partes[4];

                return res;

            }
            catch (Exception ex)
            {
                string msg = "Erro no método ComunicarCertificadoICPBRASIL";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Sends the sale data and picks a layout by field count; unlike most methods here, a short
        /// reply cannot cause an index error, because the fallback reads only the first field.
        /// </summary>
        public SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                // The raw reply is written to the log before parsing, so the full text, including
                // any base64 field, is on record even when the layout is unexpected or parsing
                // fails.
                FileLog.GravarLog(retorno);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();   

                // Field count decides the layout: 12 is the full form, 6 is the header only, and
                // any other count keeps just the first field.
                switch (partes.Length)
                {

                    // Full layout: CCCC at index 2 moves message, Cod and MensagemSefaz one place
                    // right compared with the five-field layout, followed by the base64 document,
                    // timestamp, query key, total, CPF/CNPJ and QR code signature.
                    case 12:

                        res.NumeroSessao = partes[0];
                        res.EEEEE = partes[1];
                        res.CCCC = partes[2];
                        res.Mensagem = partes[3];
                        res.Cod = partes[4];
                        res.MensagemSefaz = partes[5];
                        res.Arquivo_CF_e_SAT_base64 = partes[6];
                        res.TimeStamp = partes[7];
                        res.ChaveConsulta = partes[8];
                        res.ValorTotalCFe = partes[9];
                        res.CPFCNPJ = partes[10];
                        res.AssinaturaQRCODE = partes[11];

                        break;

                    // Same first six positions as the 12-field case, without the document data;
                    // the later properties stay null.
                    case 6:

                        res.NumeroSessao = partes[0];
                        res.EEEEE = partes[1];
                        res.CCCC = partes[2];
                        res.Mensagem = partes[3];
                        res.Cod = partes[4];
                        res.MensagemSefaz = partes[5];

                        break;

                    // Any other count, e.g. a single field "erro" or a three-field reply, stores
                    // only the first field as Mensagem and leaves NumeroSessao, Cod and the rest
                    // null, so callers must not assume those are set.
                    default:

                        res.Mensagem = partes[0];
                        break;
                }

                return res;
            }
            catch (Exception ex)
            {
                // This message carries ex.Message, unlike the other methods, so both the log entry
                // and the wrapper text show the underlying cause.
                string msg = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Uses the same 12- and 6-field layouts as EnviarDadosVenda, passing the key of the sale
        /// to cancel along with the new data, plus two fallbacks for shorter or odd replies.
        /// </summary>
        public SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();

                switch (partes.Length)
                {

                    case 12:

                        res.NumeroSessao = partes[0];
                        res.EEEEE = partes[1];
                        res.CCCC = partes[2];
                        res.Mensagem = partes[3];
                        res.Cod = partes[4];
                        res.MensagemSefaz = partes[5];
                        res.Arquivo_CF_e_SAT_base64 = partes[6];
                        res.TimeStamp = partes[7];
                        res.ChaveConsulta = partes[8];
                        res.ValorTotalCFe = partes[9];
                        res.CPFCNPJ = partes[10];
                        res.AssinaturaQRCODE = partes[11];

                        break;

                    case 6:

                        res.NumeroSessao = partes[0];
                        res.EEEEE = partes[1];
                        res.CCCC = partes[2];
                        res.Mensagem = partes[3];
                        res.Cod = partes[4];
                        res.MensagemSefaz = partes[5];

                        break;

                    // One field is handled before default because default reads partes[1], which
                    // would be out of range for a single-field reply.
                    case 1:

                        res.Mensagem = partes[0];
                        break;

                    // Any remaining count takes the first two fields as EEEEE and message; e.g.
                    // "1|2|3" gives EEEEE "1", Mensagem "2", and the third field is dropped.
                    default:

                        res.EEEEE = partes[0];
                        res.Mensagem = partes[1];
                        break;
                }

                return res;

            }
            catch (Exception ex)
            {
                // Unlike EnviarDadosVenda, this message omits ex.Message, so the cause is only in
                // the logged and inner exception.
                string msg = "Erro no método CancelarUltimaVenda";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Needs only the session number; the reply is read with the five-field layout, so fewer
        /// than five fields throws and is wrapped below.
        /// </summary>
        public SATRetorno ConsultarSAT(int numeroSessao)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.ConsultarSAT(numeroSessao);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();

                res.NumeroSessao = partes[0];
                res.EEEEE = partes[1];
                res.Mensagem = partes[2];
                res.Cod = partes[3];
                res.MensagemSefaz = partes[4];

                return res;

            }
            catch (Exception ex)
            {
                string msg = "Erro no método ConsultarSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Runs a sale-like test and reads either a ten-field extended reply or the five-field
        /// layout.
        /// </summary>
        public SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();   

                // Ten fields selects the extended layout, whose order differs from the 12-field
                // sale layout: NumeroDocFiscal is at index 8 and ChaveConsulta at index 9, with no
                // total, CPF/CNPJ or QR code fields.
                if (partes.Length == 10)
                {
                    res.NumeroSessao = partes[0];
                    res.EEEEE = partes[1];
                    res.CCCC = partes[2];
                    res.Mensagem = partes[3];
                    res.Cod = partes[4];
                    res.MensagemSefaz = partes[5];
                    res.Arquivo_CF_e_SAT_base64 = partes[6];
                    res.TimeStamp = partes[7];
                    res.NumeroDocFiscal = partes[8];
                    res.ChaveConsulta = partes[9];
                }
                else
                {
                    // Any count other than ten falls back to the five-field layout, so a six-field
                    // reply drops its last field and one with fewer than five throws into the
                    // catch.
                    res.NumeroSessao = partes[0];
                    res.EEEEE = partes[1];
                    res.Mensagem = partes[2];
                    res.Cod = partes[3];
                    res.MensagemSefaz = partes[4];
                }

                return res;

            }
            catch (Exception ex)
            {
                string msg = "Erro no método TesteFimAFim";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// The native call receives only the session number and activation code; its reply is read
        /// with the five-field layout, plus an optional sixth field.
        /// </summary>
        public SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();  

                // A sixth field is stored as ConteudoRetorno; both branches keep the standard
                // positions for the first five, so the else branch is the same read without it.
                if (partes.Length == 6)
                {
                    res.NumeroSessao = partes[0];
                    res.EEEEE = partes[1];
                    res.Mensagem = partes[2];
                    res.Cod = partes[3];
                    res.MensagemSefaz = partes[4];
                    res.ConteudoRetorno = partes[5];
                }
                else
                {
                    res.NumeroSessao = partes[0];
                    res.EEEEE = partes[1];
                    res.Mensagem = partes[2];
                    res.Cod = partes[3];
                    res.MensagemSefaz = partes[4];
                }

                return res;
            }
            catch (Exception ex)
            {
                string msg = "Erro no método ConsultarStatusOperacional";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Both session numbers go to the native function unchanged, and the reply is read with the
        /// five-field layout regardless of its length.
        /// </summary>
        public SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();

                res.NumeroSessao = partes[0];
                res.EEEEE = partes[1];
                res.Mensagem = partes[2];
                res.Cod = partes[3];
                res.MensagemSefaz = partes[4];

                return res;
            }
            catch (Exception ex)
            {
                string msg = "Erro no método ConsultarNumeroSessao";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// dadosConfiguracao is forwarded exactly as given; no validation or formatting happens
        /// here, and the reply uses the five-field layout.
        /// </summary>
        public SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();

                res.NumeroSessao = partes[0];
                res.EEEEE = partes[1];
                res.Mensagem = partes[2];
                res.Cod = partes[3];
                res.MensagemSefaz = partes[4];

                return res;
            }
            catch (Exception ex)
            {
                string msg = "Erro no método ConfigurarInterfaceDeRede";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Forwards CNPJDesenv and assinaturaCNPJs unchanged and accepts two reply shapes.
        /// </summary>
        public SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();

                // Six fields means CCCC sits at index 2, shifting message, Cod and MensagemSefaz
                // right by one, e.g. "1|2|3|msg|4|sefaz" puts "3" in CCCC and "msg" in Mensagem;
                // any other count uses the five-field layout.
                if (partes.Length == 6)
                {
                    res.NumeroSessao = partes[0];
                    res.EEEEE = partes[1];
                    res.CCCC = partes[2];
                    res.Mensagem = partes[3];
                    res.Cod = partes[4];
                    res.MensagemSefaz = partes[5];
                }
                else
                {
                    res.NumeroSessao = partes[0];
                    res.EEEEE = partes[1];
                    res.Mensagem = partes[2];
                    res.Cod = partes[3];
                    res.MensagemSefaz = partes[4];
                }

                return res;

            }
            catch (Exception ex)
            {
                string msg = "Erro no método AssociarAssinatura";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Takes only session and activation code and reads the five-field layout; fields past the
        /// fifth are ignored.
        /// </summary>
        public SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();  

                res.NumeroSessao = partes[0];
                res.EEEEE = partes[1];
                res.Mensagem = partes[2];
                res.Cod = partes[3];
                res.MensagemSefaz = partes[4];

                return res;

            }
            catch (Exception ex)
            {
                string msg = "Erro no método AtualizarSoftwareSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Reads the five-field layout with an optional sixth field holding the extracted content.
        /// </summary>
        public SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.ExtrairLogs(numeroSessao, codigoDeAtivacao);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();  

                // With six fields the last one goes into Arquivo_CF_e_SAT_base64, the same
                // property the sale methods use for their document, so a consumer must know which
                // command produced the SATRetorno.
                if (partes.Length == 6)
                {
                    res.NumeroSessao = partes[0];
                    res.EEEEE = partes[1];
                    res.Mensagem = partes[2];
                    res.Cod = partes[3];
                    res.MensagemSefaz = partes[4];
                    res.Arquivo_CF_e_SAT_base64 = partes[5];
                }
                else
                {
                    res.NumeroSessao = partes[0];
                    res.EEEEE = partes[1];
                    res.Mensagem = partes[2];
                    res.Cod = partes[3];
                    res.MensagemSefaz = partes[4];
                }

                return res;
            }
            catch (Exception ex)
            {
                string msg = "Erro no método ExtrairLogs";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Sends the block command with session and activation code; the reply uses the five-field
        /// layout, and a shorter reply throws into the catch.
        /// </summary>
        public SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.BloquearSAT(numeroSessao, codigoDeAtivacao);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();

                res.NumeroSessao = partes[0];
                res.EEEEE = partes[1];
                res.Mensagem = partes[2];
                res.Cod = partes[3];
                res.MensagemSefaz = partes[4];

                return res;

            }
            catch (Exception ex)
            {
                string msg = "Erro no método BloquearSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Mirror of BloquearSAT for the unblock command, with the same five-field reading and the
        /// same failure handling.
        /// </summary>
        public SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.DesbloquearSAT(numeroSessao, codigoDeAtivacao);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();  

                res.NumeroSessao = partes[0];
                res.EEEEE = partes[1];
                res.Mensagem = partes[2];
                res.Cod = partes[3];
                res.MensagemSefaz = partes[4];

                return res;

            }
            catch (Exception ex)
            {
                string msg = "Erro no método DesbloquearSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// This method does not compare novoCodigo with confNovoCodigo or check opcao; all three go
        /// to the native function exactly as given.
        /// </summary>
        public SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
        {
            try
            {
                //PREENCHIMENTO DE DADOS RETORNO

                IntPtr pBuff = DLL_SatDimep.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);

                string retorno = Marshal.PtrToStringAnsi(pBuff);

                string[] partes = retorno.Split('|');

                if (partes.Length == 0) return null;

                SATRetorno res = new SATRetorno();  

                // Reply uses the five-field layout; the outcome of the change is only visible
                // through these fields, as nothing here inspects Cod or EEEEE.
                res.NumeroSessao = partes[0];
                res.EEEEE = partes[1];
                res.Mensagem = partes[2];
                res.Cod = partes[3];
                res.MensagemSefaz = partes[4];

                return res;

            }
            catch (Exception ex)
            {
                string msg = "Erro no método TrocarCodigoDeAtivacao";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

    }
}
