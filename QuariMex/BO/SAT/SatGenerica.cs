/*
 * Wraps a native SAT library behind the ISat interface. Each public method forwards its arguments
 * to the matching static function of the DLL_Sat class, reads the returned pointer as an ANSI
 * string, splits it on '|' and copies the fields by position into a new SatFacede.SATRetorno. The
 * methods share no state and the class has no fields, so no call here depends on an earlier one.
 * Where a function can answer with more than one layout, the number of fields decides which
 * properties get filled. Any exception, from the native call or from parsing, is logged through
 * FileLog.GravarLog and rethrown wrapped in SatFacede.SATHelperException.
 */
using System;
using System.Runtime.InteropServices;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;
using DLL_Sat = QuariMex.BO.SAT.DLL_SatNitere;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Each method builds its own result object. The reply layout each method expects lives only in
    /// its own index assignments, so a change to one native reply format means editing that
    /// method's indexes.
    /// </summary>
    public class SatGenerica : ISat
    {
        /// <summary>
        /// Sends the activation request and expects at least five fields back. A sixth field, when
        /// present, is kept as CSR. With fewer than five fields the fixed indexing throws
        /// IndexOutOfRangeException, which the catch below logs and rewraps.
        /// </summary>
        public SatFacede.SATRetorno AtivarSAT(int numeroSessao, SatFacede.TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
        {
            try
            {
                // The enum is cast to int because the native signature takes the sub-command as a
                // plain integer, so renumbering the enum members changes the value sent to the
                // device.
                int subComando = (int)tipoSubComando;
                IntPtr retorno = DLL_Sat.AtivarSAT(numeroSessao, subComando, codigoDeAtivacao, cnpj, cUF);
                // PtrToStringAnsi copies characters up to the first null byte into a managed
                // string. For a zero pointer it returns null; the Split on the next line then
                // throws NullReferenceException, which ends in the catch.
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                // Split keeps empty entries, so a reply ending in '|' yields one extra empty
                // element. For example, "a|b|c|d|e|" gives six elements, the last being "". Every
                // length check in this class counts such trailing empties.
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                // The session number is stored as the text found in the reply; nothing here
                // compares it with the numeroSessao argument.
                satRetorno.NumeroSessao = dados[0];
                satRetorno.EEEEE = dados[1];
                satRetorno.Mensagem = dados[2];
                satRetorno.Cod = dados[3];
                satRetorno.MensagemSefaz = dados[4];
                // This is the only optional trailing field read without a separate branch. With
                // exactly five fields CSR is left unassigned.
                if (dados.Length > 5) satRetorno.CSR = dados[5];

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método AtivarSAT";
                // Logging happens before the throw, so the failure reaches FileLog even when a
                // caller catches SATHelperException and carries on. Callers see the wrapper type
                // in place of the raw exception, with the original passed into its constructor.
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }

        /// <summary>
        /// Passes the certificate string through unchanged and reads the fixed five-field layout.
        /// Unlike AtivarSAT it has no optional sixth field, and anything past index 4 is ignored.
        /// </summary>
        public SatFacede.SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
        {
            try
            {
                IntPtr retorno = DLL_Sat.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                satRetorno.NumeroSessao = dados[0];
                satRetorno.EEEEE = dados[1];
                satRetorno.Mensagem = dados[2];
                satRetorno.Cod = dados[3];
                satRetorno.MensagemSefaz = dados[4];

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método ComunicarCertificadoICPBRASIL";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }

        }

        /// <summary>
        /// Sends the sale data and picks the mapping by the field count of the reply. The count
        /// alone, not any code inside the reply, decides which branch runs.
        /// </summary>
        public SatFacede.SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
        {
            try
            {
                IntPtr retorno = DLL_Sat.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                // A 12-field reply fills every property, up to the QR-code signature at index 11.
                // A 6-field reply stops after MensagemSefaz. Any other count, such as 11 or 5,
                // falls to default.
                switch (dados.Length)
                {
                    case 12: //Sucesso
                        {
                            satRetorno.NumeroSessao = dados[0];
                            satRetorno.EEEEE = dados[1];
                            satRetorno.CCCC = dados[2];
                            satRetorno.Mensagem = dados[3];
                            satRetorno.Cod = dados[4];
                            satRetorno.MensagemSefaz = dados[5];
                            // Index 6 is kept as the text received; nothing here decodes the
                            // base64 content.
                            satRetorno.Arquivo_CF_e_SAT_base64 = dados[6];
                            satRetorno.TimeStamp = dados[7];
                            satRetorno.ChaveConsulta = dados[8];
                            // ValorTotalCFe and TimeStamp stay strings, with no number or date
                            // parsing, so a malformed value cannot throw at this point.
                            satRetorno.ValorTotalCFe = dados[9];
                            satRetorno.CPFCNPJ = dados[10];
                            satRetorno.AssinaturaQRCODE = dados[11];
                        }
                        break;
                    case 6: //Erro
                        {
                            satRetorno.NumeroSessao = dados[0];
                            satRetorno.EEEEE = dados[1];
                            satRetorno.CCCC = dados[2];
                            satRetorno.Mensagem = dados[3];
                            satRetorno.Cod = dados[4];
                            satRetorno.MensagemSefaz = dados[5];

                        }
                        break;
                    // Any other count puts field 0 into EEEEE and field 1 into Mensagem, a
                    // different position from both layouts above. A reply with no '|' at all has
                    // one element, so dados[1] throws and the catch rewraps it.
                    default:
                        {
                            satRetorno.EEEEE = dados[0];
                            satRetorno.Mensagem = dados[1];
                        }
                        break;
                }
                return satRetorno;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this message appends ex.Message, so the wrapper's own
                // text carries the underlying cause.
                var msgRetorno = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }

        /// <summary>
        /// Sends the key and the cancellation data to the native function. It then parses the reply
        /// with the same 12/6/other field-count switch as EnviarDadosVenda. The two switches are
        /// separate copies, so editing one does not change the other.
        /// </summary>
        public SatFacede.SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
        {
            try
            {
                IntPtr retorno = DLL_Sat.CancelarUltimaVenda(numeroSessao,
                                                                codigoDeAtivacao,
                                                                chave,
                                                                dadosVenda);

                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                switch (dados.Length)
                {
                    case 12: //Sucesso
                        {
                            satRetorno.NumeroSessao = dados[0];
                            satRetorno.EEEEE = dados[1];
                            satRetorno.CCCC = dados[2];
                            satRetorno.Mensagem = dados[3];
                            satRetorno.Cod = dados[4];
                            satRetorno.MensagemSefaz = dados[5];
                            satRetorno.Arquivo_CF_e_SAT_base64 = dados[6];
                            satRetorno.TimeStamp = dados[7];
                            satRetorno.ChaveConsulta = dados[8];
                            satRetorno.ValorTotalCFe = dados[9];
                            satRetorno.CPFCNPJ = dados[10];
                            satRetorno.AssinaturaQRCODE = dados[11];
                        }
                        break;
                    case 6: //Erro
                        {
                            satRetorno.NumeroSessao = dados[0];
                            satRetorno.EEEEE = dados[1];
                            satRetorno.CCCC = dados[2];
                            satRetorno.Mensagem = dados[3];
                            satRetorno.Cod = dados[4];
                            satRetorno.MensagemSefaz = dados[5];

                        }
                        break;
                    default:
                        {
                            satRetorno.EEEEE = dados[0];
                            satRetorno.Mensagem = dados[1];
                        }
                        break;
                }
                return satRetorno;
            }
            catch (Exception ex)
            {
                // The message is fixed text here; the cause is found only in the logged and
                // wrapped exception.
                var msgRetorno = "Erro no método CancelarUltimaVenda";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Takes only the session number, with no activation code, and reads the fixed five-field
        /// layout. Fields past index 4 are ignored.
        /// </summary>
        public SatFacede.SATRetorno ConsultarSAT(int numeroSessao)
        {
            try
            {
                IntPtr retorno = DLL_Sat.ConsultarSAT(numeroSessao);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                satRetorno.NumeroSessao = dados[0];
                satRetorno.EEEEE = dados[1];
                satRetorno.Mensagem = dados[2];
                satRetorno.Cod = dados[3];
                satRetorno.MensagemSefaz = dados[4];

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método ConsultarSAT";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Exactly ten fields select the longer layout, with CCCC at index 2. That shifts Mensagem,
        /// Cod and MensagemSefaz one place right and adds the base64 file, timestamp,
        /// NumeroDocFiscal and ChaveConsulta.
        /// </summary>
        public SatFacede.SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                IntPtr retorno = DLL_Sat.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                // The check is for exactly ten fields. An eleven-field reply, for instance one
                // with a trailing '|', goes to the else branch and is read as the short layout.
                if (dados.Length == 10)
                {
                    satRetorno.NumeroSessao = dados[0];
                    satRetorno.EEEEE = dados[1];
                    satRetorno.CCCC = dados[2];
                    satRetorno.Mensagem = dados[3];
                    satRetorno.Cod = dados[4];
                    satRetorno.MensagemSefaz = dados[5];
                    satRetorno.Arquivo_CF_e_SAT_base64 = dados[6];
                    satRetorno.TimeStamp = dados[7];
                    satRetorno.NumeroDocFiscal = dados[8];
                    satRetorno.ChaveConsulta = dados[9];
                }
                else
                {
                    // In this branch Mensagem is read from index 2, not 3. Fewer than five fields
                    // throws and is rewrapped by the catch.
                    satRetorno.NumeroSessao = dados[0];
                    satRetorno.EEEEE = dados[1];
                    satRetorno.Mensagem = dados[2];
                    satRetorno.Cod = dados[3];
                    satRetorno.MensagemSefaz = dados[4];
                }


                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método TesteFimAFim";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Forwards only the session number and activation code. Exactly six fields add
        /// ConteudoRetorno from index 5 on top of the five-field layout.
        /// </summary>
        public SatFacede.SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                IntPtr retorno = DLL_Sat.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                // By the Split rule, a five-field reply ending in '|' also counts as six and sets
                // ConteudoRetorno to "". Seven or more fields fall to the else branch, so index 5
                // is dropped.
                if (dados.Length == 6)
                {
                    satRetorno.NumeroSessao = dados[0];
                    satRetorno.EEEEE = dados[1];
                    satRetorno.Mensagem = dados[2];
                    satRetorno.Cod = dados[3];
                    satRetorno.MensagemSefaz = dados[4];
                    satRetorno.ConteudoRetorno = dados[5];
                }
                else
                {
                    satRetorno.NumeroSessao = dados[0];
                    satRetorno.EEEEE = dados[1];
                    satRetorno.Mensagem = dados[2];
                    satRetorno.Cod = dados[3];
                    satRetorno.MensagemSefaz = dados[4];
                }

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método ConsultarStatusOperacional";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Forwards both integers unchanged, in the order shown. Only the reply's index 0 is stored
        /// as NumeroSessao, so neither argument is echoed back by this wrapper. The reply uses the
        /// fixed five-field layout.
        /// </summary>
        public SatFacede.SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
        {
            try
            {

                IntPtr retorno = DLL_Sat.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                satRetorno.NumeroSessao = dados[0];
                satRetorno.EEEEE = dados[1];
                satRetorno.Mensagem = dados[2];
                satRetorno.Cod = dados[3];
                satRetorno.MensagemSefaz = dados[4];

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método ConsultarNumeroSessao";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Forwards the configuration string as is, with no parsing or validation before the native
        /// call. The reply is read with the fixed five-field layout.
        /// </summary>
        public SatFacede.SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            try
            {
                IntPtr retorno = DLL_Sat.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                satRetorno.NumeroSessao = dados[0];
                satRetorno.EEEEE = dados[1];
                satRetorno.Mensagem = dados[2];
                satRetorno.Cod = dados[3];
                satRetorno.MensagemSefaz = dados[4];

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método ConfigurarInterfaceDeRede";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Six fields mean CCCC sits at index 2 and the remaining fields shift right by one. Any
        /// other count, such as five, is read without CCCC.
        /// </summary>
        public SatFacede.SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
        {
            try
            {
                IntPtr retorno = DLL_Sat.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                // Here the sixth field is inserted in the middle, unlike ExtrairLogs and
                // ConsultarStatusOperacional, whose six-field case appends a value at index 5. The
                // same count therefore means different layouts across methods.
                if (dados.Length == 6)
                {
                    satRetorno.NumeroSessao = dados[0];
                    satRetorno.EEEEE = dados[1];
                    satRetorno.CCCC = dados[2];
                    satRetorno.Mensagem = dados[3];
                    satRetorno.Cod = dados[4];
                    satRetorno.MensagemSefaz = dados[5];
                }
                else
                {
                    satRetorno.NumeroSessao = dados[0];
                    satRetorno.EEEEE = dados[1];
                    satRetorno.Mensagem = dados[2];
                    satRetorno.Cod = dados[3];
                    satRetorno.MensagemSefaz = dados[4];
                }



                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método AssociarAssinatura";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Reads the fixed five-field layout. The native call is synchronous, so the calling thread
        /// waits until the function returns.
        /// </summary>
        public SatFacede.SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr retorno = DLL_Sat.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                satRetorno.NumeroSessao = dados[0];
                satRetorno.EEEEE = dados[1];
                satRetorno.Mensagem = dados[2];
                satRetorno.Cod = dados[3];
                satRetorno.MensagemSefaz = dados[4];

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método AtualizarSoftwareSAT";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Six fields add index 5 on top of the five-field layout. Any other count reads only the
        /// first five.
        /// </summary>
        public SatFacede.SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr retorno = DLL_Sat.ExtrairLogs(numeroSessao, codigoDeAtivacao);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                if (dados.Length == 6)
                {
                    satRetorno.NumeroSessao = dados[0];
                    satRetorno.EEEEE = dados[1];
                    satRetorno.Mensagem = dados[2];
                    satRetorno.Cod = dados[3];
                    satRetorno.MensagemSefaz = dados[4];
                    // Index 5 goes into Arquivo_CF_e_SAT_base64, the same property the sale
                    // methods fill from index 6, so callers read this method's sixth field from
                    // there.
                    satRetorno.Arquivo_CF_e_SAT_base64 = dados[5];
                }
                else
                {
                    satRetorno.NumeroSessao = dados[0];
                    satRetorno.EEEEE = dados[1];
                    satRetorno.Mensagem = dados[2];
                    satRetorno.Cod = dados[3];
                    satRetorno.MensagemSefaz = dados[4];
                }

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método ExtrairLogs";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Reads the fixed five-field layout; fields past index 4 are discarded.
        /// </summary>
        public SatFacede.SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr retorno = DLL_Sat.BloquearSAT(numeroSessao, codigoDeAtivacao);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                satRetorno.NumeroSessao = dados[0];
                satRetorno.EEEEE = dados[1];
                satRetorno.Mensagem = dados[2];
                satRetorno.Cod = dados[3];
                satRetorno.MensagemSefaz = dados[4];

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método BloquearSAT";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Same parse as BloquearSAT: five fixed positions, with extra fields discarded and fewer
        /// fields rewrapped as SATHelperException.
        /// </summary>
        public SatFacede.SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr retorno = DLL_Sat.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                satRetorno.NumeroSessao = dados[0];
                satRetorno.EEEEE = dados[1];
                satRetorno.Mensagem = dados[2];
                satRetorno.Cod = dados[3];
                satRetorno.MensagemSefaz = dados[4];

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método DesbloquearSAT";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
        /// <summary>
        /// Forwards opcao as an int with no range check, and passes both new-code strings without
        /// comparing them in this method. The reply uses the fixed five-field layout.
        /// </summary>
        public SatFacede.SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
        {
            try
            {
                IntPtr retorno = DLL_Sat.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);
                string strRetorno = Marshal.PtrToStringAnsi(retorno);
                string[] dados = strRetorno.Split('|');

                if (dados.Length == 0)
                    return null;

                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                satRetorno.NumeroSessao = dados[0];
                satRetorno.EEEEE = dados[1];
                satRetorno.Mensagem = dados[2];
                satRetorno.Cod = dados[3];
                satRetorno.MensagemSefaz = dados[4];

                return satRetorno;
            }
            catch (Exception ex)
            {
                string msgRetorno = "Erro no método TrocarCodigoDeAtivacao";
                FileLog.GravarLog(ex, msgRetorno);
                throw new SatFacede.SATHelperException(msgRetorno, ex);
            }
        }
    }
}
