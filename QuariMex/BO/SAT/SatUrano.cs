using QuariMex.BO.SAT.SatFacede;
using System;
using System.Runtime.InteropServices;
using LorbeDex;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Implements ISat on top of DLL_SatUrano with the same reply parsing as SatTanca. Each
    /// SATRetorno is built purely by position from pipe-separated text, so the field order in the
    /// library's reply is the contract this class relies on.
    /// </summary>
    public class SatUrano : ISat
    {
        /// <summary>
        /// Este método solicita ao equipamento SAT que envie um comando a SEFAZ com a finalidade de ativar um equipamento que ainda não foi definitivamente vinculado.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="tipoSubComando"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="cnpj"></param>
        /// <param name="cUF"></param>
        /// <returns></returns>
        public SATRetorno AtivarSAT(int numeroSessao, SatFacede.TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
        {
            // Expected reply: session number, EEEEE, message, Cod and SEFAZ message, plus an
            // optional sixth field kept as CSR. Fewer than five fields fails on indexing and
            // reaches the caller as SATHelperException.
            try
            {
                // The library takes the subcommand as a number, so the enum's values must match
                // the numbers the device expects.
                int _subComando = (int)tipoSubComando;
                IntPtr _RetornoPtr = DLL_SatUrano.AtivarSAT(numeroSessao, _subComando, codigoDeAtivacao, cnpj, cUF);
                // The native text is copied into a managed string before parsing, and this method
                // never releases the pointer. A zero pointer gives null here, and the Split on the
                // next line then throws into the catch.
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                // The split is unbounded, so a '|' inside any field adds a piece and moves every
                // later field to a different position.
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                _SatRetorno.NumeroSessao = _Retorno[0];
                _SatRetorno.EEEEE = _Retorno[1];
                _SatRetorno.Mensagem = _Retorno[2];
                _SatRetorno.Cod = _Retorno[3];
                _SatRetorno.MensagemSefaz = _Retorno[4];
                // Fields beyond the sixth are never read.
                if (_Retorno.Length > 5) _SatRetorno.CSR = _Retorno[5];
                return _SatRetorno;

            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método AtivarSAT";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                // The failure is logged before the rethrow. The wrapper keeps the original
                // exception as its inner exception, so its type and stack are not lost.
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método solicita ao equipamento SAT que associe o certificado digital do software emissor com o equipamento SAT.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="certificado"></param>
        /// <returns></returns>
        public SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
        {
            try
            {
                // Read with the five-field layout. Extra fields are ignored, and a shorter reply
                // throws and is wrapped below.
                IntPtr _RetornoPtr = DLL_SatUrano.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                _SatRetorno.NumeroSessao = _Retorno[0];
                _SatRetorno.EEEEE = _Retorno[1];
                _SatRetorno.Mensagem = _Retorno[2];
                _SatRetorno.Cod = _Retorno[3];
                _SatRetorno.MensagemSefaz = _Retorno[4];
                return _SatRetorno;

            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método ComunicarCertificadoICPBRASIL";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método solicita ao SAT a realização de uma solicitação de venda, subindo o arquivo XML de venda, assinando digitalmente e enviando a SEFAZ, retornando o EEEEE/CCCC/MM, e em caso de sucesso, o QR Code da venda e o arquivo de venda assinatura pelo SAT.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="dadosVenda"></param>
        /// <returns></returns>
        public SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
        {
            try
            {
                IntPtr _RetornoPtr = DLL_SatUrano.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                // Twelve fields is the full sale record, and six fields is the shorter reply that
                // includes CCCC. In both cases CCCC at position 2 moves Mensagem to 3, Cod to 4
                // and MensagemSefaz to 5.
                switch (_Retorno.Length)
                {
                    case 12:
                        _SatRetorno.NumeroSessao = _Retorno[0];
                        _SatRetorno.EEEEE = _Retorno[1];
                        _SatRetorno.CCCC = _Retorno[2];
                        _SatRetorno.Mensagem = _Retorno[3];
                        _SatRetorno.Cod = _Retorno[4];
                        _SatRetorno.MensagemSefaz = _Retorno[5];
                        // Positions 6 to 11 exist only in the twelve-field layout: CF-e file,
                        // timestamp, consultation key, total, CPF/CNPJ and QR code signature, all
                        // stored as received.
                        _SatRetorno.Arquivo_CF_e_SAT_base64 = _Retorno[6];
                        _SatRetorno.TimeStamp = _Retorno[7];
                        _SatRetorno.ChaveConsulta = _Retorno[8];
                        _SatRetorno.ValorTotalCFe = _Retorno[9];
                        _SatRetorno.CPFCNPJ = _Retorno[10];
                        _SatRetorno.AssinaturaQRCODE = _Retorno[11];
                        break;
                    case 6:
                        _SatRetorno.NumeroSessao = _Retorno[0];
                        _SatRetorno.EEEEE = _Retorno[1];
                        _SatRetorno.CCCC = _Retorno[2];
                        _SatRetorno.Mensagem = _Retorno[3];
                        _SatRetorno.Cod = _Retorno[4];
                        _SatRetorno.MensagemSefaz = _Retorno[5];
                        break;
                    default:
                        // Any other count is read as EEEEE at position 0 and Mensagem at position
                        // 1. NumeroSessao, CCCC, Cod and MensagemSefaz stay unset, and a one-field
                        // reply throws on position 1.
                        _SatRetorno.EEEEE = _Retorno[0];
                        _SatRetorno.Mensagem = _Retorno[1];
                        break;
                }
                return _SatRetorno;
            }
            catch (Exception ex)
            {
                // The original exception text is added to this message, so it is repeated in the
                // log entry and in the SATHelperException message.
                string _strMsg = "Erro no método EnviarDadosVenda. Msg Erro: "+ex.Message;
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método solicita ao SAT realize o cancelamento da última venda realizada, o utilitário de integração deverá armazenar, e neste método enviar novamente para ser realizado o cancelamento.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="chave"></param>
        /// <param name="dadosVenda"></param>
        /// <returns></returns>
        public SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
        {
            try
            {
                IntPtr _RetornoPtr = DLL_SatUrano.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                // Same three layouts and positions as EnviarDadosVenda, so any change to one
                // switch has to be mirrored in the other.
                switch (_Retorno.Length)
                {
                    case 12:
                        _SatRetorno.NumeroSessao = _Retorno[0];
                        _SatRetorno.EEEEE = _Retorno[1];
                        _SatRetorno.CCCC = _Retorno[2];
                        _SatRetorno.Mensagem = _Retorno[3];
                        _SatRetorno.Cod = _Retorno[4];
                        _SatRetorno.MensagemSefaz = _Retorno[5];
                        _SatRetorno.Arquivo_CF_e_SAT_base64 = _Retorno[6];
                        _SatRetorno.TimeStamp = _Retorno[7];
                        _SatRetorno.ChaveConsulta = _Retorno[8];
                        _SatRetorno.ValorTotalCFe = _Retorno[9];
                        _SatRetorno.CPFCNPJ = _Retorno[10];
                        _SatRetorno.AssinaturaQRCODE = _Retorno[11];
                        break;
                    case 6:
                        _SatRetorno.NumeroSessao = _Retorno[0];
                        _SatRetorno.EEEEE = _Retorno[1];
                        _SatRetorno.CCCC = _Retorno[2];
                        _SatRetorno.Mensagem = _Retorno[3];
                        _SatRetorno.Cod = _Retorno[4];
                        _SatRetorno.MensagemSefaz = _Retorno[5];
                        break;
                    default:
                        _SatRetorno.EEEEE = _Retorno[0];
                        _SatRetorno.Mensagem = _Retorno[1];
                        break;
                }

                return _SatRetorno;
            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método CancelarUltimaVenda";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método utilizado para verificar o status do SAT, ele comprova o funcionamento do SAT, indica a versão do equipamento e o estado dos tufos de armazenamento do SAT.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <returns></returns>
        public SATRetorno ConsultarSAT(int numeroSessao)
        {
            try
            {
                // Only the session number is sent. The reply is read with the five-field layout,
                // and any further fields are not read.
                IntPtr _RetornoPtr = DLL_SatUrano.ConsultarSAT(numeroSessao);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                _SatRetorno.NumeroSessao = _Retorno[0];
                _SatRetorno.EEEEE = _Retorno[1];
                _SatRetorno.Mensagem = _Retorno[2];
                _SatRetorno.Cod = _Retorno[3];
                _SatRetorno.MensagemSefaz = _Retorno[4];
                return _SatRetorno;

            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método ConsultarSAT";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Utilizado para realizar o teste fim a fim onde todos os comando são testados no equipamento, com exceção do comando TesteFimAFim, deverá ser efetuado o teste em modo de demostração realizando a execução de todos os comando segundo o capítulo 3.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="dadosVenda"></param>
        /// <returns></returns>
        public SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                IntPtr _RetornoPtr = DLL_SatUrano.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                // Ten fields is the long layout. Position 8 is NumeroDocFiscal and the
                // consultation key is at 9, unlike the twelve-field sale reply where the key sits
                // at 8.
                if (_Retorno.Length == 10)
                {
                    _SatRetorno.NumeroSessao = _Retorno[0];
                    _SatRetorno.EEEEE = _Retorno[1];
                    _SatRetorno.CCCC = _Retorno[2];
                    _SatRetorno.Mensagem = _Retorno[3];
                    _SatRetorno.Cod = _Retorno[4];
                    _SatRetorno.MensagemSefaz = _Retorno[5];
                    _SatRetorno.Arquivo_CF_e_SAT_base64 = _Retorno[6];
                    _SatRetorno.TimeStamp = _Retorno[7];
                    _SatRetorno.NumeroDocFiscal = _Retorno[8];
                    _SatRetorno.ChaveConsulta = _Retorno[9];
                }
                else
                {
                    // Any count other than ten falls back to the five-field layout, which drops
                    // extra fields and throws below five.
                    _SatRetorno.NumeroSessao = _Retorno[0];
                    _SatRetorno.EEEEE = _Retorno[1];
                    _SatRetorno.Mensagem = _Retorno[2];
                    _SatRetorno.Cod = _Retorno[3];
                    _SatRetorno.MensagemSefaz = _Retorno[4];
                }
                return _SatRetorno;

            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método TesteFimAFim";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método consulta status operacional do SAT juntamente como uma série status que servirá de recomendação para as principais ações que a autorização do SAT deverá tomar com relação a solicitação de vendas.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="dadosVenda"></param>
        /// <returns></returns>
        public SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            try
            {
                IntPtr _RetornoPtr = DLL_SatUrano.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                // A sixth field, when present, is kept whole in ConteudoRetorno without further
                // splitting. Any other count is read as five fields.
                if (_Retorno.Length == 6)
                {
                    _SatRetorno.NumeroSessao = _Retorno[0];
                    _SatRetorno.EEEEE = _Retorno[1];
                    _SatRetorno.Mensagem = _Retorno[2];
                    _SatRetorno.Cod = _Retorno[3];
                    _SatRetorno.MensagemSefaz = _Retorno[4];
                    _SatRetorno.ConteudoRetorno = _Retorno[5];
                }
                else
                {
                    _SatRetorno.NumeroSessao = _Retorno[0];
                    _SatRetorno.EEEEE = _Retorno[1];
                    _SatRetorno.Mensagem = _Retorno[2];
                    _SatRetorno.Cod = _Retorno[3];
                    _SatRetorno.MensagemSefaz = _Retorno[4];
                }

                return _SatRetorno;
            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método ConsultarStatusOperacional";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Consulta no SAT o resultado do comando enviado com o número de sessão informado.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="conNumeroSessao"></param>
        /// <returns></returns>
        public SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
        {
            try
            {
                // Two session numbers are sent. numeroSessao identifies this call and
                // conNumeroSessao identifies the command being looked up, so swapping them queries
                // a different command.
                IntPtr _RetornoPtr = DLL_SatUrano.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                _SatRetorno.NumeroSessao = _Retorno[0];
                _SatRetorno.EEEEE = _Retorno[1];
                _SatRetorno.Mensagem = _Retorno[2];
                _SatRetorno.Cod = _Retorno[3];
                _SatRetorno.MensagemSefaz = _Retorno[4];
                return _SatRetorno;

            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método ConsultarNumeroSessao";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Configurar Interface De Rede
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="dadosConfiguracao"></param>
        /// <returns></returns>
        public SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            try
            {
                // Read with the five-field layout. Only EEEEE, Cod and the messages describe the
                // outcome of the configuration.
                IntPtr _RetornoPtr = DLL_SatUrano.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                _SatRetorno.NumeroSessao = _Retorno[0];
                _SatRetorno.EEEEE = _Retorno[1];
                _SatRetorno.Mensagem = _Retorno[2];
                _SatRetorno.Cod = _Retorno[3];
                _SatRetorno.MensagemSefaz = _Retorno[4];
                return _SatRetorno;

            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método ConfigurarInterfaceDeRede";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método solicita ao equipamento SAT que associe a assinatura do aplicativo comercial (CNPJ do desenvolvedor e do contribuinte) ao equipamento SAT.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="CNPJDesenv"></param>
        /// <param name="assinaturaCNPJs"></param>
        /// <returns></returns>
        public SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
        {
            try
            {
                IntPtr _RetornoPtr = DLL_SatUrano.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                // With six fields CCCC is present at position 2 and the rest move right by one.
                // Any other count is read without CCCC.
                if (_Retorno.Length == 6)
                {
                    _SatRetorno.NumeroSessao = _Retorno[0];
                    _SatRetorno.EEEEE = _Retorno[1];
                    _SatRetorno.CCCC = _Retorno[2];
                    _SatRetorno.Mensagem = _Retorno[3];
                    _SatRetorno.Cod = _Retorno[4];
                    _SatRetorno.MensagemSefaz = _Retorno[5];
                }
                else
                {
                    _SatRetorno.NumeroSessao = _Retorno[0];
                    _SatRetorno.EEEEE = _Retorno[1];
                    _SatRetorno.Mensagem = _Retorno[2];
                    _SatRetorno.Cod = _Retorno[3];
                    _SatRetorno.MensagemSefaz = _Retorno[4];
                }

                return _SatRetorno;

            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método AssociarAssinatura";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método utilizado para enviar dados ao SAT para que este possa realizar alguma operação interna, como por exemplo, atualizar algum arquivo, ou buscar algum dado no link simbólico.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <returns></returns>
        public SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                // Read with the five-field layout. A longer reply keeps only its first five
                // fields.
                IntPtr _RetornoPtr = DLL_SatUrano.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                _SatRetorno.NumeroSessao = _Retorno[0];
                _SatRetorno.EEEEE = _Retorno[1];
                _SatRetorno.Mensagem = _Retorno[2];
                _SatRetorno.Cod = _Retorno[3];
                _SatRetorno.MensagemSefaz = _Retorno[4];

                return _SatRetorno;
            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método AtualizarSoftwareSAT";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Irá extrair os arquivos de log do SAT e compactar para transmissão.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <returns></returns>
        public SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr _RetornoPtr = DLL_SatUrano.ExtrairLogs(numeroSessao, codigoDeAtivacao);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                // A sixth field is stored in Arquivo_CF_e_SAT_base64, the property the sale
                // methods use for the CF-e file. The caller must know which method filled it.
                if (_Retorno.Length == 6)
                {
                    _SatRetorno.NumeroSessao = _Retorno[0];
                    _SatRetorno.EEEEE = _Retorno[1];
                    _SatRetorno.Mensagem = _Retorno[2];
                    _SatRetorno.Cod = _Retorno[3];
                    _SatRetorno.MensagemSefaz = _Retorno[4];
                    _SatRetorno.Arquivo_CF_e_SAT_base64 = _Retorno[5];
                }
                else
                {
                    _SatRetorno.NumeroSessao = _Retorno[0];
                    _SatRetorno.EEEEE = _Retorno[1];
                    _SatRetorno.Mensagem = _Retorno[2];
                    _SatRetorno.Cod = _Retorno[3];
                    _SatRetorno.MensagemSefaz = _Retorno[4];
                }

                return _SatRetorno;
            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método ExtrairLogs";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método utilizado para solicitar a SEFAZ que Bloqueie o equipamento SAT, com o intuito principal de evitar a emissão de CFe por SAT não autorizadas.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <returns></returns>
        public SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                // Read with the five-field layout, like DesbloquearSAT, so both outcomes are
                // checked through EEEEE and Cod.
                IntPtr _RetornoPtr = DLL_SatUrano.BloquearSAT(numeroSessao, codigoDeAtivacao);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                _SatRetorno.NumeroSessao = _Retorno[0];
                _SatRetorno.EEEEE = _Retorno[1];
                _SatRetorno.Mensagem = _Retorno[2];
                _SatRetorno.Cod = _Retorno[3];
                _SatRetorno.MensagemSefaz = _Retorno[4];
                return _SatRetorno;
            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método BloquearSAT";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método utilizado para solicitar a SEFAZ que Desbloqueie o equipamento SAT, liberando-o novamente para a emissão de CFe.
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <returns></returns>
        public SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            try
            {
                IntPtr _RetornoPtr = DLL_SatUrano.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                _SatRetorno.NumeroSessao = _Retorno[0];
                _SatRetorno.EEEEE = _Retorno[1];
                _SatRetorno.Mensagem = _Retorno[2];
                _SatRetorno.Cod = _Retorno[3];
                _SatRetorno.MensagemSefaz = _Retorno[4];
                return _SatRetorno;
            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método DesbloquearSAT";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }

        /// <summary>
        /// Este método utilizado para solicitar a SEFAZ que realize a troca do código de Ativação do SAT
        /// </summary>
        /// <param name="numeroSessao"></param>
        /// <param name="codigoDeAtivacao"></param>
        /// <param name="opcao"></param>
        /// <param name="novoCodigo"></param>
        /// <param name="confNovoCodigo"></param>
        /// <returns></returns>
        public SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao,
                                                                int opcao, string novoCodigo, string confNovoCodigo)
        {
            try
            {
                // opcao and the two new-code strings go to the library unchanged. The reply is
                // read with the five-field layout.
                IntPtr _RetornoPtr = DLL_SatUrano.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);
                string _RetornoString = Marshal.PtrToStringAnsi(_RetornoPtr);
                string[] _Retorno = _RetornoString.Split('|');
                if (_Retorno.Length == 0) return null;
                SatFacede.SATRetorno _SatRetorno = new SatFacede.SATRetorno();
                _SatRetorno.NumeroSessao = _Retorno[0];
                _SatRetorno.EEEEE = _Retorno[1];
                _SatRetorno.Mensagem = _Retorno[2];
                _SatRetorno.Cod = _Retorno[3];
                _SatRetorno.MensagemSefaz = _Retorno[4];
                return _SatRetorno;
            }
            catch (Exception ex)
            {
                string _strMsg = "Erro no método TrocarCodigoDeAtivacao";
                FileLogPelvotia.GravarLog(ex, _strMsg);
                throw new SATHelperException(_strMsg, ex);
            }
        }
    }
}
