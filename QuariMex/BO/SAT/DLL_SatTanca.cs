/*
 * Declares the same fifteen function names as DLL_SatDimep, but binds them to the library at the
 * fixed path c:\SAT\SAT.dll and uses the Cdecl calling convention. Strings are marshalled as ANSI,
 * and every function returns a raw pointer for the caller to read. Because the path is absolute,
 * the DLL search order is not consulted: the file must exist at exactly that location, or the
 * first call fails with DllNotFoundException.
 */
using System;
using System.Runtime.InteropServices;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Classe para chamar a DLL do SAT Tanca
    /// </summary>
    public class DLL_SatTanca
    {
        /// <summary>
        /// With Cdecl, the caller pops the arguments. In a 32-bit process, a mismatch with the
        /// native export unbalances the stack; on 64-bit Windows the setting has no effect. Int32
        /// is the same type as int.
        /// </summary>
        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint AtivarSAT(
            Int32 numeroSessao,
            Int32 subComando,
            string codigoDeAtivacao,
            string cnpj,
            Int32 cUF);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint ComunicarCertificadoICPBRASIL(
            Int32 numeroSessao,
            string codigoDeAtivacao,
            string certificado);

        /// <summary>
        /// dadosVenda is sent as one ANSI string, so characters outside the system ANSI code page
        /// are replaced during marshalling.
        /// </summary>
        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint EnviarDadosVenda(
            Int32 numeroSessao,
            string codigoDeAtivacao,
            string dadosVenda);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint CancelarUltimaVenda(
            Int32 numeroSessao,
            string codigoDeAtivacao,
            string chave,
            string dadosVenda);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint ConsultarSAT(
            Int32 numeroSessao);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint TesteFimAFim(
            Int32 numeroSessao,
            string codigoDeAtivacao,
            string dadosVenda);

        /// <summary>
        /// Unlike the DLL_SatDimep declaration of the same name, this one passes a third string,
        /// dadosVenda; the argument list must match this library's export.
        /// </summary>
        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint ConsultarStatusOperacional(
            Int32 numeroSessao,
            string codigoDeAtivacao,
            string dadosVenda);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint ConsultarNumeroSessao(
            Int32 numeroSessao,
            string codigoDeAtivacao,
            Int32 conNumeroSessao);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint ConfigurarInterfaceDeRede(
            Int32 numeroSessao,
            string codigoDeAtivacao,
            string dadosConfiguracao);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint AssociarAssinatura(
            Int32 numeroSessao,
            string codigoDeAtivacao,
            string CNPJDesenv,
            string assinaturaCNPJs);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint AtualizarSoftwareSAT(
            Int32 numeroSessao,
            string codigoDeAtivacao);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint ExtrairLogs(
            Int32 numeroSessao,
            string codigoDeAtivacao);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint BloquearSAT(
            Int32 numeroSessao,
            string codigoDeAtivacao);

        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint DesbloquearSAT(
            Int32 numeroSessao,
            string codigoDeAtivacao);

        /// <summary>
        /// opcao goes out as a plain 32-bit integer, and no managed code compares novoCodigo with
        /// confNovoCodigo before the call.
        /// </summary>
        [DllImport("c:\\SAT\\SAT.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint TrocarCodigoDeAtivacao(
            Int32 numeroSessao,
            string codigoDeAtivacao,
            Int32 opcao,
            string novoCodigo,
            string confNovoCodigo);
    }
}
