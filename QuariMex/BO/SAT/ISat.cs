/*
 * Declares the SAT command set as a single interface returning SATRetorno, so callers can switch
 * between native device bindings and the file-based Mfe implementation without changing their
 * calls. Every method takes the session number first, and the parameters mirror the native exports
 * with a few differences.
 */
using QuariMex.BO.SAT.SatFacede;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Operações do SAT CF-e que cada fabricante implementa sobre a sua DLL (escolhido pelo SatFacede)
    /// </summary>
    public interface ISat
    {
        /// <summary>
        /// Here the sub-command is typed as TipoSubComando; Mfe sends its integer value as decimal
        /// text.
        /// </summary>
        SATRetorno AtivarSAT(int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF);
        SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado);
        /// <summary>
        /// idNfe has no counterpart in the native EnviarDadosVenda signatures.
        /// </summary>
        SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe);
        SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda);
        SATRetorno ConsultarSAT(int numeroSessao);
        SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda);
        /// <summary>
        /// Unlike the native exports, this method also receives dadosVenda.
        /// </summary>
        SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda);
        SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao);
        SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao);
        SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs);
        SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao);
        SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao);
        SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao);
        SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao);
        SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo);
    }
}
