/*
 * Runs MF-e sales and cancellations, and an NFC-e cancellation, through a ServidorIntegrador whose
 * folder is published in the environment variable named by Mfe.CHAVE_PASTA_INTEGRADOR. Each test
 * first calls Integrador. It creates the one shared server and then sets that variable. The NFC-e
 * test also starts the Sefaz server before it transmits. Every result is checked on the record
 * reloaded from the repository, not on the object held in memory.
 */
using System;
using System.IO;
using IntegradorLocal;
using QuariMex.BO;
using QuariMex.BO.SAT;
using QuariMex.BO.v4;
using SelreNex.Dominio.BO;
using Testes.QuariMexNFe;
using Xunit;

namespace Testes.QuariMexSat
{
    public class MfeTestes
    {
        /// <summary>
        /// Created on the first call to Integrador and then kept for the life of the process, so
        /// every test in this class shares one server and one folder.
        /// </summary>
        private static ServidorIntegrador _integrador;

        /// <summary>Sobe o stand-in do Integrador Fiscal (uma instância no processo) na pasta que o Mfe lê.</summary>
        private static void Integrador()
        {
            // The lock on the type object serialises concurrent tests, so only one of them can see
            // null and build the server, and none returns before the variable is set.
            lock (typeof(MfeTestes))
            {
                string pasta = Path.Combine(Path.GetTempPath(), "integrador_testes");
                if (_integrador == null)
                    _integrador = new ServidorIntegrador(pasta);
                // Runs on every call, not only the first, so each test publishes the same folder
                // under this key before any MF-e call.
                Environment.SetEnvironmentVariable(Mfe.CHAVE_PASTA_INTEGRADOR, pasta);
            }
        }

        [Fact]
        public void Venda_e_cancelamento_do_MFe_passam_pelo_Integrador_ao_equipamento()
        {
            Integrador();
            var venda = SatVendaTestes.VenderCFe(modelo: ModeloSAT.Mfe);
            new CancelamentoSat().CancelarSat(ModeloSAT.Mfe, venda, SatModelosTestes.Codigo);

            var gravada = SatVendaTestes.Recarregar(venda);
            // The key is built from the emitter state 35 and serial 900004019 that VenderCFe sets,
            // model 59 and the test CNPJ; the runs of four and thirteen digits vary per sale.
            Assert.Matches("^CFe35[0-9]{4}" + SatModelosTestes.Cnpj + "59900004019[0-9]{13}$", gravada.Sat_ChaveConsulta);
            Assert.Equal("07000", gravada.CodMotivo);
            // The cancellation takes the number after the sale's: a sale numbered 41 gives a
            // cancellation numbered 42.
            Assert.Equal(gravada.Ide_NumeroNF + 1, gravada.Sat_Can_NumeroNF);
        }

        [Fact]
        public void Cancelamento_de_NFCe_do_Ceara_vai_pelo_Integrador_a_SEFAZ()
        {
            Integrador();
            Sefaz.Servidor();
            var nfce = Sefaz.NovaNFe("65", null);
            // Sets the emitter state to 23 before transmission, so both the stored note and its
            // later cancellation carry that state.
            nfce.Ide_CodUFEmitente = 23;
            bool contingencia;
            // contingencia only satisfies the out parameter and is not asserted; authorisation is
            // checked through the code 100 left on the note.
            new Envio(Sefaz.Sessao()).TransmitirNFCe(Sefaz.Gravar(nfce), Sefaz.Certificado(), Sefaz.UrlNFCe(), 0, "", out contingencia);
            Assert.Equal("100", nfce.CodMotivo);

            new CancelamentoNFE().SolicitarCancelamento(nfce, "Venda cancelada pelo cliente", Sefaz.Certificado(),
                Sefaz.Url(NFe_WebServices.Retorna_URLEvento));

            var gravada = SatVendaTestes.Recarregar(nfce);
            Assert.Equal("135 - Evento registrado e vinculado a NF-e", gravada.Motivo);
            // XML_Cancelamento on the reloaded note is a file path, and the file must name this
            // note's access key in chNFe.
            Assert.Contains("<chNFe>" + nfce.Ide_ChaveAcessoNFe + "</chNFe>", File.ReadAllText(gravada.XML_Cancelamento));
        }
    }
}
