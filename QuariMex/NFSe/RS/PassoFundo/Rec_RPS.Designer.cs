namespace QuariMex.NFSe.RS.PassoFundo
{
    /// <summary>
    /// Recursos da impressão do RPS de Passo Fundo: RPS_PassoFundo é a definição do relatório (RDLC) do
    /// Rec_RPS.resx, que vem com a impressão do RPS.
    /// </summary>
    internal class Rec_RPS
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("QuariMex.NFSe.RS.PassoFundo.Rec_RPS", typeof(Rec_RPS).Assembly);
                return resourceMan;
            }
        }

        internal static byte[] RPS_PassoFundo
        {
            get { return (byte[])ResourceManager.GetObject("RPS_PassoFundo"); }
        }
    }
}
