// Substituto (stand-in) do BarcodeLib, que o NuGet daqui nao serve: so o que o MelreDor.Termicas chama
// (new Barcode(texto, TYPE.CODE128B) e Encode(tipo, texto, largura, altura) -> System.Drawing.Image).
// Quem codifica e desenha as barras e o ZXing.Net (pacote servido), forcado ao conjunto B do Code 128.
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
            // Margem de 10 modulos (zona de silencio do Code 128): sem ela um leitor nao acha o inicio das barras.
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
