/*
 * Implements ISat for one device model by calling the matching DLL_SatGertec function and reading
 * the returned pointer as an ANSI string. That string is split on '|' into positional fields,
 * which each method copies into a new SATRetorno. Where a command has more than one reply shape,
 * the field count chooses the mapping, as with the long sale reply versus a short status reply.
 * The class has no fields, so its methods share no state and each call stands alone. Any exception
 * from the native call, the conversion or field indexing is logged through FileLog, then rethrown
 * wrapped in SATHelperException with a per-method message.
 */
using System;
using System.Runtime.InteropServices;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Stateless, so one instance can serve every call and keeps nothing between them.
    /// </summary>
    public class SatGertec : ISat
    {
        public QuariMex.BO.SAT.SatFacede.SATRetorno AtivarSAT(int numeroSessao, QuariMex.BO.SAT.SatFacede.TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
        {
            try
            {
                // The native function receives the enum's integer value: AC_SAT_SEFAZ becomes 1,
                // ICP_BRASIL 2 and RENOVACAO_ICP_BRASIL 3.
                int subComando = (int)tipoSubComando; 
                IntPtr ret = DLL_SatGertec.AtivarSAT(numeroSessao, subComando, codigoDeAtivacao, cnpj, cUF);
                // Reads bytes up to the first null using the system ANSI code page. If the library
                // returns a null pointer, retorno is null and the Split below throws
                // NullReferenceException, which the catch wraps like any other failure.
                string retorno = Marshal.PtrToStringAnsi(ret);
                // Fields are positional, so an empty segment, such as the one between "||", still
                // takes an index. A reply ending in '|' yields a trailing empty field that also
                // counts toward the length.
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                // A fresh SATRetorno is built on every call; nothing is cached or reused.
                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // The first five indexes are read unconditionally, so a reply with fewer than five
                // fields throws IndexOutOfRangeException and surfaces as SATHelperException. For
                // example, "1|2|3" has length 3 and fails at array[3].
                retSAT.NumeroSessao = array[0];
                retSAT.EEEEE = array[1];
                retSAT.Mensagem = array[2];
                retSAT.Cod = array[3];
                retSAT.MensagemSefaz = array[4];
                // A sixth field, when present, is stored as CSR, and with exactly five fields CSR
                // stays null. Anything after the sixth field is ignored.
                if (array.Length > 5)
                    retSAT.CSR = array[5];

                return retSAT;
            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método AtivarSAT";
                // Logs the original exception before wrapping it, so the log file keeps the full
                // failure even if the caller discards the SATHelperException.
                FileLog.GravarLog(ex, MsgErro);
                // Every failure path reaches the caller only as this exception type, with the
                // original exception kept as InnerException.
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public QuariMex.BO.SAT.SatFacede.SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
        {

            try
            {
                IntPtr ret = DLL_SatGertec.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                // Uses the same five leading fields as AtivarSAT but never reads a sixth, so any
                // extra content in the reply is dropped.
                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                retSAT.NumeroSessao = array[0];
                retSAT.EEEEE = array[1];
                retSAT.Mensagem = array[2];
                retSAT.Cod = array[3];
                retSAT.MensagemSefaz = array[4];

                return retSAT;
            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método ComunicarCertificadoICPBRASIL";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
        {

            try
            {
                // The sale data string goes to the library exactly as received; nothing on this
                // side validates or re-encodes it.
                IntPtr ret = DLL_SatGertec.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // The field count selects the reply shape. Twelve fields carry the status fields
                // plus the document, timestamp, key, total, CPF/CNPJ and QR code signature. Six
                // fields carry only the status fields. One field means the text had no '|' at all.
                switch (array.Length)
                {
                    // This layout differs from the five-field commands because CCCC sits at index
                    // 2. That pushes Mensagem to 3, Cod to 4 and MensagemSefaz to 5.
                    case 12:
                        {

                            retSAT.NumeroSessao = array[0];
                            retSAT.EEEEE = array[1];
                            retSAT.CCCC = array[2];
                            retSAT.Mensagem = array[3];
                            retSAT.Cod = array[4];
                            retSAT.MensagemSefaz = array[5];
                            // Stored still base64-encoded; nothing here decodes it.
                            retSAT.Arquivo_CF_e_SAT_base64 = array[6];
                            retSAT.TimeStamp = array[7];
                            retSAT.ChaveConsulta = array[8];
                            retSAT.ValorTotalCFe = array[9];
                            retSAT.CPFCNPJ = array[10];
                            retSAT.AssinaturaQRCODE = array[11];
                            break;
                        }
                    case 6:
                        {
                            retSAT.NumeroSessao = array[0];
                            retSAT.EEEEE = array[1];
                            retSAT.CCCC = array[2];
                            retSAT.Mensagem = array[3];
                            retSAT.Cod = array[4];
                            retSAT.MensagemSefaz = array[5];
                            break;
                        }
                    // A reply without any '|' is treated as error text. EEEEE gets the literal
                    // "ERRO" and the whole string becomes Mensagem. For example, "timeout" yields
                    // EEEEE "ERRO", Mensagem "timeout" and NumeroSessao null.
                    case 1:
                        {
                            retSAT.EEEEE = "ERRO";
                            retSAT.Mensagem = array[0];
                            break;
                        }
                    // Any other count from two upward, such as 3 or 7, keeps only the first two
                    // fields, as EEEEE and Mensagem. NumeroSessao, Cod and the rest stay null.
                    default:
                        {
                            retSAT.EEEEE = array[0];
                            retSAT.Mensagem = array[1];

                            break;
                        }

                }

                return retSAT;

            }
            catch (Exception ex)
            {
                // This message embeds the inner exception's text, so both the log entry and the
                // wrapped exception's Message show the cause directly.
                string MsgErro = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
                FileLog.GravarLog(ex, MsgErro);

                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
        {
            try
            {

                // chave and dadosVenda go to the library unchanged, alongside the session number
                // and activation code.
                IntPtr ret = DLL_SatGertec.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // Uses the same four-way mapping as EnviarDadosVenda, so a 12-field cancellation
                // reply fills the same properties as a sale reply.
                switch (array.Length)
                {
                    case 12:
                        {
                            retSAT.NumeroSessao = array[0];
                            retSAT.EEEEE = array[1];
                            retSAT.CCCC = array[2];
                            retSAT.Mensagem = array[3];
                            retSAT.Cod = array[4];
                            retSAT.MensagemSefaz = array[5];
                            retSAT.Arquivo_CF_e_SAT_base64 = array[6];
                            retSAT.TimeStamp = array[7];
                            retSAT.ChaveConsulta = array[8];
                            retSAT.ValorTotalCFe = array[9];
                            retSAT.CPFCNPJ = array[10];
                            retSAT.AssinaturaQRCODE = array[11];
                            break;
                        }
                    case 6:
                        {
                            retSAT.NumeroSessao = array[0];
                            retSAT.EEEEE = array[1];
                            retSAT.CCCC = array[2];
                            retSAT.Mensagem = array[3];
                            retSAT.Cod = array[4];
                            retSAT.MensagemSefaz = array[5];
                            break;
                        }
                    case 1:
                        {
                            retSAT.EEEEE = "ERRO";
                            retSAT.Mensagem = array[0];
                            break;
                        }
                    default:
                        {
                            retSAT.EEEEE = array[0];
                            retSAT.Mensagem = array[1];
                            break;
                        }

                }
                return retSAT;
            }
            catch (Exception ex)
            {
                // Unlike EnviarDadosVenda, this message omits the cause text, which is found only
                // in InnerException and the log.
                string MsgErro = "Erro no método CancelarUltimaVenda";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno ConsultarSAT(int numeroSessao)
        {
            try
            {
                IntPtr ret = DLL_SatGertec.ConsultarSAT(numeroSessao);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // Fixed five-field layout with no CCCC. Extra fields are ignored, and fewer than
                // five throw.
                retSAT.NumeroSessao = array[0];
                retSAT.EEEEE = array[1];
                retSAT.Mensagem = array[2];
                retSAT.Cod = array[3];
                retSAT.MensagemSefaz = array[4];
                return retSAT;

            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método ConsultarSAT";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {

                IntPtr ret = DLL_SatGertec.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // Ten fields are the full test reply. Here index 8 is NumeroDocFiscal and index 9
                // is ChaveConsulta, whereas the sale reply puts ChaveConsulta at 8. This is the
                // only method in the class that sets NumeroDocFiscal.
                if (array.Length == 10)
                {
                    retSAT.NumeroSessao = array[0];
                    retSAT.EEEEE = array[1];
                    retSAT.CCCC = array[2];
                    retSAT.Mensagem = array[3];
                    retSAT.Cod = array[4];
                    retSAT.MensagemSefaz = array[5];
                    retSAT.Arquivo_CF_e_SAT_base64 = array[6];
                    retSAT.TimeStamp = array[7];
                    retSAT.NumeroDocFiscal = array[8];
                    retSAT.ChaveConsulta = array[9];
                }
                else
                {
                    // Any count other than ten, including 6 or 12, falls back to the five-field
                    // layout without CCCC, so fields after index 4 are dropped.
                    retSAT.NumeroSessao = array[0];
                    retSAT.EEEEE = array[1];
                    retSAT.Mensagem = array[2];
                    retSAT.Cod = array[3];
                    retSAT.MensagemSefaz = array[4];
                }

                return retSAT;
            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método TesteFimAFim";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {

                IntPtr ret = DLL_SatGertec.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // Exactly six fields means the status content arrived as a sixth field, which is
                // stored raw in ConteudoRetorno. Any other count of five or more fills only the
                // first five properties.
                if (array.Length == 6)
                {

                    retSAT.NumeroSessao = array[0];
                    retSAT.EEEEE = array[1];
                    retSAT.Mensagem = array[2];
                    retSAT.Cod = array[3];
                    retSAT.MensagemSefaz = array[4];
                    retSAT.ConteudoRetorno = array[5];
                }
                else
                {
                    retSAT.NumeroSessao = array[0];
                    retSAT.EEEEE = array[1];
                    retSAT.Mensagem = array[2];
                    retSAT.Cod = array[3];
                    retSAT.MensagemSefaz = array[4];

                }
                return retSAT;

            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método ConsultarStatusOperacional";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
        {
            try
            {

                // Two session numbers reach the library: numeroSessao, as on every call, and
                // conNumeroSessao as a separate argument. The reply is then read with the fixed
                // five-field layout.
                IntPtr ret = DLL_SatGertec.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                retSAT.NumeroSessao = array[0];
                retSAT.EEEEE = array[1];
                retSAT.Mensagem = array[2];
                retSAT.Cod = array[3];
                retSAT.MensagemSefaz = array[4];
                return retSAT;

            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método ConsultarNumeroSessao";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            try
            {
                // dadosConfiguracao is passed as given, and only the five leading status fields
                // are read from the reply.
                IntPtr ret = DLL_SatGertec.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                retSAT.NumeroSessao = array[0];
                retSAT.EEEEE = array[1];
                retSAT.Mensagem = array[2];
                retSAT.Cod = array[3];
                retSAT.MensagemSefaz = array[4];
                return retSAT;

            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método ConfigurarInterfaceDeRede";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
        {

            try
            {
                IntPtr ret = DLL_SatGertec.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // With six fields, CCCC is read at index 2 and the later fields shift by one,
                // matching the sale reply. Any other count uses the five-field layout and leaves
                // CCCC null.
                if (array.Length == 6)
                {
                    retSAT.NumeroSessao = array[0];
                    retSAT.EEEEE = array[1];
                    retSAT.CCCC = array[2];
                    retSAT.Mensagem = array[3];
                    retSAT.Cod = array[4];
                    retSAT.MensagemSefaz = array[5];
                }
                else
                {
                    retSAT.NumeroSessao = array[0];
                    retSAT.EEEEE = array[1];
                    retSAT.Mensagem = array[2];
                    retSAT.Cod = array[3];
                    retSAT.MensagemSefaz = array[4];
                }

                return retSAT;

            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método AssociarAssinatura";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {

                IntPtr ret = DLL_SatGertec.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                // Same fixed five-field reading as ConsultarSAT; any fields past index 4 are not
                // kept.
                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                retSAT.NumeroSessao = array[0];
                retSAT.EEEEE = array[1];
                retSAT.Mensagem = array[2];
                retSAT.Cod = array[3];
                retSAT.MensagemSefaz = array[4];
                return retSAT;

            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método AtualizarSoftwareSAT";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr ret = DLL_SatGertec.ExtrairLogs(numeroSessao, codigoDeAtivacao);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // A sixth field is stored in Arquivo_CF_e_SAT_base64, the same property the sale
                // document uses. A caller must know which command produced the SATRetorno to
                // interpret that field.
                if (array.Length == 6)
                {
                    retSAT.NumeroSessao = array[0];
                    retSAT.EEEEE = array[1];
                    retSAT.Mensagem = array[2];
                    retSAT.Cod = array[3];
                    retSAT.MensagemSefaz = array[4];
                    retSAT.Arquivo_CF_e_SAT_base64 = array[5];
                }
                else
                {
                    retSAT.NumeroSessao = array[0];
                    retSAT.EEEEE = array[1];
                    retSAT.Mensagem = array[2];
                    retSAT.Cod = array[3];
                    retSAT.MensagemSefaz = array[4];

                }

                return retSAT;
            }
            catch (Exception ex)
            {

                string MsgErro = "Erro no método ExtrairLogs";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {

                IntPtr ret = DLL_SatGertec.BloquearSAT(numeroSessao, codigoDeAtivacao);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // No field is checked for success. A refusal reported by the device comes back as
                // an ordinary SATRetorno carrying its codes, and only exceptions raise
                // SATHelperException.
                retSAT.NumeroSessao = array[0];
                retSAT.EEEEE = array[1];
                retSAT.Mensagem = array[2];
                retSAT.Cod = array[3];
                retSAT.MensagemSefaz = array[4];
                return retSAT;

            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método BloquearSAT";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                // Mirrors BloquearSAT, with the same two arguments and the same fixed five-field
                // reading.
                IntPtr ret = DLL_SatGertec.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                retSAT.NumeroSessao = array[0];
                retSAT.EEEEE = array[1];
                retSAT.Mensagem = array[2];
                retSAT.Cod = array[3];
                retSAT.MensagemSefaz = array[4];
                return retSAT;

            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método DesbloquearSAT";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }

        public SatFacede.SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
        {
            try
            {
                // opcao is passed straight through with no range check here, and both new-code
                // strings go to the library as received.
                IntPtr ret = DLL_SatGertec.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);
                string retorno = Marshal.PtrToStringAnsi(ret);
                string[] array = retorno.Split('|');

                if (array.Length == 0)
                    return null;

                QuariMex.BO.SAT.SatFacede.SATRetorno retSAT = new QuariMex.BO.SAT.SatFacede.SATRetorno();
                // Read with the fixed five-field layout, so a reply of fewer than five fields ends
                // in the catch below.
                retSAT.NumeroSessao = array[0];
                retSAT.EEEEE = array[1];
                retSAT.Mensagem = array[2];
                retSAT.Cod = array[3];
                retSAT.MensagemSefaz = array[4];
                return retSAT;

            }
            catch (Exception ex)
            {
                string MsgErro = "Erro no método TrocarCodigoDeAtivacao";
                FileLog.GravarLog(ex, MsgErro);
                throw new QuariMex.BO.SAT.SatFacede.SATHelperException(MsgErro, ex);
            }
        }
    }
}
