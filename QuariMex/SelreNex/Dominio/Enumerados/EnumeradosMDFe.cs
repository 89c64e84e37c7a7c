namespace SelreNex.Dominio.Enumerados
{
    /// <summary>
    /// Papel do município no MDF-e: carregamento (ide/infMunCarrega) ou descarregamento (infDoc/infMunDescarga)
    /// </summary>
    public enum TipoMunicipio : short
    {
        /// <summary>
        /// Stored as a short; changing the values 1 and 2 changes how existing rows are read.
        /// </summary>
        Carga = 1,
        Descarga = 2
    }
}
