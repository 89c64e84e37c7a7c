/*
 * Prints a correction letter for a fixed note key and checks the saved PDF's location and text. It
 * then checks that passing null returns an empty string rather than a path.
 */
using System;
using System.IO;
using System.Text;
using QuariMex.Danfe.ModelView;
using SelreNex.Dominio.BO;
using Testes.LansazoFramework;
using Xunit;

namespace Testes.QuariMex
{
    public class CartaCorrecaoImpressaoTestes
    {
        [Fact]
        public void Impressao_da_carta_de_correcao_grava_o_pdf_com_os_dados_da_nota()
        {
            BancoLansazo.Preparar(); // CartaCorrecaoNFE abre o repositório de NFe
            var cartaCorrecao = new CartaCorrecaoNFE();
            var carta = new MV_Impressao_Carta_Correcao { ChaveNota = "43250111222333000181550010000012341000012345",
                CnpjEmitente = "11222333000181", DataHoraEmissao = new DateTime(2025, 1, 10, 9, 30, 0) };

            string caminho = cartaCorrecao.GerarImpressaoCartaCorrecao(carta);

            // The folder and file suffix come from DataHoraEmissao. For 10 Jan 2025 09:30:00 the
            // folder is 2025-01 and the suffix is 100125_09_30_00: day, month and two-digit year,
            // then hour, minute and second.
            Assert.EndsWith("\\2025-01\\" + carta.ChaveNota + "\\carta_correcao_" + carta.ChaveNota + "_100125_09_30_00.pdf", caminho);
            // The PDF is read as Windows-1252 so that the accented title matches the literal
            // below.
            string pdf = Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(caminho));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("CARTA DE CORREÇÃO ELETRÔNICA - CC-e", pdf);
            Assert.Contains("ChaveNota: " + carta.ChaveNota, pdf);
            Assert.Contains("CnpjEmitente: 11222333000181", pdf);
            Assert.Equal(string.Empty, cartaCorrecao.GerarImpressaoCartaCorrecao(null));
        }
    }
}
