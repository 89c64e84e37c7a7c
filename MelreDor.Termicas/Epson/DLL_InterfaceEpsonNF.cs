/*
 * Declares managed entry points into the native InterfaceEpsonNF.dll library through platform
 * invoke, so the rest of the program calls these static methods instead of the library directly.
 * Every declaration returns the native int result unchanged, and nothing here checks it, so each
 * caller must read and act on the code it gets back. The class holds no state of its own; anything
 * that persists between calls lives inside the native library.
 */
namespace MelreDor.Termicas.Epson
{
    /// <summary>
    /// The DLL is resolved on the first call to one of these methods, not when the class is first
    /// used. If the file cannot be found, that call throws DllNotFoundException; if a declared name
    /// is missing from it, the call throws EntryPointNotFoundException.
    /// </summary>
    public class DLL_InterfaceEpsonNF
    {
        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ConfiguraTaxaSerial(int dwTaxa);

        /// <summary>
        /// No CharSet is given, so this string and every other string parameter below is marshaled
        /// as ANSI text in the system code page. Characters outside that code page are altered on
        /// the way to the native side.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int IniciaPorta(string pszPorta);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int FechaPorta();

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeTexto(string pszTexto);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeTextoTag(string pszTexto);

        /// <summary>
        /// The arguments are matched to the native function by position only, so swapping two of
        /// the int flags still compiles but sends the wrong setting.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int FormataTX(string pszTexto, int dwTipoLetra, int dwItalico, int dwSublinhado, int dwExpandido, int dwEnfatizado);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int AcionaGuilhotina(int dwTipoCorte);

        /// <summary>
        /// The length travels as its own argument and is not taken from the string here, so callers
        /// must keep it consistent with the text they pass.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ComandoTX(string pszComando, int dwTamanho);

        /// <summary>
        /// The status comes back only as the int return value; there is no out parameter to read.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int Le_Status();

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int Le_Status_Gaveta();

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ConfiguraCodigoBarras(int dwAltura, int dwLargura, int dwHRI, int dwFonte, int dwMargem);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasCODABAR(string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasCODE128(string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasCODE39(string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasCODE93(string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasEAN13(string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasEAN8(string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasITF(string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasUPCA(string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasUPCE(string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoBarrasPDF417(int dwCorrecao, int dwAltura, int dwLargura, int dwColunas, string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCodigoQRCODE(int dwRestauracao, int dwModulo, int dwTipo, int dwVersao, int dwModo, string pszCodigo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int GerarQRCodeArquivo(string pszFileName, string pszDados);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeBmpEspecial(string pszFileName, int dwX, int dwY, int dwAngulo);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int Habilita_Log(int dwEstado, string pszCaminho);

        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int ImprimeCheque(string szIndice, string szValor, string szData, string szPara, string szCidade, string szAdicional);

        /// <summary>
        /// With VBByRefStr the string is passed by reference and the native code can write into it,
        /// and that change shows up in the caller's variable. The buffer is built from the string
        /// passed in, so callers should pass one that is already long enough for the result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int LeMICR([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pszCodigo);

        /// <summary>
        /// The whole XML document is passed as one string argument and converted in the same way as
        /// every other string here.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("InterfaceEpsonNF.dll")]
        public static extern int EPSON_SAT_Imprimir(string szXML, string szTipo);
    }
}
