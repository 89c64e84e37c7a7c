/*
 * GravarLog writes plain messages, and exceptions with their context, to the day's file
 * Logs\Lansazo_yyyyMMdd.txt under the app base directory; a Guid marks this run's lines.
 */
using System;
using System.IO;
using LorbeDex;
using Xunit;

namespace Testes.LansazoUtil
{
    public class FileLogPelvotiaTestes
    {
        [Fact]
        public void Grava_mensagem_e_excecao_no_arquivo_de_log_do_dia()
        {
            string arquivo = AppDomain.CurrentDomain.BaseDirectory + @"\Logs\" + "Lansazo_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            string marca = Guid.NewGuid().ToString();

            FileLogPelvotia.GravarLog("mensagem " + marca);
            FileLogPelvotia.GravarLog(new InvalidOperationException("falha " + marca), "contexto " + marca);

            string texto = File.ReadAllText(arquivo);
            Assert.Contains("mensagem " + marca, texto);
            // The context line comes directly before the exception message, separated by a
            // newline.
            Assert.Contains("contexto " + marca + Environment.NewLine + "falha " + marca, texto);
        }
    }
}
