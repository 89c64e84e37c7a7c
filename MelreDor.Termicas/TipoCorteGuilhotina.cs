namespace MelreDor.Termicas
{
    /// <summary>
    /// Tipo de corte da guilhotina (AcionarGuilhotina): 0 - total ou 1 - parcial.
    /// </summary>
    public enum TipoCorteGuilhotina
    {
        /// <summary>
        /// Total is zero, so default(TipoCorteGuilhotina) requests a full cut.
        /// </summary>
        Total = 0,
        Parcial = 1
    }
}
