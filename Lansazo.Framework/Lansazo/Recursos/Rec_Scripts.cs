using System.Resources;

namespace Lansazo.Recursos
{
    /// <summary>
    /// Recursos com os scripts de atualização em lote (Rec_Scripts.resx), lidos pelo nome
    /// em AtualizarScriptEmLote. Script vazio é ignorado pela atualização.
    /// </summary>
    internal class Rec_Scripts
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first access. The name must match the embedded resource's full name,
                // or GetString throws MissingManifestResourceException.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Lansazo.Recursos.Rec_Scripts", typeof(Rec_Scripts).Assembly);
                return resourceMan;
            }
        }
    }
}
