/*
 * Declares the native entry points of satcare.dll as static extern methods, one per SAT command,
 * so callers reach the device library without creating an instance. Each method takes a session
 * number first, marshals its strings as ANSI by default and returns the library's raw IntPtr
 * unchanged, so turning that pointer into text is left to the caller. The library is located and
 * loaded only on the first call. A missing DLL or export therefore shows up then, as
 * DllNotFoundException or EntryPointNotFoundException.
 */
using System;
using System.Runtime.InteropServices;

namespace QuariMex.BO.SAT
{
    public class DLL_SatCare
    {
        /// <summary>
        /// StdCall means the native function removes its own arguments from the stack. The declared
        /// parameter types and count must match the export exactly, because a mismatch leaves the
        /// stack unbalanced rather than failing cleanly.
        /// </summary>
        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtivarSAT(Int32 numeroSessao,
                                                     Int32 iSubCmd,
                                                     string pcCodAtivacao,
                                                     string pcCnpj,
                                                     Int32 icF);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ComunicarCertificadoICPBRASIL(Int32 numeroSessao, string codigoDeAtivacao, string certificado);

        /// <summary>
        /// Unlike its neighbours, this import sets no CallingConvention, so it takes the DllImport
        /// default, Winapi, which is StdCall on Windows. That default must keep agreeing with the
        /// export.
        /// </summary>
        [DllImport("satcare.dll")]
        public static extern IntPtr EnviarDadosVenda(Int32 iNumSessao, string pcCodAtivacao, string pcDadosVenda);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr CancelarUltimaVenda(Int32 iNumSessao, string pcCodAtivacao, string pcChaveCfe, string cDadosCanc);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarSAT(Int32 iNumSessao);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr TesteFimAFim(Int32 iNumSessao, string pcCodAtivacao, string pcDadosVenda);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarStatusOperacional(Int32 iNumSessao, string pcCodAtivacao);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarNumeroSessao(Int32 iNumSessao, string pcCodAtivacao, Int32 iNumSessaoConsultada);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConfigurarInterfaceDeRede(Int32 iNumSessao, string pcCodAtivacao, string pcDadosConfiguracao);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AssociarAssinatura(Int32 iNumSessao, string pcCodAtivacao, string pcCnpj, string pcAssinaturaCnpjs);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtualizarSoftwareSAT(Int32 iNumSessao, string pcCodAtivacao);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ExtrairLogs(Int32 iNumSessao, string pcCodAtivacao);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr BloquearSAT(Int32 iNumSessao, string pcCodAtivacao);

        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr DesbloquearSAT(Int32 iNumSessao, string pcCodAtivacao);

        /// <summary>
        /// pcNovoCod and pcConfirmaNovoCod travel as two separate strings, and nothing on the
        /// managed side compares them before the library sees them.
        /// </summary>
        [DllImport("satcare.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr TrocarCodigoDeAtivacao(Int32 iNumSessao, string pcCodAtivacao, Int32 iOpcao, string pcNovoCod, string pcConfirmaNovoCod);

    }
}
