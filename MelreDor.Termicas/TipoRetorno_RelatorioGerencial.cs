namespace MelreDor.Termicas
{
    /// <summary>
    /// Retorno da impressão de um relatório gerencial (ImprimirRelatorioGerencial).
    /// </summary>
    public enum TipoRetorno_RelatorioGerencial
    {
        /// <summary>
        /// Erro_Generico is zero, so an unset result reads as an error.
        /// </summary>
        Erro_Generico = 0,
        Impressao_Sucesso = 1
    }
}
