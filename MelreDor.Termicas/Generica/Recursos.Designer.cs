namespace MelreDor.Termicas.Generica {
    
    
    /// <summary>
    ///   Classe de recursos fortemente tipada com as definições RDLC da impressora PDF (DANFE NFC-e, extrato CF-e SAT, recibo) (Relatorios\*.rdlc).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Recursos {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Recursos() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelreDor.Termicas.Generica.Recursos", typeof(Recursos).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso de tipo de alta segurança.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }


        /// <summary>
        ///   Localiza e retorna um recurso binário semelhante a BYTE[] (Byte()).
        /// </summary>
        internal static byte[] Danfe_Simp_Nfce {
            get {
                object obj = ResourceManager.GetObject("Danfe_Simp_Nfce", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Localiza e retorna um recurso binário semelhante a BYTE[] (Byte()).
        /// </summary>
        internal static byte[] Danfe_Simp_Nfce_Forma_Pgto {
            get {
                object obj = ResourceManager.GetObject("Danfe_Simp_Nfce_Forma_Pgto", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Localiza e retorna um recurso binário semelhante a BYTE[] (Byte()).
        /// </summary>
        internal static byte[] Danfe_Simp_Nfce_Prod {
            get {
                object obj = ResourceManager.GetObject("Danfe_Simp_Nfce_Prod", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Localiza e retorna um recurso binário semelhante a BYTE[] (Byte()).
        /// </summary>
        internal static byte[] Danfe_simp_nfce_58mm {
            get {
                object obj = ResourceManager.GetObject("Danfe_simp_nfce_58mm", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Localiza e retorna um recurso binário semelhante a BYTE[] (Byte()).
        /// </summary>
        internal static byte[] Danfe_simp_nfce_forma_pgto_58mm {
            get {
                object obj = ResourceManager.GetObject("Danfe_simp_nfce_forma_pgto_58mm", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Localiza e retorna um recurso binário semelhante a BYTE[] (Byte()).
        /// </summary>
        internal static byte[] Danfe_simp_nfce_prod_58mm {
            get {
                object obj = ResourceManager.GetObject("Danfe_simp_nfce_prod_58mm", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Localiza e retorna um recurso binário semelhante a BYTE[] (Byte()).
        /// </summary>
        internal static byte[] Rel_Recibo_Geral {
            get {
                object obj = ResourceManager.GetObject("Rel_Recibo_Geral", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Localiza e retorna um recurso binário semelhante a BYTE[] (Byte()).
        /// </summary>
        internal static byte[] Sat_Simp_cabecalho {
            get {
                object obj = ResourceManager.GetObject("Sat_Simp_cabecalho", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Localiza e retorna um recurso binário semelhante a BYTE[] (Byte()).
        /// </summary>
        internal static byte[] Sat_Simp_cancelamento {
            get {
                object obj = ResourceManager.GetObject("Sat_Simp_cancelamento", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
