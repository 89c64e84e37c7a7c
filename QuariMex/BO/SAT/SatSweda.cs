/*
 * Wraps a native SAT library behind the ISat interface. Every public method passes its arguments
 * to the matching DLL_SatSweda function, reads the returned pointer as an ANSI string, splits it
 * on '|' and copies the pieces by position into a new SATRetorno. The class keeps no state between
 * calls, so each call depends only on its own arguments and the library's reply. Field positions
 * differ per command, and for some commands per reply length, so those methods pick a layout from
 * the number of parts. Any exception in a call, whether from the native call, the string read or
 * an index past the end, is logged through FileLogPelvotia.GravarLog and rethrown as
 * SATHelperException with the original as inner exception.
 */
using QuariMex.BO.SAT.SatFacede;
using System;
using System.Runtime.InteropServices;
using LorbeDex;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Holds no fields, so every method builds its result only from its arguments and the reply
    /// string it gets back.
    /// </summary>
    public class SatSweda : ISat
    {
        /// <summary>
        /// Sends the activation command. The reply must have at least five '|'-separated parts,
        /// mapped as NumeroSessao, EEEEE, Mensagem, Cod and MensagemSefaz, and a sixth part, when
        /// present, becomes CSR. For example "a|b|c|d|e" leaves CSR unset, while "a|b|c|d|e|"
        /// splits into six parts and sets CSR to an empty string. Fewer than five parts make an
        /// index run past the end, and the catch turns that into SATHelperException.
        /// </summary>
        public SatFacede.SATRetorno AtivarSAT(int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
        {
            try
            {
                // The native function takes the sub-command as a plain int, so the enum is cast to
                // its underlying numeric value.
                int tipoComando = (int)tipoSubComando;
                IntPtr retornoComando = DLL_SatSweda.AtivarSAT(numeroSessao, tipoComando, codigoDeAtivacao, cnpj, cUF);
                // Reads the native result as a null-terminated ANSI string. If the library returns
                // a zero pointer the result is null, and the Split below then throws
                // NullReferenceException, which ends in the catch block like any other failure.
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                // Split keeps empty parts, so an empty field between two pipes still takes its
                // place and the indexes below stay aligned with the reply's field order.
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();
                retornoSat.NumeroSessao = arrRet[0];
                retornoSat.EEEEE = arrRet[1];
                retornoSat.Mensagem = arrRet[2];
                retornoSat.Cod = arrRet[3];
                retornoSat.MensagemSefaz = arrRet[4];
                if (arrRet.Length > 5) { retornoSat.CSR = arrRet[5]; }

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método AtivarSAT";
                FileLogPelvotia.GravarLog(ex, errmsg);
                // The original exception is kept as InnerException, so callers can catch
                // SATHelperException alone. The log entry is written before the throw, so it
                // exists even if the caller discards the exception.
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Passes the certificate text to the library and maps the reply with the five-part layout.
        /// Parts after the fifth are ignored, and fewer than five make the indexing throw inside
        /// the try.
        /// </summary>
        public SatFacede.SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();
                retornoSat.NumeroSessao = arrRet[0];
                retornoSat.EEEEE = arrRet[1];
                retornoSat.Mensagem = arrRet[2];
                retornoSat.Cod = arrRet[3];
                retornoSat.MensagemSefaz = arrRet[4];

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método ComunicarCertificadoICPBRASIL";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Sends the sale data and picks one of three layouts from the part count. The full layout
        /// has twelve parts and, unlike the five-part commands, carries CCCC at position 2. That
        /// shifts Mensagem, Cod and MensagemSefaz one place to the right. The idNfe argument is not
        /// passed to the library.
        /// </summary>
        public SatFacede.SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();

                // With exactly twelve parts, positions 6 to 11 hold, in order, the base64
                // document, the timestamp, the query key, the total value, CPFCNPJ and the QR code
                // signature.
                if (arrRet.Length == 12)
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.CCCC = arrRet[2];
                    retornoSat.Mensagem = arrRet[3];
                    retornoSat.Cod = arrRet[4];
                    retornoSat.MensagemSefaz = arrRet[5];
                    retornoSat.Arquivo_CF_e_SAT_base64 = arrRet[6];
                    retornoSat.TimeStamp = arrRet[7];
                    retornoSat.ChaveConsulta = arrRet[8];
                    retornoSat.ValorTotalCFe = arrRet[9];
                    retornoSat.CPFCNPJ = arrRet[10];
                    retornoSat.AssinaturaQRCODE = arrRet[11];
                }
                else if (arrRet.Length == 6)
                {
                    // With six parts, the fields are the same first six as in the twelve-part
                    // layout and no document data is read. Eleven or seven parts fall through to
                    // the last branch instead.
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.CCCC = arrRet[2];
                    retornoSat.Mensagem = arrRet[3];
                    retornoSat.Cod = arrRet[4];
                    retornoSat.MensagemSefaz = arrRet[5];
                }
                else
                {
                    // Any other count is read as EEEEE and Mensagem only, from the first two
                    // parts. For example "x|y|z" lands here with EEEEE "x" and Mensagem "y", and
                    // "z" is dropped. A reply with no pipe at all has one part, so reading
                    // arrRet[1] throws.
                    retornoSat.EEEEE = arrRet[0];
                    retornoSat.Mensagem = arrRet[1];
                }

                return retornoSat;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this message includes ex.Message, so the text of the
                // thrown SATHelperException already shows the underlying cause.
                string errmsg = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Sends the cancellation with the sale key and the cancellation data. The reply is parsed
        /// with the same twelve-part, six-part and other-count mappings as EnviarDadosVenda, field
        /// for field.
        /// </summary>
        public SatFacede.SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();

                // Here too the twelve-part reply carries CCCC at position 2 and the QR code
                // signature last, at position 11.
                if (arrRet.Length == 12)
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.CCCC = arrRet[2];
                    retornoSat.Mensagem = arrRet[3];
                    retornoSat.Cod = arrRet[4];
                    retornoSat.MensagemSefaz = arrRet[5];
                    retornoSat.Arquivo_CF_e_SAT_base64 = arrRet[6];
                    retornoSat.TimeStamp = arrRet[7];
                    retornoSat.ChaveConsulta = arrRet[8];
                    retornoSat.ValorTotalCFe = arrRet[9];
                    retornoSat.CPFCNPJ = arrRet[10];
                    retornoSat.AssinaturaQRCODE = arrRet[11];
                }
                else if (arrRet.Length == 6)
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.CCCC = arrRet[2];
                    retornoSat.Mensagem = arrRet[3];
                    retornoSat.Cod = arrRet[4];
                    retornoSat.MensagemSefaz = arrRet[5];
                }
                else
                {
                    retornoSat.EEEEE = arrRet[0];
                    retornoSat.Mensagem = arrRet[1];
                }

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método CancelarUltimaVenda";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Queries the device with only the session number and maps the reply with the five-part
        /// layout, without CCCC.
        /// </summary>
        public SatFacede.SATRetorno ConsultarSAT(int numeroSessao)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.ConsultarSAT(numeroSessao);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();
                retornoSat.NumeroSessao = arrRet[0];
                retornoSat.EEEEE = arrRet[1];
                retornoSat.Mensagem = arrRet[2];
                retornoSat.Cod = arrRet[3];
                retornoSat.MensagemSefaz = arrRet[4];

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método ConsultarSAT";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Runs the end-to-end test with the given sale data. A ten-part reply carries CCCC at
        /// position 2 and ends with the base64 document, timestamp, NumeroDocFiscal and query key.
        /// Here the query key sits at position 9, while in the sale reply it is at position 8.
        /// </summary>
        public SatFacede.SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();

                // Only exactly ten parts selects the full test layout. A nine- or eleven-part
                // reply falls to the branch below, which reads no CCCC.
                if (arrRet.Length == 10)
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.CCCC = arrRet[2];
                    retornoSat.Mensagem = arrRet[3];
                    retornoSat.Cod = arrRet[4];
                    retornoSat.MensagemSefaz = arrRet[5];
                    retornoSat.Arquivo_CF_e_SAT_base64 = arrRet[6];
                    retornoSat.TimeStamp = arrRet[7];
                    retornoSat.NumeroDocFiscal = arrRet[8];
                    retornoSat.ChaveConsulta = arrRet[9];
                }
                else
                {
                    // Any other count uses the five-part layout without CCCC, so position 2 goes
                    // to Mensagem rather than CCCC. Fewer than five parts throw.
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.Mensagem = arrRet[2];
                    retornoSat.Cod = arrRet[3];
                    retornoSat.MensagemSefaz = arrRet[4];
                }

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método TesteFimAFim";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Passes only the session number and activation code to the library. A six-part reply adds
        /// ConteudoRetorno from position 5. Any other count uses the five-part layout, so with
        /// seven or more parts nothing after position 4 is read.
        /// </summary>
        public SatFacede.SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();

                if (arrRet.Length == 6)
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.Mensagem = arrRet[2];
                    retornoSat.Cod = arrRet[3];
                    retornoSat.MensagemSefaz = arrRet[4];
                    retornoSat.ConteudoRetorno = arrRet[5];
                }
                else
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.Mensagem = arrRet[2];
                    retornoSat.Cod = arrRet[3];
                    retornoSat.MensagemSefaz = arrRet[4];
                }

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método ConsultarStatusOperacional";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Passes both session numbers unchanged, numeroSessao first and conNumeroSessao last. The
        /// reply is mapped with the five-part layout.
        /// </summary>
        public SatFacede.SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();
                retornoSat.NumeroSessao = arrRet[0];
                retornoSat.EEEEE = arrRet[1];
                retornoSat.Mensagem = arrRet[2];
                retornoSat.Cod = arrRet[3];
                retornoSat.MensagemSefaz = arrRet[4];

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método ConsultarNumeroSessao";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Sends the configuration text exactly as given and maps the reply with the five-part
        /// layout. Nothing in the text is checked here.
        /// </summary>
        public SatFacede.SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();
                retornoSat.NumeroSessao = arrRet[0];
                retornoSat.EEEEE = arrRet[1];
                retornoSat.Mensagem = arrRet[2];
                retornoSat.Cod = arrRet[3];
                retornoSat.MensagemSefaz = arrRet[4];

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método ConfigurarInterfaceDeRede";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Sends CNPJDesenv and assinaturaCNPJs unchanged. A six-part reply includes CCCC at
        /// position 2, and any other count is read without it. So the same part 2 becomes CCCC in
        /// one case and Mensagem in the other, and Cod and MensagemSefaz shift with it.
        /// </summary>
        public SatFacede.SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();

                if (arrRet.Length == 6)
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.CCCC = arrRet[2];
                    retornoSat.Mensagem = arrRet[3];
                    retornoSat.Cod = arrRet[4];
                    retornoSat.MensagemSefaz = arrRet[5];
                }
                else
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.Mensagem = arrRet[2];
                    retornoSat.Cod = arrRet[3];
                    retornoSat.MensagemSefaz = arrRet[4];
                }

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método AssociarAssinatura";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Issues the software update command with the session number and activation code and maps
        /// the reply with the five-part layout.
        /// </summary>
        public SatFacede.SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();
                retornoSat.NumeroSessao = arrRet[0];
                retornoSat.EEEEE = arrRet[1];
                retornoSat.Mensagem = arrRet[2];
                retornoSat.Cod = arrRet[3];
                retornoSat.MensagemSefaz = arrRet[4];

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método AtualizarSoftwareSAT";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// With a six-part reply, the sixth part is stored in Arquivo_CF_e_SAT_base64, the same
        /// property that holds the document in the sale replies. Neither branch reads CCCC, so
        /// positions 0 to 4 map as in the five-part layout.
        /// </summary>
        public SatFacede.SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.ExtrairLogs(numeroSessao, codigoDeAtivacao);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();

                if (arrRet.Length == 6)
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.Mensagem = arrRet[2];
                    retornoSat.Cod = arrRet[3];
                    retornoSat.MensagemSefaz = arrRet[4];
                    retornoSat.Arquivo_CF_e_SAT_base64 = arrRet[5];
                }
                else
                {
                    retornoSat.NumeroSessao = arrRet[0];
                    retornoSat.EEEEE = arrRet[1];
                    retornoSat.Mensagem = arrRet[2];
                    retornoSat.Cod = arrRet[3];
                    retornoSat.MensagemSefaz = arrRet[4];
                }

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método ExtrairLogs";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Issues the block command with the session number and activation code. The reply is
        /// mapped with the five-part layout, and extra parts are ignored.
        /// </summary>
        public SatFacede.SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.BloquearSAT(numeroSessao, codigoDeAtivacao);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();
                retornoSat.NumeroSessao = arrRet[0];
                retornoSat.EEEEE = arrRet[1];
                retornoSat.Mensagem = arrRet[2];
                retornoSat.Cod = arrRet[3];
                retornoSat.MensagemSefaz = arrRet[4];

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método BloquearSAT";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Issues the unblock command with the same arguments and reply mapping as BloquearSAT.
        /// </summary>
        public SatFacede.SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();
                retornoSat.NumeroSessao = arrRet[0];
                retornoSat.EEEEE = arrRet[1];
                retornoSat.Mensagem = arrRet[2];
                retornoSat.Cod = arrRet[3];
                retornoSat.MensagemSefaz = arrRet[4];

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método DesbloquearSAT";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }

        /// <summary>
        /// Passes opcao, novoCodigo and confNovoCodigo straight to the library. This method never
        /// compares the two new codes, so any check that they match happens outside this code. The
        /// reply is mapped with the five-part layout.
        /// </summary>
        public SatFacede.SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
        {
            try
            {
                IntPtr retornoComando = DLL_SatSweda.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);
                string Retorno = Marshal.PtrToStringAnsi(retornoComando);
                var arrRet = Retorno.Split('|');

                if (arrRet.Length == 0) { return null; }
                SatFacede.SATRetorno retornoSat = new SATRetorno();
                retornoSat.NumeroSessao = arrRet[0];
                retornoSat.EEEEE = arrRet[1];
                retornoSat.Mensagem = arrRet[2];
                retornoSat.Cod = arrRet[3];
                retornoSat.MensagemSefaz = arrRet[4];

                return retornoSat;
            }
            catch (Exception ex)
            {
                string errmsg = "Erro no método TrocarCodigoDeAtivacao";
                FileLogPelvotia.GravarLog(ex, errmsg);
                throw new SATHelperException(errmsg, ex);
            }
        }
    }
}
