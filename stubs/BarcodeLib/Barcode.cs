// Substituto (stand-in) do BarcodeLib, que o NuGet daqui não serve: só o que o MelreDor.Termicas chama
// (new Barcode(texto, TYPE.CODE128B) e Encode(tipo, texto, largura, altura) -> System.Drawing.Image).
// Quem codifica e desenha as barras é o ZXing.Net (pacote servido), forçado ao conjunto B do Code 128.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128B
    }

    public class Barcode
    {
        public Barcode(string data, TYPE iType)
        {
            // Os chamadores repetem o texto e o tipo em Encode; nada a guardar aqui.
        }

        public Image Encode(TYPE iType, string StringToEncode, int Width, int Height)
        {
            // Margem de 10 módulos (zona de silêncio do Code 128): sem ela um leitor não acha o início das barras.
            var escritor = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = Width, Height = Height, Margin = 10, PureBarcode = true }
            };
            escritor.Options.Hints[EncodeHintType.CODE128_FORCE_CODESET_B] = true;
            return escritor.Write(StringToEncode);
        }
    }
}
