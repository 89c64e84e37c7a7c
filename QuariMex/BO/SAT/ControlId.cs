/*
 * Wraps each command of a native SAT library, reached through DLL_SatControlId, in a method that
 * makes the call, reads the returned pointer as an ANSI string and splits it on '|' into fields
 * copied into a SatFacede.SATRetorno. Which field lands in which property depends on the method
 * and, for several methods, on how many fields came back, so the same count can mean different
 * layouts in different methods. Every method catches any exception, including one raised while
 * reading too few fields, logs it through FileLog with a fixed text and rethrows it wrapped in
 * SatFacede.SATHelperException. The class keeps no fields, so each call stands alone on the
 * managed side.
 */
using FileLog = LorbeDex.FileLogPelvotia;

namespace QuariMex.BO.SAT
{
    using System;
    using NHibernate;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    using Lansazo.Dominio;
    using Lansazo.Framework;
    using Lansazo.Framework.Util;


    /// <summary>
    /// Implements ISat with one native round trip per public method; the caller supplies the
    /// session number on every call.
    /// </summary>
    public class ControlId : ISat
    {
        /// <summary>
        /// Sends the activation request and reads the common five-field reply, plus a sixth field
        /// as CSR when the reply has one.
        /// </summary>
        public SatFacede.SATRetorno AtivarSAT(int numeroSessao,
            SatFacede.TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
        {
            try
            {
                // The native entry point takes a plain int, so the enum's underlying value is what
                // reaches the library; renumbering TipoSubComando members changes what is sent.
                int tipoComando = (int)tipoSubComando;
                IntPtr intPtr = DLL_SatControlId.AtivarSAT(numeroSessao, tipoComando, codigoDeAtivacao, cnpj, cUF);
                // PtrToStringAnsi copies characters up to the first null byte; for IntPtr.Zero it
                // returns null, the Split below then throws, and control ends in the catch.
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                // Split keeps empty entries, so "1||msg" gives three fields with an empty middle
                // one; positions are fixed by the number of pipes, not by content.
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                // Fields 0 to 4 are read by position with no length check, so a reply with fewer
                // than five fields throws IndexOutOfRangeException and surfaces as
                // SATHelperException. Example: "7|000|ok|c|s|XYZ" has six fields and sets CSR to
                // "XYZ"; "7|000|ok|c|s" has five and leaves CSR null.
                var sat = new SatFacede.SATRetorno()
                {
                    NumeroSessao = sValor[0],
                    EEEEE = sValor[1],
                    Mensagem = sValor[2],
                    Cod = sValor[3],
                    MensagemSefaz = sValor[4],
                    CSR = sValor.Length > 5 ? sValor[5] : null
                };

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método AtivarSAT";
                // Logs the original exception with a fixed text, then throws a SATHelperException
                // carrying the same text and the original as inner exception, so callers see one
                // exception type for any failure here.
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Reads the reply as the common five-field layout; a sixth or later field, if present, is
        /// ignored.
        /// </summary>
        public SatFacede.SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno()
                {
                    NumeroSessao = sValor[0],
                    EEEEE = sValor[1],
                    Mensagem = sValor[2],
                    Cod = sValor[3],
                    MensagemSefaz = sValor[4]
                };

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método ComunicarCertificadoICPBRASIL";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Sends the sale data and maps the reply by field count: 12 fields fill the full result,
        /// including the base64 file, time stamp, query key, total, CPFCNPJ and AssinaturaQRCODE; 6
        /// fill the header with CCCC at position 2; 1 goes whole into MensagemSefaz; any other
        /// count fills only EEEEE and Mensagem.
        /// </summary>
        public SatFacede.SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
        {
            try
            {
                int _numeroSessao = 0;
                // Parsing the text form of an int always succeeds, so _numeroSessao ends equal to
                // numeroSessao.
                int.TryParse(numeroSessao.ToString(), out _numeroSessao);
                
                IntPtr intPtr =  DLL_SatControlId.EnviarDadosVenda(_numeroSessao, codigoDeAtivacao, dadosVenda);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);

                // The raw reply is logged before it is split, so it is on record even when mapping
                // it throws; no other method in this class logs the raw reply.
                FileLog.GravarLog(sRetorno);

                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno();

                // Example: a reply with eleven pipes has 12 fields and takes the first case; one
                // with five pipes has 6 fields and takes the second.
                switch(sValor.Length)
                {
                    case 12: {
                                sat.NumeroSessao = sValor[0];
                                sat.EEEEE = sValor[1];
                                // In the 12- and 6-field layouts CCCC sits at position 2, which
                                // pushes Mensagem to 3 and every later field one place further
                                // than in the five-field layout.
                                sat.CCCC = sValor[2];
                                sat.Mensagem = sValor[3];
                                sat.Cod = sValor[4];
                                sat.MensagemSefaz = sValor[5];
                                sat.Arquivo_CF_e_SAT_base64 = sValor[6];
                                sat.TimeStamp = sValor[7];
                                sat.ChaveConsulta = sValor[8];
                                sat.ValorTotalCFe = sValor[9];
                                sat.CPFCNPJ = sValor[10];
                                sat.AssinaturaQRCODE = sValor[11];

                                break;
                             }
                    case 6: {
                                sat.NumeroSessao = sValor[0];
                                sat.EEEEE = sValor[1];
                                sat.CCCC = sValor[2];
                                sat.Mensagem = sValor[3];
                                sat.Cod = sValor[4];
                                sat.MensagemSefaz = sValor[5];

                                break;
                            }
                    // No pipe in the reply: the whole string is kept in MensagemSefaz and every
                    // other property stays unset.
                    case 1: {
                               sat.MensagemSefaz = sValor[0];

                               break;
                            }
                    // Counts 0 and 1 never reach this branch, so positions 0 and 1 always exist
                    // here. Example: "a|b|c" has 3 fields, sets EEEEE to "a" and Mensagem to "b",
                    // and drops "c".
                    default: {
                                sat.EEEEE = sValor[0];
                                sat.Mensagem = sValor[1];

                                break;
                             }
                }

                return sat;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this message appends ex.Message, so both the log entry
                // and the wrapped exception show the underlying cause text.
                string sMensagem = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Maps the reply with the same count-based cases as EnviarDadosVenda, identical case for
        /// case, but does not log the raw reply before splitting it.
        /// </summary>
        public SatFacede.SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno();

                switch (sValor.Length)
                {
                    case 12:
                        {
                            sat.NumeroSessao = sValor[0];
                            sat.EEEEE = sValor[1];
                            sat.CCCC = sValor[2];
                            sat.Mensagem = sValor[3];
                            sat.Cod = sValor[4];
                            sat.MensagemSefaz = sValor[5];
                            sat.Arquivo_CF_e_SAT_base64 = sValor[6];
                            sat.TimeStamp = sValor[7];
                            sat.ChaveConsulta = sValor[8];
                            sat.ValorTotalCFe = sValor[9];
                            sat.CPFCNPJ = sValor[10];
                            sat.AssinaturaQRCODE = sValor[11];

                            break;
                        }
                    case 6:
                        {
                            sat.NumeroSessao = sValor[0];
                            sat.EEEEE = sValor[1];
                            sat.CCCC = sValor[2];
                            sat.Mensagem = sValor[3];
                            sat.Cod = sValor[4];
                            sat.MensagemSefaz = sValor[5];

                            break;
                        }
                    case 1:
                        {
                            sat.MensagemSefaz = sValor[0];

                            break;
                        }
                    default:
                        {
                            sat.EEEEE = sValor[0];
                            sat.Mensagem = sValor[1];

                            break;
                        }
                }

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método CancelarUltimaVenda";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Takes only the session number and reads the reply as the common five-field layout.
        /// </summary>
        public SatFacede.SATRetorno ConsultarSAT(int numeroSessao)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.ConsultarSAT(numeroSessao);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno()
                {
                    NumeroSessao = sValor[0],
                    EEEEE = sValor[1],
                    Mensagem = sValor[2],
                    Cod = sValor[3],
                    MensagemSefaz = sValor[4]
                };

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método ConsultarSAT";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Ten fields give the full test result, with NumeroDocFiscal at position 8 and
        /// ChaveConsulta at 9; any other count is read as the five-field layout, which has no CCCC.
        /// </summary>
        public SatFacede.SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno();

                // Example: nine pipes make 10 fields and the first branch; a five-field reply
                // takes the else branch, and one with fewer than five fields throws into the
                // catch.
                if(10 == sValor.Length)
                {
                    sat.NumeroSessao = sValor[0];
                    sat.EEEEE = sValor[1];
                    sat.CCCC = sValor[2];
                    sat.Mensagem = sValor[3];
                    sat.Cod = sValor[4];
                    sat.MensagemSefaz = sValor[5];
                    sat.Arquivo_CF_e_SAT_base64 = sValor[6];
                    sat.TimeStamp = sValor[7];
                    sat.NumeroDocFiscal = sValor[8];
                    sat.ChaveConsulta = sValor[9];
                }
                else
                {
                    sat.NumeroSessao = sValor[0];
                    sat.EEEEE = sValor[1];
                    sat.Mensagem = sValor[2];
                    sat.Cod = sValor[3];
                    sat.MensagemSefaz = sValor[4];
                }

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método TesteFimAFim";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        public SatFacede.SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                // Only the session number and activation code are passed to the native call.
                IntPtr intPtr = DLL_SatControlId.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno();

                // Here a sixth field is extra content stored in ConteudoRetorno, and position 2 is
                // Mensagem; in AssociarAssinatura a six-field reply instead puts CCCC at position
                // 2.
                if (6 == sValor.Length)
                {
                    sat.NumeroSessao = sValor[0];
                    sat.EEEEE = sValor[1];
                    sat.Mensagem = sValor[2];
                    sat.Cod = sValor[3];
                    sat.MensagemSefaz = sValor[4];
                    sat.ConteudoRetorno = sValor[5];
                }
                else
                {
                    sat.NumeroSessao = sValor[0];
                    sat.EEEEE = sValor[1];
                    sat.Mensagem = sValor[2];
                    sat.Cod = sValor[3];
                    sat.MensagemSefaz = sValor[4];
                }

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método ConsultarStatusOperacional";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Passes both numeroSessao and conNumeroSessao to the native call and reads the common
        /// five-field layout.
        /// </summary>
        public SatFacede.SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno()
                {
                    NumeroSessao = sValor[0],
                    EEEEE = sValor[1],
                    Mensagem = sValor[2],
                    Cod = sValor[3],
                    MensagemSefaz = sValor[4]
                };

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método ConsultarNumeroSessao";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Passes dadosConfiguracao as given to the native call and reads the common five-field
        /// layout.
        /// </summary>
        public SatFacede.SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno()
                {
                    NumeroSessao = sValor[0],
                    EEEEE = sValor[1],
                    Mensagem = sValor[2],
                    Cod = sValor[3],
                    MensagemSefaz = sValor[4]
                };

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método ConfigurarInterfaceDeRede";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Passes CNPJDesenv and assinaturaCNPJs as given to the native call, then maps the reply
        /// by field count.
        /// </summary>
        public SatFacede.SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;
                   
                var sat = new SatFacede.SATRetorno();

                // Six fields mean CCCC is present at position 2 and Mensagem, Cod and
                // MensagemSefaz shift one place right; any other count uses the five-field layout.
                if(6 == sValor.Length)
                {
                    sat.NumeroSessao = sValor[0];
                    sat.EEEEE = sValor[1];
                    sat.CCCC = sValor[2];
                    sat.Mensagem = sValor[3];
                    sat.Cod = sValor[4];
                    sat.MensagemSefaz = sValor[5];
                }
                else
                {
                    sat.NumeroSessao = sValor[0];
                    sat.EEEEE = sValor[1];
                    sat.Mensagem = sValor[2];
                    sat.Cod = sValor[3];
                    sat.MensagemSefaz = sValor[4];
                }

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método AssociarAssinatura";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Takes the session number and activation code only and reads the common five-field
        /// layout.
        /// </summary>
        public SatFacede.SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno()
                {
                    NumeroSessao = sValor[0],
                    EEEEE = sValor[1],
                    Mensagem = sValor[2],
                    Cod = sValor[3],
                    MensagemSefaz = sValor[4]
                };

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método AtualizarSoftwareSAT";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        public SatFacede.SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.ExtrairLogs(numeroSessao, codigoDeAtivacao);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno();

                // A sixth field is stored in Arquivo_CF_e_SAT_base64; position 2 stays Mensagem,
                // not CCCC, unlike the six-field case in AssociarAssinatura.
                if(6 == sValor.Length)
                {
                    sat.NumeroSessao = sValor[0];
                    sat.EEEEE = sValor[1];
                    sat.Mensagem = sValor[2];
                    sat.Cod = sValor[3];
                    sat.MensagemSefaz = sValor[4];
                    sat.Arquivo_CF_e_SAT_base64 = sValor[5];
                }
                else
                {
                    sat.NumeroSessao = sValor[0];
                    sat.EEEEE = sValor[1];
                    sat.Mensagem = sValor[2];
                    sat.Cod = sValor[3];
                    sat.MensagemSefaz = sValor[4];
                }

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método ExtrairLogs";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Reads the common five-field layout, the same shape DesbloquearSAT reads.
        /// </summary>
        public SatFacede.SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.BloquearSAT(numeroSessao, codigoDeAtivacao);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno()
                {
                    NumeroSessao = sValor[0],
                    EEEEE = sValor[1],
                    Mensagem = sValor[2],
                    Cod = sValor[3],
                    MensagemSefaz = sValor[4]
                };

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método BloquearSAT";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Reads the common five-field layout, the same shape BloquearSAT reads.
        /// </summary>
        public SatFacede.SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno()
                {
                    NumeroSessao = sValor[0],
                    EEEEE = sValor[1],
                    Mensagem = sValor[2],
                    Cod = sValor[3],
                    MensagemSefaz = sValor[4]
                };

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método DesbloquearSAT";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }

        /// <summary>
        /// Passes opcao, novoCodigo and confNovoCodigo as given to the native call; no comparison
        /// of the two new codes is made on this side.
        /// </summary>
        public SatFacede.SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
        {
            try
            {
                IntPtr intPtr = DLL_SatControlId.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);
                string sRetorno = Marshal.PtrToStringAnsi(intPtr);
                string[] sValor = sRetorno.Split('|');

                if (sValor.Length == 0)
                    return null;

                var sat = new SatFacede.SATRetorno()
                {
                    NumeroSessao = sValor[0],
                    EEEEE = sValor[1],
                    Mensagem = sValor[2],
                    Cod = sValor[3],
                    MensagemSefaz = sValor[4]
                };

                return sat;
            }
            catch (Exception ex)
            {
                string sMensagem = "Erro no método TrocarCodigoDeAtivacao";
                FileLog.GravarLog(ex, sMensagem);
                throw new SatFacede.SATHelperException(sMensagem, ex);
            }
        }



    }
}
