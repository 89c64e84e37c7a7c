/*
 * Runs one scenario twice, once with ImpressaoElginNova and once with ImpressaoElgin, both on
 * COM3, against HPRTPrinter. HPRTPrinter keeps each command of the last opened printer in
 * Ultima.Registro and reports the static EstadoSimulado as its status. Each print ends by closing
 * the port, so every print is preceded by a fresh IniciarComunicacao. Offline and paper-empty
 * states are then switched on to check the error results. The finally block resets the shared
 * static state so later tests start clean.
 */
using System.Collections.Generic;
using System.Linq;
using MelreDor.Termicas;
using MelreDor.Termicas.Elgin;
using SelreNex.Dominio.Util;
using Xunit;

namespace Testes.Termicas
{
    public class ImpressaoElginTestes
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Elgin_imprime_nfce_cfe_e_relatorio_e_informa_impressora_fora_de_linha_ou_sem_papel(bool nova)
        {
            IImpressoraTermica impressora = nova ? (IImpressoraTermica)new ImpressaoElginNova("COM3") : new ImpressaoElgin("COM3");
            var nfe = NotaTermica.NovaNFCe();
            try
            {
                Assert.Equal(Retorno_Comunicacao.Sucesso, impressora.IniciarComunicacao(false));
                // The first recorded command must be the port opening at 19200 baud.
                Assert.Equal("PortOpen COM3,BAUDRATE_19200", HPRTPrinter.Ultima.Registro[0]);
                Assert.Equal(0, impressora.AcionarGuilhotina(TipoCorteGuilhotina.Parcial));
                Assert.Equal(Retorno_Impressao.Sucesso, impressora.ImprimirNFCe(nfe, "", 1, true, "Consumidor", false, 0, 1));
                string impresso = Impresso();
                Assert.Contains("DANFE NFC-e", impresso);
                Assert.Contains("PRODUTO 2", impresso);
                Assert.Contains("Boleto Bancário", impresso);
                Assert.Contains("Simbolo QRCODE [nivel 1] " + new QRCodeHelper().CalcularValorQRCode(nfe, false), impresso);
                Assert.Contains(": 143250000012345", impresso);
                // The print closes the port itself, which is why the next block opens
                // communication again before printing.
                Assert.EndsWith("Corte total\nPortClose", impresso);

                Assert.Equal(Retorno_Comunicacao.Sucesso, impressora.IniciarComunicacao(false));
                var cfe = NotaTermica.NovaNFCe("59");
                Assert.Equal(Retorno_Impressao.Sucesso, impressora.ImprimirCFeSat(cfe, true, "", false, 0));
                impresso = Impresso();
                Assert.Contains("CUPOM FISCAL ELETRÔNICO - SAT", impresso);
                Assert.Contains("Simbolo QRCODE [nivel 1] " + NotaTermica.QrCFe, impresso);
                // The 44-character CF-e key is printed as two CODE128 barcodes, characters 0 to 21
                // and 22 to 43, so both halves are asserted separately.
                Assert.Contains("CodigoBarras CODE128 {A" + NotaTermica.ChaveCFe.Substring(0, 22), impresso);
                Assert.Contains("CodigoBarras CODE128 {A" + NotaTermica.ChaveCFe.Substring(22), impresso);
                // With the cancellation flag false, nothing from the cancellation CF-e may appear
                // even though the note is the same object.
                Assert.DoesNotContain("CANCELAMENTO", impresso);

                NotaTermica.Cancelar(cfe);
                Assert.Equal(Retorno_Comunicacao.Sucesso, impressora.IniciarComunicacao(false));
                Assert.Equal(Retorno_Impressao.Sucesso, impressora.ImprimirCFeSat(cfe, true, "", true, 0));
                impresso = Impresso();
                Assert.Contains("CANCELAMENTO", impresso);
                Assert.Contains("Simbolo QRCODE [nivel 1] " + NotaTermica.QrCancelamento, impresso);
                Assert.Contains("CodigoBarras CODE128 {A" + NotaTermica.ChaveCancelamento.Substring(22), impresso);

                string msgErro;
                Assert.Equal(Retorno_Comunicacao.Sucesso, impressora.IniciarComunicacao(true));
                Assert.Equal(TipoRetorno_RelatorioGerencial.Impressao_Sucesso, impressora.ImprimirRelatorioGerencial(new List<string> { "FECHAMENTO DO CAIXA 01", " TOTAL 150,00" }, out msgErro));
                // The two report lines are expected in a single centered Texto command, and the
                // second line's leading space is the only separator, giving "...CAIXA 01 TOTAL
                // 150,00".
                Assert.Contains("Texto [centro tamanho 0] FECHAMENTO DO CAIXA 01 TOTAL 150,00", Impresso());

                // Offline status makes both the connection check and the report fail, and the
                // report's out message carries the text asserted below.
                HPRTPrinter.EstadoSimulado = Constants.STS_OFFLINE;
                Assert.Equal(Retorno_Comunicacao.Impressora_offline, impressora.IniciarComunicacao(true));
                Assert.Equal(TipoRetorno_RelatorioGerencial.Erro_Generico, impressora.ImprimirRelatorioGerencial(new List<string> { "X" }, out msgErro));
                Assert.Equal("Erro na impressão.", msgErro);
                HPRTPrinter.EstadoSimulado = Constants.STS_PAPEREMPTY;
                Assert.Equal(Retorno_Comunicacao.Impressora_sem_papel, impressora.IniciarComunicacao(true));

                // emitente sem complemento de endereço imprime; o papel que acaba no meio do cupom é erro
                HPRTPrinter.EstadoSimulado = 0;
                // A null Emit_Complemento must not break the NFC-e print.
                nfe.Emit_Complemento = null;
                Assert.Equal(Retorno_Comunicacao.Sucesso, impressora.IniciarComunicacao(false));
                Assert.Equal(Retorno_Impressao.Sucesso, impressora.ImprimirNFCe(nfe, "", 1, true, "Consumidor", false, 0, 1));
                Assert.Equal(Retorno_Comunicacao.Sucesso, impressora.IniciarComunicacao(false));
                // The paper-empty state is set only after the port opened successfully, so the
                // failure comes from the print itself and must return Erro.
                HPRTPrinter.EstadoSimulado = Constants.STS_PAPEREMPTY;
                Assert.Equal(Retorno_Impressao.Erro, impressora.ImprimirNFCe(nfe, "", 1, true, "Consumidor", false, 0, 1));
                HPRTPrinter.EstadoSimulado = 0;
                Assert.Equal(Retorno_Comunicacao.Sucesso, impressora.IniciarComunicacao(false));
                HPRTPrinter.EstadoSimulado = Constants.STS_PAPEREMPTY;
                Assert.Equal(Retorno_Impressao.Erro, impressora.ImprimirCFeSat(cfe, true, "", false, 0));
            }
            finally
            {
                // EstadoSimulado is static and shared, so leaving it at paper empty would break
                // any test that runs afterwards.
                HPRTPrinter.EstadoSimulado = 0;
            }
        }

        /// <summary>
        /// Joins the recorded commands with newlines so assertions can match text across commands,
        /// such as the closing pair checked with EndsWith.
        /// </summary>
        private static string Impresso()
        {
            return string.Join("\n", HPRTPrinter.Ultima.Registro);
        }
    }
}
