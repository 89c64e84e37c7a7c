namespace MelreDor.Termicas
{
    /// <summary>
    /// Retorno da impressão de um documento fiscal (ImprimirNFCe, ImprimirCFeSat).
    /// </summary>
    public enum Retorno_Impressao
    {
        /// <summary>
        /// Erro is zero, so an unassigned Retorno_Impressao reads as failure.
        /// </summary>
        Erro = 0,
        Sucesso = 1
    }
}
