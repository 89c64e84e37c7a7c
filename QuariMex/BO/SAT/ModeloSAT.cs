namespace QuariMex.BO.SAT
{
    /// <summary>
    /// Fabricante do equipamento SAT (ou o MF-e pelo Integrador): escolhe a implementação no SatFacede
    /// </summary>
    public enum ModeloSAT
    {
        /// <summary>
        /// Values start at 1, so default(ModeloSAT), which is 0, matches no member.
        /// </summary>
        Bematech = 1,
        Gertec = 2,
        Urano = 3,
        Generica = 4,
        Sweda = 5,
        Tanca = 6,
        Dimep = 7,
        Nitere = 8,
        Elgin = 9,
        Care = 10,
        Epson = 11,
        ControlId = 12,
        Mfe = 13
    }
}
