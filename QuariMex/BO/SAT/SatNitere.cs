/*
 * Implements ISat by forwarding each call to the native functions in DLL_SatNitere and turning the
 * reply into a SatFacede.SATRetorno. Every method follows the same path: call the import, read the
 * returned pointer as an ANSI string, split it on '|', and copy the fields by position into the
 * result. Where a reply can take more than one shape, the method picks the layout from the field
 * count. The class has no fields, so calls share no state beyond what the native library keeps,
 * and any exception is written to the file log and rethrown wrapped in SATHelperException.
 */
using System;
using System.Runtime.InteropServices;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// The caller's numeroSessao is passed through unchanged; the first reply field is copied into
    /// NumeroSessao without being compared with it.
    /// </summary>
    public class SatNitere : ISat
    {
        /// <summary>
        /// The reply is read as five '|'-separated fields (session, EEEEE, Mensagem, Cod,
        /// MensagemSefaz), with an optional sixth copied into CSR. "1|a|b|c|d|e" fills all six, and
        /// "1|a|b|c|d" leaves CSR unset. With fewer than five fields an index throws, and the catch
        /// below turns that into SATHelperException.
        /// </summary>
        public SatFacede.SATRetorno AtivarSAT(int numeroSessao, SatFacede.TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
        {
            try
            {
                // The enum is handed to the native call as its integer value.
                var comando = (int)tipoSubComando;
                var ptr = DLL_SatNitere.AtivarSAT(numeroSessao, comando, codigoDeAtivacao, cnpj, cUF);
                // PtrToStringAnsi copies bytes up to the first null into a managed string. A zero
                // pointer yields null, which makes the Split below throw and ends in the catch.
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                retorno.NumeroSessao = split[0];
                retorno.EEEEE = split[1];
                retorno.Mensagem = split[2];
                retorno.Cod = split[3];
                retorno.MensagemSefaz = split[4];
                // The sixth field is read only when present, so a five-field reply still parses.
                if (split.Length > 5) retorno.CSR = split[5];
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método AtivarSAT";
                FileLog.GravarLog(ex, msg);
                // The original exception becomes InnerException, so the caller keeps the native or
                // parsing failure that caused it.
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Uses the fixed five-field layout: a longer reply keeps only its first five fields, and a
        /// shorter one throws inside the try and is wrapped.
        /// </summary>
        public SatFacede.SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
        {
            try
            {
                var ptr = DLL_SatNitere.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                retorno.NumeroSessao = split[0];
                retorno.EEEEE = split[1];
                retorno.Mensagem = split[2];
                retorno.Cod = split[3];
                retorno.MensagemSefaz = split[4];
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método ComunicarCertificadoICPBRASIL";
                // The log is written before the throw, so the failure is recorded even if the
                // caller swallows the SATHelperException.
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Parses the sale reply by field count. Twelve fields fill the full result, including the
        /// base64 file, TimeStamp, ChaveConsulta, ValorTotalCFe, CPFCNPJ and AssinaturaQRCODE. Six
        /// fill the shorter layout with CCCC, one goes to MensagemSefaz, and any other count keeps
        /// only the first two fields.
        /// </summary>
        public SatFacede.SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
        {
            try
            {
                var ptr = DLL_SatNitere.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                // The raw reply is logged before any parsing, so it is on record even when the
                // split or indexing below throws.
                FileLog.GravarLog(mensagemRetorno);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                switch (split.Length)
                {
                    // Mapping is purely positional: split[6] must be the base64 file and split[11]
                    // the QR code signature. A twelve-field reply in another order would fill the
                    // wrong properties without any error.
                    case 12:
                        retorno.NumeroSessao = split[0];
                        retorno.EEEEE = split[1];
                        retorno.CCCC = split[2];
                        retorno.Mensagem = split[3];
                        retorno.Cod = split[4];
                        retorno.MensagemSefaz = split[5];
                        retorno.Arquivo_CF_e_SAT_base64 = split[6];
                        retorno.TimeStamp = split[7];
                        retorno.ChaveConsulta = split[8];
                        retorno.ValorTotalCFe = split[9];
                        retorno.CPFCNPJ = split[10];
                        retorno.AssinaturaQRCODE = split[11];
                        break;
                    case 6:
                        retorno.NumeroSessao = split[0];
                        retorno.EEEEE = split[1];
                        retorno.CCCC = split[2];
                        retorno.Mensagem = split[3];
                        retorno.Cod = split[4];
                        retorno.MensagemSefaz = split[5];
                        break;
                    // A single field means the reply contained no '|' at all; the whole text is
                    // kept in MensagemSefaz.
                    case 1:
                        retorno.MensagemSefaz = split[0];
                        break;
                    // Covers every other count, such as 2, 5 or 7 fields. Since zero returned
                    // early and one is handled above, split[1] always exists here. For "x|y|z"
                    // this yields EEEEE "x" and Mensagem "y", and the rest is dropped.
                    default:
                        retorno.EEEEE = split[0];
                        retorno.Mensagem = split[1];
                        break;
                }
                return retorno;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this message includes ex.Message, so the caller sees
                // the underlying cause without reading InnerException.
                var msg = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Uses the same four-way layout as EnviarDadosVenda, keyed on 12, 6, 1 or any other field
        /// count. Unlike that method, it does not log the raw reply, so a parse failure leaves only
        /// the exception in the log.
        /// </summary>
        public SatFacede.SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
        {
            try
            {
                var ptr = DLL_SatNitere.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                switch (split.Length)
                {
                    case 12:
                        retorno.NumeroSessao = split[0];
                        retorno.EEEEE = split[1];
                        retorno.CCCC = split[2];
                        retorno.Mensagem = split[3];
                        retorno.Cod = split[4];
                        retorno.MensagemSefaz = split[5];
                        retorno.Arquivo_CF_e_SAT_base64 = split[6];
                        retorno.TimeStamp = split[7];
                        retorno.ChaveConsulta = split[8];
                        retorno.ValorTotalCFe = split[9];
                        retorno.CPFCNPJ = split[10];
                        retorno.AssinaturaQRCODE = split[11];
                        break;
                    case 6:
                        retorno.NumeroSessao = split[0];
                        retorno.EEEEE = split[1];
                        retorno.CCCC = split[2];
                        retorno.Mensagem = split[3];
                        retorno.Cod = split[4];
                        retorno.MensagemSefaz = split[5];
                        break;
                    case 1:
                        retorno.MensagemSefaz = split[0];
                        break;
                    default:
                        retorno.EEEEE = split[0];
                        retorno.Mensagem = split[1];
                        break;
                }
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método CancelarUltimaVenda";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Only the session number goes to the native call, and the reply is read with the fixed
        /// five-field layout.
        /// </summary>
        public SatFacede.SATRetorno ConsultarSAT(int numeroSessao)
        {
            try
            {
                var ptr = DLL_SatNitere.ConsultarSAT(numeroSessao);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                retorno.NumeroSessao = split[0];
                retorno.EEEEE = split[1];
                retorno.Mensagem = split[2];
                retorno.Cod = split[3];
                retorno.MensagemSefaz = split[4];
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método ConsultarSAT";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// A ten-field reply carries the test document: CCCC at index 2 shifts Mensagem, Cod and
        /// MensagemSefaz one place right, followed by the base64 file, TimeStamp, NumeroDocFiscal
        /// and ChaveConsulta. Any other count of five or more keeps only the first five fields.
        /// </summary>
        public SatFacede.SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                var ptr = DLL_SatNitere.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                // Here NumeroDocFiscal takes index 8 and ChaveConsulta index 9, whereas in the
                // twelve-field sale reply ChaveConsulta sits at index 8.
                if (split.Length == 10)
                {
                    retorno.NumeroSessao = split[0];
                    retorno.EEEEE = split[1];
                    retorno.CCCC = split[2];
                    retorno.Mensagem = split[3];
                    retorno.Cod = split[4];
                    retorno.MensagemSefaz = split[5];
                    retorno.Arquivo_CF_e_SAT_base64 = split[6];
                    retorno.TimeStamp = split[7];
                    retorno.NumeroDocFiscal = split[8];
                    retorno.ChaveConsulta = split[9];
                }
                else
                {
                    retorno.NumeroSessao = split[0];
                    retorno.EEEEE = split[1];
                    retorno.Mensagem = split[2];
                    retorno.Cod = split[3];
                    retorno.MensagemSefaz = split[4];
                }
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método TesteFimAFim";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// A six-field reply carries status data in its last field, which is stored in
        /// ConteudoRetorno; other replies use the five-field layout.
        /// </summary>
        public SatFacede.SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                var ptr = DLL_SatNitere.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                // These six fields have no CCCC, so index 2 is Mensagem. AssociarAssinatura and
                // ExtrairLogs also branch on six fields but map them differently.
                if (split.Length == 6)
                {
                    retorno.NumeroSessao = split[0];
                    retorno.EEEEE = split[1];
                    retorno.Mensagem = split[2];
                    retorno.Cod = split[3];
                    retorno.MensagemSefaz = split[4];
                    retorno.ConteudoRetorno = split[5];
                }
                else
                {
                    retorno.NumeroSessao = split[0];
                    retorno.EEEEE = split[1];
                    retorno.Mensagem = split[2];
                    retorno.Cod = split[3];
                    retorno.MensagemSefaz = split[4];
                }
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método ConsultarStatusOperacional";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// conNumeroSessao is passed to the native call alongside numeroSessao, and only the fixed
        /// five reply fields are kept.
        /// </summary>
        public SatFacede.SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
        {
            try
            {
                var ptr = DLL_SatNitere.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                retorno.NumeroSessao = split[0];
                retorno.EEEEE = split[1];
                retorno.Mensagem = split[2];
                retorno.Cod = split[3];
                retorno.MensagemSefaz = split[4];
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método ConsultarNumeroSessao";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// dadosConfiguracao is forwarded as given with no checking here, and the reply uses the
        /// fixed five-field layout.
        /// </summary>
        public SatFacede.SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            try
            {
                var ptr = DLL_SatNitere.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                retorno.NumeroSessao = split[0];
                retorno.EEEEE = split[1];
                retorno.Mensagem = split[2];
                retorno.Cod = split[3];
                retorno.MensagemSefaz = split[4];
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método ConfigurarInterfaceDeRede";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// A six-field reply is read with CCCC at index 2, the same shape as the six-field case of
        /// EnviarDadosVenda; any other count falls back to the five-field layout.
        /// </summary>
        public SatFacede.SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
        {
            try
            {
                var ptr = DLL_SatNitere.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                if (split.Length == 6)
                {
                    retorno.NumeroSessao = split[0];
                    retorno.EEEEE = split[1];
                    retorno.CCCC = split[2];
                    retorno.Mensagem = split[3];
                    retorno.Cod = split[4];
                    retorno.MensagemSefaz = split[5];
                }
                else
                {
                    retorno.NumeroSessao = split[0];
                    retorno.EEEEE = split[1];
                    retorno.Mensagem = split[2];
                    retorno.Cod = split[3];
                    retorno.MensagemSefaz = split[4];
                }
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método AssociarAssinatura";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Uses the fixed five-field layout, so nothing beyond MensagemSefaz is kept.
        /// </summary>
        public SatFacede.SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                var ptr = DLL_SatNitere.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                retorno.NumeroSessao = split[0];
                retorno.EEEEE = split[1];
                retorno.Mensagem = split[2];
                retorno.Cod = split[3];
                retorno.MensagemSefaz = split[4];
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método AtualizarSoftwareSAT";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// With six fields, the last one is stored in Arquivo_CF_e_SAT_base64, the same property
        /// the sale reply uses for its document; it is kept as text and not decoded here.
        /// </summary>
        public SatFacede.SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                var ptr = DLL_SatNitere.ExtrairLogs(numeroSessao, codigoDeAtivacao);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                if (split.Length == 6)
                {
                    retorno.NumeroSessao = split[0];
                    retorno.EEEEE = split[1];
                    retorno.Mensagem = split[2];
                    retorno.Cod = split[3];
                    retorno.MensagemSefaz = split[4];
                    retorno.Arquivo_CF_e_SAT_base64 = split[5];
                }
                else
                {
                    retorno.NumeroSessao = split[0];
                    retorno.EEEEE = split[1];
                    retorno.Mensagem = split[2];
                    retorno.Cod = split[3];
                    retorno.MensagemSefaz = split[4];
                }
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método ExtrairLogs";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// BloquearSAT and DesbloquearSAT parse identically: five fixed fields, with no branch on
        /// field count.
        /// </summary>
        public SatFacede.SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                var ptr = DLL_SatNitere.BloquearSAT(numeroSessao, codigoDeAtivacao);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                retorno.NumeroSessao = split[0];
                retorno.EEEEE = split[1];
                retorno.Mensagem = split[2];
                retorno.Cod = split[3];
                retorno.MensagemSefaz = split[4];
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método BloquearSAT";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        public SatFacede.SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                var ptr = DLL_SatNitere.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                retorno.NumeroSessao = split[0];
                retorno.EEEEE = split[1];
                retorno.Mensagem = split[2];
                retorno.Cod = split[3];
                retorno.MensagemSefaz = split[4];
                return retorno;
            }
            catch (Exception ex)
            {
                var msg = "Erro no método DesbloquearSAT";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// opcao, novoCodigo and confNovoCodigo reach the native call without any check here, and
        /// the reply keeps the fixed five fields.
        /// </summary>
        public SatFacede.SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
        {
            try
            {
                var ptr = DLL_SatNitere.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);
                var mensagemRetorno = Marshal.PtrToStringAnsi(ptr);
                var split = mensagemRetorno.Split(new[] { '|' });
                if (split.Length == 0) return null;
                var retorno = new SatFacede.SATRetorno();
                retorno.NumeroSessao = split[0];
                retorno.EEEEE = split[1];
                retorno.Mensagem = split[2];
                retorno.Cod = split[3];
                retorno.MensagemSefaz = split[4];
                return retorno;
            }
            catch (Exception ex)
            {
                // The message names only the method, so the log line shows which entry point
                // failed, while the cause travels in the attached exception.
                var msg = "Erro no método TrocarCodigoDeAtivacao";
                FileLog.GravarLog(ex, msg);
                throw new SatFacede.SATHelperException(msg, ex);
            }
        }
    }
}
