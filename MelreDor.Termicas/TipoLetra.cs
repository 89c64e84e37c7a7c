namespace MelreDor.Termicas
{
    /// <summary>
    /// Tipo da letra de FormatarTexto, passado como inteiro ao equipamento (1 = comprimida).
    /// </summary>
    public enum TipoLetra
    {
        /// <summary>
        /// This is the only member. default(TipoLetra) is 0, which names no member.
        /// </summary>
        Comprimido = 1
    }
}
