/*
 * Turns each SAT operation into a call on the native library exposed by DLL_SatBematech and
 * converts the pipe-delimited ANSI text it returns into a SATRetorno. Every method follows the
 * same path: forward its arguments, copy the returned pointer into a managed string, split it on
 * '|', and copy fields into SATRetorno by position. The field count decides which layout is read
 * in the methods that accept more than one reply shape. The class has no fields, so no state is
 * kept between calls and this code enforces no order between them. Any exception raised along the
 * way is logged and rethrown as SATHelperException.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using QuariMex.BO.SAT.SatFacede;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Classe que referencia a DLL usada pela bematech no sat
    /// </summary>
    public class SatBematech : ISat
    {

        #region ISat Members

 
        /// <summary>
        /// Método de ativação do equipamento SAT
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="tipoSubComando"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="cnpj"></param>
        /// <param name="cUF"></param>
        /// <returns></returns>
        public SATRetorno AtivarSAT(  int numeroSessao,  TipoSubComando tipoSubComando, string codigoDeAtivacao,
                                          string cnpj,  int cUF)
        {
            // The try block covers the native call, the marshaling and the field indexing, so a
            // failure in any of those steps reaches the same catch block.
            try
            {
                // The enum is passed to the native call as its underlying integer value, so the
                // numeric values of TipoSubComando members are what the device receives.
                int sub = (int)tipoSubComando;
                // The native call returns a pointer to a null-terminated ANSI string holding the
                // whole reply, not a structured result.
                IntPtr pointer = DLL_SatBematech.AtivarSAT(numeroSessao,
                    sub, codigoDeAtivacao, cnpj, cUF);

                // PtrToStringAnsi copies characters up to the first null byte. If the pointer is
                // IntPtr.Zero it returns null, and the Split on the next line then throws
                // NullReferenceException, which the catch block wraps.
                String retorno = Marshal.PtrToStringAnsi(pointer);
                // Split keeps empty entries, so positions stay stable even when a field is blank:
                // "s|e||c|z" yields five elements, with the third one empty. Fields are identified
                // only by their index.
                string[] retVetor = retorno.Split('|');

                // Reached only when the split produces no elements at all; in that case null is
                // returned instead of a SATRetorno.
                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                // Indices 0 to 4 are read without checking the count. A reply with fewer than five
                // fields throws IndexOutOfRangeException here, and the caller receives it as
                // SATHelperException.
                satRetorno.NumeroSessao = retVetor[0];
                satRetorno.EEEEE = retVetor[1];
                satRetorno.Mensagem = retVetor[2];
                satRetorno.Cod = retVetor[3];
                satRetorno.MensagemSefaz = retVetor[4];
                // The sixth field is optional and is stored as CSR only when present. With seven
                // or more fields, index 5 still goes to CSR and the rest are ignored.
                if (retVetor.Length > 5)
                    satRetorno.CSR = retVetor[5];

                return satRetorno;
      
            }
            catch (Exception ex)
            {
                // The caller gets a fixed message that names the operation, and the original
                // exception is kept as the inner exception.
                string msg = "Erro no método AtivarSAT";
                // Logging happens before the rethrow, so the failure is recorded in the log file
                // even if the caller swallows the SATHelperException.
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Método de comunicação do certificado ICP-BRASIL
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="certificado"></param>
        /// <returns></returns>
        public SATRetorno ComunicarCertificadoICPBRASIL
                                            (
                                              int numeroSessao,
                                              string codigoDeAtivacao,
                                              string certificado)
        {
            try
            {
                // The certificate text is passed to the native call unchanged, together with the
                // session number and activation code.
                IntPtr pointer = DLL_SatBematech.ComunicarCertificadoICPBRASIL(
                                                                            numeroSessao,
                                                                            codigoDeAtivacao,
                                                                            certificado);
                String retorno = Marshal.PtrToStringAnsi(pointer);
                // The reply is parsed by the same positional rules as AtivarSAT.
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                // Only the five fixed fields are read; there is no optional sixth field here. A
                // reply with more fields has its extras dropped, and a shorter one throws into the
                // catch block.
                satRetorno.NumeroSessao = retVetor[0];
                satRetorno.EEEEE = retVetor[1];
                satRetorno.Mensagem = retVetor[2];
                satRetorno.Cod = retVetor[3];
                satRetorno.MensagemSefaz = retVetor[4];
                return satRetorno;

            }
            catch (Exception ex)
            {
                // The logged message names this method so that failures can be told apart in the
                // shared log.
                string msg = "Erro no método ComunicarCertificadoICPBRASIL";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// /Método de envio dos dados de venda
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="dadosVenda"></param>
        /// <returns></returns>
        public SATRetorno EnviarDadosVenda(
                                            int numeroSessao,
                                            string codigoDeAtivacao,
                                            string dadosVenda, int idNfe)
        {
            // The idNfe argument is not forwarded to the native call and is not used in parsing.
            try
            {
                // The sale document in dadosVenda is handed to the native library as a single
                // string.
                IntPtr pointer = DLL_SatBematech.EnviarDadosVenda(numeroSessao,
                                                                    codigoDeAtivacao,
                                                                    dadosVenda);
                
                // After this copy the reply exists only as a managed string. Everything that
                // follows, including the log entry, works on that copy.
                String retorno = Marshal.PtrToStringAnsi(pointer);

                // The raw reply is written to the log before any parsing, so it is on record even
                // when the field count matches no layout or indexing throws.
                FileLog.GravarLog(retorno);

                // Splitting on '|' gives the fields whose count selects the layout in the switch
                // below.
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                // The type is named with its namespace here, but it is the same SATRetorno that
                // the other methods create.
                SatFacede.SATRetorno satRetorno = new SatFacede.SATRetorno();
                // The field count picks the layout: 12, 6, or any other count. Each case writes
                // only the properties its layout contains, so properties outside that layout stay
                // at their defaults.
                switch (retVetor.Length)
                {
                    #region 12 parametros
                    // Twelve fields is the richest reply. CCCC sits at index 2, which pushes
                    // Mensagem to 3 and Cod to 4, one position later than in the five-field
                    // replies of the other methods.
                    case 12:
                        satRetorno.NumeroSessao = retVetor[0];
                        satRetorno.EEEEE = retVetor[1];
                        satRetorno.CCCC = retVetor[2];
                        satRetorno.Mensagem = retVetor[3];
                        satRetorno.Cod = retVetor[4];
                        satRetorno.MensagemSefaz = retVetor[5];
                        // Indices 6 to 11 carry the document payload, timestamp, lookup key,
                        // total, CPF/CNPJ and QR code signature as raw text; none of them is
                        // decoded or converted here.
                        satRetorno.Arquivo_CF_e_SAT_base64 = retVetor[6];
                        satRetorno.TimeStamp = retVetor[7];
                        satRetorno.ChaveConsulta = retVetor[8];
                        satRetorno.ValorTotalCFe = retVetor[9];
                        satRetorno.CPFCNPJ = retVetor[10];
                        satRetorno.AssinaturaQRCODE = retVetor[11];
                        break;
                    #endregion
                    #region 6 parametros
                    // Six fields share the first six positions of the twelve-field layout, so the
                    // same indices give the same properties and the document fields stay unset.
                    case 6:

                        satRetorno.NumeroSessao = retVetor[0];
                        satRetorno.EEEEE = retVetor[1];
                        satRetorno.CCCC = retVetor[2];
                        satRetorno.Mensagem = retVetor[3];
                        satRetorno.Cod = retVetor[4];
                        satRetorno.MensagemSefaz = retVetor[5];                        
                        break;
                    #endregion
                    // Any other count is read as a two-field reply with no session number. For
                    // example, "x|y|z|w|v" sets EEEEE to "x" and Mensagem to "y" and ignores the
                    // rest. A single-field reply throws on index 1 and is wrapped by the catch
                    // block.
                    default:
                        // Se os campos enviados estiverem errados, nenhum número de sessão é retorado
                    satRetorno.EEEEE = retVetor[0];
                    satRetorno.Mensagem = retVetor[1];                    
                    break;
                }

                return satRetorno;

            }
            catch (Exception ex)
            {
                // Unlike the other methods, this message includes the inner exception's text, so
                // it also appears in the SATHelperException message seen by callers.
                string msg = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Método de Cancelamento da última venda
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="chave"></param>
        /// <param name="dadosVenda"></param>
        /// <returns></returns>
        public SATRetorno CancelarUltimaVenda(
                                            int numeroSessao,
                                            string codigoDeAtivacao,
                                            string chave,
                                            string dadosVenda)
        {
            try
            {
                // Both the key of the sale being cancelled and the cancellation document are sent
                // in one native call.
                IntPtr pointer = DLL_SatBematech.CancelarUltimaVenda(
                                                                        numeroSessao,
                                                                        codigoDeAtivacao,
                                                                        chave,
                                                                        dadosVenda);

                String retorno = Marshal.PtrToStringAnsi(pointer);
                // Unlike EnviarDadosVenda, the raw reply is not logged before parsing, so a reply
                // that fails to parse is not on record here.
                string[] retVetor = retorno.Split('|');
                
                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                // The layouts match EnviarDadosVenda exactly: twelve fields with the document
                // data, six with CCCC at index 2, and a two-field fallback.
                switch (retVetor.Length)
                {
                    #region 12 parametros
                    case 12:
                        // As in the sale reply, CCCC occupies index 2 and the message fields start
                        // at index 3.
                        satRetorno.NumeroSessao = retVetor[0];
                        satRetorno.EEEEE = retVetor[1];
                        satRetorno.CCCC = retVetor[2];
                        satRetorno.Mensagem = retVetor[3];
                        satRetorno.Cod = retVetor[4];
                        satRetorno.MensagemSefaz = retVetor[5];
                        satRetorno.Arquivo_CF_e_SAT_base64 = retVetor[6];
                        satRetorno.TimeStamp = retVetor[7];
                        satRetorno.ChaveConsulta = retVetor[8];
                        satRetorno.ValorTotalCFe = retVetor[9];
                        satRetorno.CPFCNPJ = retVetor[10];
                        satRetorno.AssinaturaQRCODE = retVetor[11];
                        break;
                    #endregion
                    #region 6 parametros
                    case 6:

                        satRetorno.NumeroSessao = retVetor[0];
                        satRetorno.EEEEE = retVetor[1];
                        satRetorno.CCCC = retVetor[2];
                        satRetorno.Mensagem = retVetor[3];
                        satRetorno.Cod = retVetor[4];
                        satRetorno.MensagemSefaz = retVetor[5];
                        break;
                    #endregion
                    // Counts other than 12 and 6 are read as status code and message only. For
                    // example, a five-field reply is mapped by its first two fields and
                    // NumeroSessao stays unset.
                    default:
                        // Se os campos enviados estiverem errados, nenhum número de sessão é retorado
                        satRetorno.EEEEE = retVetor[0];
                        satRetorno.Mensagem = retVetor[1];
                        break;
                }

                return satRetorno;

            }
            catch (Exception ex)
            {
                // The message does not include the inner exception's text; that text stays
                // available through InnerException.
                string msg = "Erro no método CancelarUltimaVenda";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Método de consulta do SAT
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <returns></returns>
        public SATRetorno ConsultarSAT(int numeroSessao)
        {
            try
            {
                // The query needs only a session number; no activation code is sent.
                IntPtr pointer = DLL_SatBematech.ConsultarSAT(numeroSessao);

                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                // The reply is mapped by the fixed five-field layout with no check on the count.
                // Extra fields are dropped, and fewer than five throws into the catch block.
                satRetorno.NumeroSessao = retVetor[0];
                satRetorno.EEEEE = retVetor[1];
                satRetorno.Mensagem = retVetor[2];
                satRetorno.Cod = retVetor[3];
                satRetorno.MensagemSefaz = retVetor[4];
                return satRetorno;

            }
            catch (Exception ex)
            {
                // The failure is wrapped with a method-specific message so callers can tell which
                // operation broke.
                string msg = "Erro no método ConsultarSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg,ex);
            }
        }

        /// <summary>
        /// Método que executa um teste fim-a-fim para verificar a conectividade com a SEFAZ
        /// Só é executado se o SOFTWARE HOUSE tiver o certificado da AC ICP-BRASIL
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="dadosVenda"></param>
        /// <returns></returns>
        public SATRetorno TesteFimAFim(
                                        int numeroSessao,
                                        string codigoDeAtivacao,
                                        string dadosVenda)
        {
            try
            {
                // The test sends a complete sale document, and the reply can carry a generated
                // document, which is why a longer layout exists below.
                IntPtr pointer = DLL_SatBematech.TesteFimAFim(numeroSessao,
                                                                        codigoDeAtivacao,
                                                                        dadosVenda);
                String retorno = Marshal.PtrToStringAnsi(pointer);
                // The count check below is the only thing that decides which layout is used.
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                // Exactly ten fields selects the long layout. NumeroDocFiscal sits at index 8 and
                // ChaveConsulta at index 9, whereas the twelve-field sale reply has ChaveConsulta
                // at 8, so indices cannot be shared across methods.
                if (retVetor.Length == 10) //Adaptado para os modelos que retornam diferentes parametros
                {
                   
                        satRetorno.NumeroSessao = retVetor[0];
                        satRetorno.EEEEE = retVetor[1];
                        satRetorno.CCCC = retVetor[2];
                        satRetorno.Mensagem = retVetor[3];
                        satRetorno.Cod = retVetor[4];
                        satRetorno.MensagemSefaz = retVetor[5];
                        // As with sales, the document payload and timestamp are kept as the raw
                        // strings received.
                        satRetorno.Arquivo_CF_e_SAT_base64 = retVetor[6];
                        satRetorno.TimeStamp = retVetor[7];
                        satRetorno.NumeroDocFiscal = retVetor[8];
                        satRetorno.ChaveConsulta = retVetor[9];

                }
                else
                {

                    // Every count other than ten, including twelve, falls back to the five-field
                    // layout. In that case Mensagem comes from index 2, even though the ten-field
                    // layout has it at index 3.
                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.Mensagem = retVetor[2];
                    satRetorno.Cod = retVetor[3];
                    satRetorno.MensagemSefaz = retVetor[4];                    
                }
                return satRetorno;

            }
            catch (Exception ex)
            {
                // The catch block logs and wraps the failure just as the other operations do.
                string msg = "Erro no método TesteFimAFim";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Método que consulta o status operacional do SAT
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="dadosVenda"></param>
        /// <returns></returns>
        public SATRetorno ConsultarStatusOperacional(
                                                     int numeroSessao, 
                                                     string codigoDeAtivacao, 
                                                     string dadosVenda)
        {
            try
            {
                // Only the session number and activation code reach the native call; the
                // dadosVenda argument is not sent.
                IntPtr pointer = DLL_SatBematech.ConsultarStatusOperacional
                                (
                                    numeroSessao,
                                    codigoDeAtivacao
                                );
                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                // Exactly six fields means the sixth carries the status content, which is stored
                // in ConteudoRetorno without being parsed into its parts.
                if (retVetor.Length == 6) //Adaptado para os modelos que retornam diferentes parametros
                {

                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.Mensagem = retVetor[2];
                    satRetorno.Cod = retVetor[3];
                    satRetorno.MensagemSefaz = retVetor[4];
                    // The status content is a single field from the pipe split, so no '|' inside
                    // it could survive as part of one value.
                    satRetorno.ConteudoRetorno = retVetor[5];

                }
                else
                {

                    // Any other count is read as the five-field layout, and ConteudoRetorno is
                    // left unset.
                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.Mensagem = retVetor[2];
                    satRetorno.Cod = retVetor[3];
                    satRetorno.MensagemSefaz = retVetor[4];
                }
                return satRetorno;

                
            }
            catch (Exception ex)
            {
                // The catch block keeps the same log-then-wrap pattern as the rest of the class.
                string msg = "Erro no método ConsultarStatusOperacional";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }

        }

        /// <summary>
        /// Consulta o número de sessão
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="conNumeroSessao"></param>
        /// <returns></returns>
        public SATRetorno ConsultarNumeroSessao
                                        (
                                            int numeroSessao,
                                            string codigoDeAtivacao,
                                            int conNumeroSessao
                                        )
        {
            try
            {
                // The session number used for this call and the session number being queried are
                // both forwarded as integers, in that order.
                IntPtr pointer = DLL_SatBematech.ConsultarNumeroSessao
                                (
                                    numeroSessao,
                                    codigoDeAtivacao,
                                    conNumeroSessao
                                );
                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                
                   
                // The reply is read with the common five-field layout. Whatever the queried
                // session produced beyond those five fields is not mapped.
                satRetorno.NumeroSessao = retVetor[0];
                satRetorno.EEEEE = retVetor[1];
                satRetorno.Mensagem = retVetor[2];
                satRetorno.Cod = retVetor[3];
                satRetorno.MensagemSefaz = retVetor[4];                   
                return satRetorno;

                
            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown wrapped in SATHelperException.
                string msg = "Erro no método ConsultarNumeroSessao";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }

        }

        /// <summary>
        /// Configura a interface de rede
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="dadosConfiguracao"></param>
        /// <returns></returns>
        public SATRetorno ConfigurarInterfaceDeRede
                                        (
                                            int numeroSessao,
                                            string codigoDeAtivacao,
                                            string dadosConfiguracao
                                        )
        {
            try
            {
                // The configuration text is passed through unchanged; this code does not build or
                // validate it.
                IntPtr pointer = DLL_SatBematech.ConfigurarInterfaceDeRede
                                (
                                    numeroSessao,
                                    codigoDeAtivacao,
                                    dadosConfiguracao
                                );
                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                // Only the five standard fields are read, so the outcome of the configuration is
                // known only through the status code and messages.
                satRetorno.NumeroSessao = retVetor[0];
                satRetorno.EEEEE = retVetor[1];
                satRetorno.Mensagem = retVetor[2];
                satRetorno.Cod = retVetor[3];
                satRetorno.MensagemSefaz = retVetor[4];
                return satRetorno;

            }
            catch (Exception ex)
            {
                // The catch block logs and wraps failures just as every other method here does.
                string msg = "Erro no método ConfigurarInterfaceDeRede";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Associa a assinatura
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="CNPJDesenv"></param>
        /// <param name="assinaturaCNPJs"></param>
        /// <returns></returns>
        public SATRetorno AssociarAssinatura
                                        (
                                            int numeroSessao,
                                            string codigoDeAtivacao,
                                            string CNPJDesenv,
                                            string assinaturaCNPJs
                                        )
        {
            try
            {
                // The developer CNPJ and the signature are sent as separate string arguments after
                // the session number and activation code.
                IntPtr pointer = DLL_SatBematech.AssociarAssinatura
                                (
                                    numeroSessao,
                                    codigoDeAtivacao,
                                    CNPJDesenv,
                                    assinaturaCNPJs
                                );
                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                // Six fields here means CCCC at index 2, which shifts Mensagem, Cod and
                // MensagemSefaz one position later. ExtrairLogs reads a six-field reply
                // differently, so the layout depends on the operation as well as the count.
                if (retVetor.Length == 6) //Adaptado para os modelos que retornam diferentes parametros
                {
                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.CCCC = retVetor[2];
                    satRetorno.Mensagem = retVetor[3];
                    satRetorno.Cod = retVetor[4];
                    satRetorno.MensagemSefaz = retVetor[5];
                }
                else
                {
                    // Any count other than six is read as the plain five-field layout, without
                    // CCCC.
                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.Mensagem = retVetor[2];
                    satRetorno.Cod = retVetor[3];
                    satRetorno.MensagemSefaz = retVetor[4];
                }
                return satRetorno;


            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown wrapped in SATHelperException.
                string msg = "Erro no método AssociarAssinatura";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Atualiza o softwere do SAT
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <returns></returns>
        public SATRetorno AtualizarSoftwareSAT
                                        (
                                            int numeroSessao,
                                            string codigoDeAtivacao
                                        )
        {
            try
            {
                // Only session number and activation code are sent; the reply is mapped with the
                // fixed five-field layout below.
                IntPtr pointer = DLL_SatBematech.AtualizarSoftwareSAT
                                (
                                    numeroSessao,
                                    codigoDeAtivacao
                                );
                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();                
                    // No count check is made before indexing. Replies shorter than five fields
                    // throw, and longer ones lose their extra fields.
                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.Mensagem = retVetor[2];
                    satRetorno.Cod = retVetor[3];
                    satRetorno.MensagemSefaz = retVetor[4];                
                return satRetorno;


            }
            catch (Exception ex)
            {
                // The message names AtualizarSoftwareSAT so the log shows which call failed.
                string msg = "Erro no método AtualizarSoftwareSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }

        }

        /// <summary>
        /// Extrai os logs do SAT
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <returns></returns>
        public SATRetorno ExtrairLogs
                                        (
                                            int numeroSessao,
                                            string codigoDeAtivacao
                                        )
        {
            try
            {
                // The native call takes no buffer or path; any log content comes back inside the
                // reply string.
                IntPtr pointer = DLL_SatBematech.ExtrairLogs
                                (
                                    numeroSessao,
                                    codigoDeAtivacao
                                );
                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();
                // With six fields the sixth is stored in Arquivo_CF_e_SAT_base64, still encoded,
                // and there is no CCCC shift, unlike the six-field reply of AssociarAssinatura.
                if (retVetor.Length == 6) //Adaptado para os modelos que retornam diferentes parametros
                {
                    
                        satRetorno.NumeroSessao = retVetor[0];
                        satRetorno.EEEEE = retVetor[1];
                        satRetorno.Mensagem = retVetor[2];
                        satRetorno.Cod = retVetor[3];
                        satRetorno.MensagemSefaz = retVetor[4];
                        satRetorno.Arquivo_CF_e_SAT_base64 = retVetor[5];
                        return satRetorno;
                    
                }
                else
                {
                    // Any other count yields only the five status fields, so callers must check
                    // Arquivo_CF_e_SAT_base64 for null or empty before using it.
                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.Mensagem = retVetor[2];
                    satRetorno.Cod = retVetor[3];
                    satRetorno.MensagemSefaz = retVetor[4];
                    return satRetorno;
                }


            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown wrapped in SATHelperException.
                string msg = "Erro no método ExtrairLogs";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Bloquear o SAT
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <returns></returns>
        public SATRetorno BloquearSAT
                                        (
                                            int numeroSessao,
                                            string codigoDeAtivacao
                                        )
        {
            try
            {
                // Blocking takes only session number and activation code, and the result is read
                // from the fixed five-field reply.
                IntPtr pointer = DLL_SatBematech.BloquearSAT
                                (
                                    numeroSessao,
                                    codigoDeAtivacao
                                );
                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();                
                    // Whether the device was actually blocked is reported only through these
                    // status fields; this method does not inspect them.
                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.Mensagem = retVetor[2];
                    satRetorno.Cod = retVetor[3];
                    satRetorno.MensagemSefaz = retVetor[4];                                    
                return satRetorno;


            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown wrapped in SATHelperException.
                string msg = "Erro no método BloquearSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }        

        /// <summary>
        /// Desbloquear o SAT
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <returns></returns>
        public SATRetorno DesbloquearSAT
                                        (
                                            int numeroSessao,
                                            string codigoDeAtivacao
                                        )
        {
            try
            {
                // Unblocking mirrors BloquearSAT: the same two arguments and the same five-field
                // reply.
                IntPtr pointer = DLL_SatBematech.DesbloquearSAT
                                (
                                    numeroSessao,
                                    codigoDeAtivacao
                                );
                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();                
                    // Extra fields are ignored and missing ones throw into the catch block, as in
                    // the other fixed-layout methods.
                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.Mensagem = retVetor[2];
                    satRetorno.Cod = retVetor[3];
                    satRetorno.MensagemSefaz = retVetor[4];                                    
                return satRetorno;


            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown wrapped in SATHelperException.
                string msg = "Erro no método DesbloquearSAT";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }           
        }

        /// <summary>
        /// Troca do Código de Ativação
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="opcao"></param>
        /// <param name="novoCodigo"></param>
        /// <param name="confNovoCodigo"></param>
        /// <returns></returns>
        public SATRetorno TrocarCodigoDeAtivacao
                                        (
                                            int numeroSessao,
                                            string codigoDeAtivacao,
                                            int opcao,
                                            string novoCodigo,
                                            string confNovoCodigo
                                        )
        {
            try
            {
                // The option number and the new code plus its confirmation are forwarded as given.
                // No comparison between novoCodigo and confNovoCodigo happens here, so any
                // mismatch is reported only through the reply.
                IntPtr pointer = DLL_SatBematech.TrocarCodigoDeAtivacao
                                (
                                    numeroSessao,
                                    codigoDeAtivacao,
                                    opcao,
                                    novoCodigo,
                                    confNovoCodigo
                                );
                String retorno = Marshal.PtrToStringAnsi(pointer);
                string[] retVetor = retorno.Split('|');

                if (retVetor.Length == 0)
                    return null;
                SATRetorno satRetorno = new SATRetorno();                
                    // The result is read from the common five-field layout; success or rejection
                    // must be judged from these fields by the caller.
                    satRetorno.NumeroSessao = retVetor[0];
                    satRetorno.EEEEE = retVetor[1];
                    satRetorno.Mensagem = retVetor[2];
                    satRetorno.Cod = retVetor[3];
                    satRetorno.MensagemSefaz = retVetor[4];                                    
                return satRetorno;


            }
            catch (Exception ex)
            {
                // As in the other methods, the log entry and the wrapping exception share the same
                // method-specific message.
                string msg = "Erro no método TrocarCodigoDeAtivacao";
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        #endregion
    }
}
