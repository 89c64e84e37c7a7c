// Substituto do Microsoft ReportViewer (ver ReportViewer.cs): grava os itens montados do relatório
// (linhas de texto e imagens) num PDF real (fonte Courier, imagens em JPEG) ou numa imagem PNG por
// página, com o texto da página também num bloco iTXt "Description" do PNG, legível sem OCR.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

#if WEBFORMS
namespace Microsoft.Reporting.WebForms
#else
namespace Microsoft.Reporting.WinForms
#endif
{
    internal static class Renderizador
    {
        // Página A4 em pontos; o PNG sai na escala 2 (144 dpi).
        private const float Largura = 595, Altura = 842, Margem = 36, Linha = 11, LarguraImagem = 200;
        private const int EscalaPng = 2;

        public static Image LerImagem(byte[] bytes)
        {
            try
            {
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public static List<List<object>> Paginar(List<object> itens)
        {
            var paginas = new List<List<object>> { new List<object>() };
            float y = Margem;
            foreach (object item in itens)
            {
                float altura = AlturaItem(item);
                if (y + altura > Altura - Margem && paginas[paginas.Count - 1].Count > 0)
                {
                    paginas.Add(new List<object>());
                    y = Margem;
                }
                paginas[paginas.Count - 1].Add(item);
                y += altura;
            }
            return paginas;
        }

        private static float AlturaItem(object item)
        {
            var imagem = item as Image;
            return imagem == null ? Linha : TamanhoImagem(imagem).Height + 4;
        }

        private static SizeF TamanhoImagem(Image imagem)
        {
            float largura = Math.Min(imagem.Width, LarguraImagem);
            return new SizeF(largura, imagem.Height * largura / imagem.Width);
        }

        public static byte[] GerarPng(List<object> pagina)
        {
            using (var bitmap = new Bitmap((int)Largura * EscalaPng, (int)Altura * EscalaPng))
            using (var grafico = Graphics.FromImage(bitmap))
            using (var fonte = new Font(FontFamily.GenericMonospace, 9 * EscalaPng, GraphicsUnit.Pixel))
            using (var ms = new MemoryStream())
            {
                grafico.Clear(Color.White);
                float y = Margem;
                foreach (object item in pagina)
                {
                    var imagem = item as Image;
                    if (imagem == null)
                        grafico.DrawString(item.ToString(), fonte, Brushes.Black, Margem * EscalaPng, y * EscalaPng);
                    else
                    {
                        SizeF tamanho = TamanhoImagem(imagem);
                        grafico.DrawImage(imagem, Margem * EscalaPng, y * EscalaPng, tamanho.Width * EscalaPng, tamanho.Height * EscalaPng);
                    }
                    y += AlturaItem(item);
                }
                bitmap.Save(ms, ImageFormat.Png);

                // Bloco iTXt logo após o IHDR (8 bytes de assinatura + 25 do IHDR).
                string texto = string.Join("\n", pagina.Where(i => !(i is Image)));
                byte[] dados = Encoding.UTF8.GetBytes("Description\0\0\0\0\0" + texto);
                byte[] png = ms.ToArray();
                var saida = new MemoryStream();
                saida.Write(png, 0, 33);
                GravarBlocoPng(saida, "iTXt", dados);
                saida.Write(png, 33, png.Length - 33);
                return saida.ToArray();
            }
        }

        private static void GravarBlocoPng(Stream saida, string tipo, byte[] dados)
        {
            byte[] tipoDados = Encoding.ASCII.GetBytes(tipo).Concat(dados).ToArray();
            GravarInteiro(saida, (uint)dados.Length);
            saida.Write(tipoDados, 0, tipoDados.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in tipoDados)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            GravarInteiro(saida, ~crc);
        }

        private static void GravarInteiro(Stream saida, uint valor)
        {
            saida.Write(new[] { (byte)(valor >> 24), (byte)(valor >> 16), (byte)(valor >> 8), (byte)valor }, 0, 4);
        }

        public static byte[] GerarPdf(List<List<object>> paginas)
        {
            Encoding ansi = Encoding.GetEncoding(1252);
            // Objetos 1 (catálogo), 2 (páginas) e 3 (fonte) primeiro; páginas, conteúdos e imagens a seguir.
            var objetos = new List<byte[]> { null, null, ansi.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>") };
            var filhos = new List<string>();
            foreach (List<object> pagina in paginas)
            {
                var conteudo = new StringBuilder();
                var imagens = new StringBuilder();
                float y = Altura - Margem;
                foreach (object item in pagina)
                {
                    var imagem = item as Image;
                    if (imagem == null)
                    {
                        string texto = item.ToString().Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\r", "").Replace("\n", " ");
                        conteudo.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 9 Tf {0} {1} Td ({2}) Tj ET\n", Margem, y - 9, texto);
                    }
                    else
                    {
                        SizeF tamanho = TamanhoImagem(imagem);
                        byte[] jpeg = Jpeg(imagem);
                        objetos.Add(Fluxo(ansi, string.Format("/Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode", imagem.Width, imagem.Height), jpeg));
                        string nome = "Im" + objetos.Count;
                        imagens.AppendFormat("/{0} {1} 0 R ", nome, objetos.Count);
                        conteudo.AppendFormat(CultureInfo.InvariantCulture, "q {0} 0 0 {1} {2} {3} cm /{4} Do Q\n", tamanho.Width, tamanho.Height, Margem, y - tamanho.Height, nome);
                    }
                    y -= AlturaItem(item);
                }
                objetos.Add(Fluxo(ansi, string.Empty, ansi.GetBytes(conteudo.ToString())));
                objetos.Add(ansi.GetBytes(string.Format(CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Contents {2} 0 R /Resources << /Font << /F1 3 0 R >> /XObject << {3}>> >> >>", Largura, Altura, objetos.Count, imagens)));
                filhos.Add(objetos.Count + " 0 R");
            }
            objetos[0] = ansi.GetBytes("<< /Type /Catalog /Pages 2 0 R >>");
            objetos[1] = ansi.GetBytes(string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", string.Join(" ", filhos), filhos.Count));

            var pdf = new MemoryStream();
            var posicoes = new List<long>();
            Escrever(pdf, ansi, "%PDF-1.4\n");
            for (int i = 0; i < objetos.Count; i++)
            {
                posicoes.Add(pdf.Position);
                Escrever(pdf, ansi, (i + 1) + " 0 obj\n");
                pdf.Write(objetos[i], 0, objetos[i].Length);
                Escrever(pdf, ansi, "\nendobj\n");
            }
            long xref = pdf.Position;
            Escrever(pdf, ansi, "xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long posicao in posicoes)
                Escrever(pdf, ansi, posicao.ToString("D10") + " 00000 n \n");
            Escrever(pdf, ansi, string.Format("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objetos.Count + 1, xref));
            return pdf.ToArray();
        }

        private static byte[] Fluxo(Encoding ansi, string dicionario, byte[] dados)
        {
            byte[] inicio = ansi.GetBytes(string.Format("<< {0} /Length {1} >>\nstream\n", dicionario, dados.Length));
            byte[] fim = ansi.GetBytes("\nendstream");
            return inicio.Concat(dados).Concat(fim).ToArray();
        }

        private static byte[] Jpeg(Image imagem)
        {
            using (var rgb = new Bitmap(imagem.Width, imagem.Height, PixelFormat.Format24bppRgb))
            using (var ms = new MemoryStream())
            {
                using (var grafico = Graphics.FromImage(rgb))
                {
                    grafico.Clear(Color.White);
                    grafico.DrawImage(imagem, 0, 0, imagem.Width, imagem.Height);
                }
                rgb.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        private static void Escrever(Stream saida, Encoding ansi, string texto)
        {
            byte[] bytes = ansi.GetBytes(texto);
            saida.Write(bytes, 0, bytes.Length);
        }
    }
}
