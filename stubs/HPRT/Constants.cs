// Substituto (stand-in) do SDK das impressoras Elgin i9 / HPRT: as constantes que as classes Elgin usam.
// Os valores são deste substituto (os de ESC/POS onde há um: conjunto de caracteres, corte, Code 128);
// só precisam ser distintos entre si e combináveis com | onde os chamadores os combinam.
public static class Constants
{
    public const int ALIGNMENT_LEFT = 0;
    public const int ALIGNMENT_CENTER = 1;

    public const int TEXT_NORMAL_MODE = 0;
    public const int TEXT_FONT_BOLD = 0x08;
    public const int TEXT_FONT_UNDERLINE_MODE = 0x80;
    public const int TEXT_SIZE_0WIDTH = 0x00;
    public const int TEXT_SIZE_0HEIGHT = 0x00;

    public const int CHARACTERSET_PORTUGUESE = 3;
    public const int CHARACTERSET_WPC1252 = 16;

    public const int FULL_CUT = 0;

    public const int BARCODE_CODE128 = 73;
    public const int BARCODE_HRI_NONE = 0;

    public const int SYMBOL_QRCODE2 = 2;
    public const int QRCODE_ERROR_CORRECTION_LEVEL_M = 1;

    // Estados devolvidos por CheckPrinterState.
    public const uint STS_OFFLINE = 0x08;
    public const uint STS_PAPEREMPTY = 0x60;
}
