/*
 * Checks ArquivoIni on a temp file: writes update existing keys in place and add new keys and
 * sections, and reads match section and key names regardless of case, returning an empty string
 * for a missing key.
 */
using System.IO;
using TorreZa;
using Xunit;

namespace Testes.LansazoUtil
{
    public class ArquivoIniTestes
    {
        [Fact]
        public void Grava_chaves_num_arquivo_ini_e_le_de_volta()
        {
            string arquivo = Path.Combine(Path.GetTempPath(), "lansazo_testes.ini");
            File.WriteAllText(arquivo, "; config\r\n[Banco]\r\nHost = antigo \r\n\r\n[Outra]\r\nX=1\r\n");

            ArquivoIni.EscreverChave(arquivo, "banco", "host", "127.0.0.1");
            ArquivoIni.EscreverChave(arquivo, "Banco", "Porta", "5432");
            ArquivoIni.EscreverChave(arquivo, "Nova", "Chave", "valor");

            Assert.Equal("127.0.0.1", ArquivoIni.LerChave(arquivo, "Banco", "Host"));
            Assert.Equal("5432", ArquivoIni.LerChave(arquivo, "BANCO", "porta"));
            Assert.Equal("1", ArquivoIni.LerChave(arquivo, "Outra", "X"));
            Assert.Equal("", ArquivoIni.LerChave(arquivo, "Banco", "Falta"));
            // The rewrite keeps the comment and the blank line, takes the caller's key spelling
            // "host" and drops the old spaces around =.
            Assert.Equal("; config\r\n[Banco]\r\nhost=127.0.0.1\r\nPorta=5432\r\n\r\n[Outra]\r\nX=1\r\n[Nova]\r\nChave=valor\r\n",
                File.ReadAllText(arquivo));
        }
    }
}
