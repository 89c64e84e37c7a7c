// Substituto (stand-in) do SDK das impressoras Elgin i9 / HPRT (HPRTPrinter e HPRTPrinterNova, a camada
// sobre a biblioteca nativa do fabricante), que não se obtém aqui. É um dispositivo simulado: guarda em
// Registro, uma linha por comando, o que recebe (porta, textos com alinhamento, atributos e tamanho,
// códigos de barras, QR Code, imagens, cortes) e responde ao CheckPrinterState com EstadoSimulado, que
// um teste ajusta: 0 (online), Constants.STS_OFFLINE ou Constants.STS_PAPEREMPTY. Retornos: 0 = sucesso;
// -1 = erro (porta fechada, impressora fora de linha ou sem papel, configuração de porta inválida).
using System.Collections.Generic;
using System.Drawing;
using System.IO;

public class HPRTPrinter
{
    /// <summary>Estado que a impressora simulada informa (0 = online).</summary>
    public static uint EstadoSimulado;

    /// <summary>A última impressora criada: as classes Elgin criam a sua em IniciarComunicacao.</summary>
    public static HPRTPrinter Ultima { get; private set; }

    private bool _aberta;

    public HPRTPrinter(string model)
    {
        Model = model;
        Registro = new List<string>();
        Ultima = this;
    }

    public string Model { get; set; }

    public List<string> Registro { get; private set; }

    /// <summary>"NET,&lt;endereço&gt;", "&lt;porta serial&gt;,BAUDRATE_&lt;velocidade&gt;" ou "USB".</summary>
    public int PortOpen(string portSetting)
    {
        Registro.Add("PortOpen " + portSetting);
        string[] partes = (portSetting ?? string.Empty).Split(',');
        bool valida = portSetting == "USB"
            || (partes.Length == 2 && partes[0] == "NET" && partes[1].Length > 0)
            || (partes.Length == 2 && partes[0].Length > 0 && partes[1].StartsWith("BAUDRATE_"));
        _aberta = valida;
        return valida ? 0 : -1;
    }

    public int PortClose()
    {
        Registro.Add("PortClose");
        if (!_aberta)
            return -1;
        _aberta = false;
        return 0;
    }

    public int CheckPrinterState(ref uint printerStatus)
    {
        if (!_aberta)
            return -1;
        printerStatus = EstadoSimulado;
        return 0;
    }

    public int Initialize()
    {
        return Comando("Initialize");
    }

    public int SetCharacterSet(int characterSet)
    {
        return Comando("SetCharacterSet " + characterSet);
    }

    public int PrintText(string data, int alignment, int attribute, int textSize)
    {
        string atributos = (attribute & Constants.TEXT_FONT_BOLD) != 0 ? " negrito" : string.Empty;
        if ((attribute & Constants.TEXT_FONT_UNDERLINE_MODE) != 0)
            atributos += " sublinhado";
        string alinhamento = alignment == Constants.ALIGNMENT_CENTER ? "centro" : "esquerda";
        return Comando(string.Format("Texto [{0}{1} tamanho {2}] {3}", alinhamento, atributos, textSize, data));
    }

    public int PrintImage(string fileName, int scaleMode)
    {
        if (!File.Exists(fileName))
            return -1;
        using (Image imagem = Image.FromFile(fileName))
            return Comando(string.Format("Imagem {0} {1}x{2}", fileName, imagem.Width, imagem.Height));
    }

    /// <summary>
    /// Width, height and alignment are ignored in this stub; the real SDK sizes and places the
    /// symbol with them.
    /// </summary>
    public int PrintSymbol(int type, string data, int errorCorrectionLevel, int width, int height, int alignment)
    {
        return Comando(string.Format("Simbolo {0} [nivel {1}] {2}", type == Constants.SYMBOL_QRCODE2 ? "QRCODE" : type.ToString(), errorCorrectionLevel, data));
    }

    /// <summary>
    /// Width, height, alignment and HRI position are ignored here, unlike the real SDK, which
    /// prints with them.
    /// </summary>
    public int PrintBarCode(int type, string data, int width, int height, int alignment, int hriPosition)
    {
        return Comando(string.Format("CodigoBarras {0} {1}", type == Constants.BARCODE_CODE128 ? "CODE128" : type.ToString(), data));
    }

    public int CutPaper(int cutMode, int distance)
    {
        return Comando(cutMode == Constants.FULL_CUT ? "Corte total" : "Corte " + cutMode);
    }

    private int Comando(string descricao)
    {
        if (!_aberta || EstadoSimulado != 0)
            return -1;
        Registro.Add(descricao);
        return 0;
    }
}

/// <summary>Substituto da versão do SDK usada pela ImpressaoElginNova: o mesmo dispositivo simulado.</summary>
public class HPRTPrinterNova : HPRTPrinter
{
    public HPRTPrinterNova(string model) : base(model)
    {
    }
}
