namespace MelreDor.Termicas
{
    /// <summary>
    /// Retorno da comunicação com a impressora (IniciarComunicacao, FecharPorta): Erro = 0 e Sucesso = 1,
    /// como os valores que as impressoras Elgin convertem em FecharPorta.
    /// </summary>
    public enum Retorno_Comunicacao
    {
        Erro = 0,
        Sucesso = 1,
        /// <summary>
        /// Offline and out-of-paper are extra states beyond the zero/one pair.
        /// </summary>
        Impressora_offline = 2,
        Impressora_sem_papel = 3
    }
}
