/*
 * Maps each SAT command onto an export of SATURANO.DLL with the StdCall convention, in the same
 * signatures used for the other device libraries. There is no managed state: every call is a
 * direct native transition carrying the session number and, for most commands, the activation
 * code. Each function returns its answer as a raw pointer. A missing export is only detected when
 * that particular function is first invoked.
 */
using System;
using System.Runtime.InteropServices;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Classe para chamar a DLL do SAT Urano
    /// </summary>
    public class DLL_SatUrano
    {
        /// <summary>
        /// Parameters declared as string are passed as ANSI pointers by the default rules.
        /// Declaring the return as IntPtr prevents the marshaller from freeing the native result,
        /// so its lifetime stays with the library.
        /// </summary>
        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtivarSAT(Int32 numeroSessao, Int32 subComando,
                                      string codigoDeAtivacao,
                                      string cnpj, Int32 cUF);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ComunicarCertificadoICPBRASIL(Int32 numeroSessao, string codigoDeAtivacao, string certificado);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr EnviarDadosVenda(Int32 numeroSessao, string codigoDeAtivacao, string dadosVenda);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr CancelarUltimaVenda(Int32 numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda);

        /// <summary>
        /// This is the one entry point that takes just the session number.
        /// </summary>
        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarSAT(Int32 numeroSessao);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr TesteFimAFim(Int32 numeroSessao, string codigoDeAtivacao, string dadosVenda);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarStatusOperacional(Int32 numeroSessao, string codigoDeAtivacao);

        /// <summary>
        /// conNumeroSessao is a second integer, distinct from the session number of this call
        /// itself.
        /// </summary>
        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarNumeroSessao(Int32 numeroSessao, string codigoDeAtivacao, Int32 conNumeroSessao);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConfigurarInterfaceDeRede(Int32 numeroSessao, string codigoDeAtivacao, string dadosConfiguracao);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AssociarAssinatura(Int32 numeroSessao, string codigoDeAtivacao, string CNPJDesenv,
                                                string assinaturaCNPJs);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtualizarSoftwareSAT(Int32 numeroSessao, string codigoDeAtivacao);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ExtrairLogs(Int32 numeroSessao, string codigoDeAtivacao);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr BloquearSAT(Int32 numeroSessao, string codigoDeAtivacao);

        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr DesbloquearSAT(Int32 numeroSessao, string codigoDeAtivacao);

        /// <summary>
        /// Both the new code and its confirmation are sent, together with the integer opcao.
        /// </summary>
        [DllImport("SATURANO.DLL", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr TrocarCodigoDeAtivacao(Int32 numeroSessao, string codigoDeAtivacao,
                                                    Int32 opcao, string novoCodigo, string confNovoCodigo);
    }
}
