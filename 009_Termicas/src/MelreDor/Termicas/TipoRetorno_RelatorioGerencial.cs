namespace MelreDor.Termicas
{
    /// <summary>
    /// Retorno da impressao de um relatorio gerencial (ImprimirRelatorioGerencial).
    /// </summary>
    public enum TipoRetorno_RelatorioGerencial
    {
        Erro_Generico = 0,
        Impressao_Sucesso = 1
    }
}
