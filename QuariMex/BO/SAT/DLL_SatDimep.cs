/*
 * Declares P/Invoke entry points into the native library DLLSAT.DLL as static extern methods, so
 * no instance is needed. Each takes integers and ANSI-marshalled strings and returns a raw pointer
 * that the caller must read as a string. All imports use StdCall, so the native exports must clean
 * their own stack. The library is located through the normal Windows DLL search path on first
 * call, and a missing file raises DllNotFoundException.
 */
using System;
using System.Runtime.InteropServices;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Classe para chamar a DLL do SAT DIMEP
    /// </summary>
    public class DLL_SatDimep
    {
        /// <summary>
        /// The result is declared as nint rather than string, so the marshaler only hands back the
        /// address; with a string return type the runtime would try to free the native buffer with
        /// CoTaskMemFree.
        /// </summary>
        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint AtivarSAT(
            int numeroSessao,
            int subComando,
            string codigoDeAtivacao,
            string cnpj,
            int cUF);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint ComunicarCertificadoICPBRASIL(
            int numeroSessao,
            string codigoDeAtivacao,
            string certificado);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint EnviarDadosVenda(
            int numeroSessao,
            string codigoDeAtivacao,
            string dadosVenda);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint CancelarUltimaVenda(
            int numeroSessao,
            string codigoDeAtivacao,
            string chave,
            string dadosVenda);

        /// <summary>
        /// This is the only import here without an activation code; it takes just the session
        /// number.
        /// </summary>
        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint ConsultarSAT(
            int numeroSessao);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint TesteFimAFim(
            int numeroSessao,
            string codigoDeAtivacao,
            string dadosVenda);

        /// <summary>
        /// This declaration has two parameters, while the import of the same name in DLL_SatTanca
        /// has three. Each must match the export of its own library, because extra or missing
        /// arguments are not detected at call time.
        /// </summary>
        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint ConsultarStatusOperacional(
            int numeroSessao,
            string codigoDeAtivacao);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint ConsultarNumeroSessao(
            int numeroSessao,
            string codigoDeAtivacao,
            int conNumeroSessao);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint ConfigurarInterfaceDeRede(
            int numeroSessao,
            string codigoDeAtivacao,
            string dadosConfiguracao);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint AssociarAssinatura(
            int numeroSessao,
            string codigoDeAtivacao,
            string CNPJDesenv,
            string assinaturaCNPJs);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint AtualizarSoftwareSAT(
            int numeroSessao,
            string codigoDeAtivacao);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint ExtrairLogs(
            int numeroSessao,
            string codigoDeAtivacao);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint BloquearSAT(
            int numeroSessao,
            string codigoDeAtivacao);

        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint DesbloquearSAT(
            int numeroSessao,
            string codigoDeAtivacao);

        /// <summary>
        /// Arguments are passed by position, so the order numeroSessao, codigoDeAtivacao, opcao,
        /// novoCodigo, confNovoCodigo must match the native export exactly; parameter names are
        /// never checked.
        /// </summary>
        [DllImport("DLLSAT.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern nint TrocarCodigoDeAtivacao(
            int numeroSessao,
            string codigoDeAtivacao,
            int opcao,
            string novoCodigo,
            string confNovoCodigo);
    }
}
