/*
 * Runs two end-to-end printing checks. A transmitted MDF-e is turned into a DAMDFE PDF, whose text
 * and barcodes are checked. A Passo Fundo NFS-e is sent, consulted and printed as an RPS. Both
 * tests read the PDF bytes as code page 1252 text and search it for labelled fields.
 */
using System;
using System.IO;
using System.Text;
using QuariMex.BO.DAMDFE;
using QuariMex.NFSe;
using QuariMex.NFSe.RS.PassoFundo;
using Testes.LansazoFramework;
using Testes.QuariMexMDFe;
using Testes.QuariMexNFe;
using Testes.QuariMexNFSe;
using Testes.Termicas;
using Xunit;

namespace Testes.QuariMex
{
    public class DamdfeRpsImpressaoTestes
    {
        [Fact]
        public void Damdfe_do_MDFe_transmitido_traz_os_dados_os_condutores_o_codigo_de_barras_e_o_qr_code()
        {
            Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath()); // o DAMDFE vai para a pasta TEMP, como no Windows
            var mdfe = EnvioMDFeTestes.Transmitir(new Random().Next(1, 999999), BancoLansazo.Preparar());

            // GerarDamdfe returns the path of the written PDF, whose name ends with the access
            // key.
            string caminho = new GerarDadosDamdfe(mdfe, null).GerarDamdfe();

            Assert.EndsWith(mdfe.Chave_Acesso + ".pdf", caminho);
            byte[] bytes = File.ReadAllBytes(caminho);
            string pdf = Encoding.GetEncoding(1252).GetString(bytes);
            Assert.Contains("DAMDFE - Documento Auxiliar de Manifesto Eletrônico de Documentos Fiscais", pdf);
            Assert.Contains("Emit_Razao_Social: Transportes Teste Ltda", pdf);
            Assert.Contains("Veiculo_Placa: ABC1D23", pdf);
            Assert.Contains("Condutor_Nome: Motorista Teste", pdf);
            // The codes read from the PDF must be exactly the access key followed by the QR code
            // content, in that order.
            Assert.Equal(new[] { mdfe.Chave_Acesso, mdfe.Qrcode_MDFe }, ImpessoraPdfGenericaTestes.Lidos(bytes));
        }

        [Fact]
        public void Rps_de_Passo_Fundo_impresso_depois_da_consulta_traz_o_numero_e_o_codigo_de_verificacao_da_NFSe()
        {
            Sefaz.Servidor();
            var certificado = Sefaz.Certificado();
            var nfse = NFSeTestes.NovaNFSe(NFSe_WebServices.PassoFundo);
            nfse.Itens[0].Perc_Retencao_Csll = 1m; // 1% de CSLL retida: R$ 10,00
            nfse.Itens[0].Valor_Retencao_Csll = 10m;
            var consulta = new ConsultaNFSe_PassoFundo();
            new EnvioNFSe_PassoFundo().EnviarNFSe(nfse, certificado);
            // Both consultations run before printing, so the asserted number and verification code
            // are the ones present on nfse at print time.
            consulta.ConsultarLoteNFSe(nfse, certificado);
            consulta.ConsultarNFSe(nfse, certificado);

            string pdf = Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(consulta.IprimirPDFNFSe(nfse)));

            Assert.Contains("NOTA FISCAL DE SERVIÇOS ELETRÔNICA - NFS-e", pdf);
            Assert.Contains("NumeroNFSe: " + nfse.Numero_NFSe, pdf);
            Assert.Contains("NumeroRPS: " + nfse.Numero_Rps, pdf);
            Assert.Contains("CodigoVerificacao: " + nfse.Codigo_Verificao, pdf);
            Assert.Contains("Tom_CpfCnpj: 99.888.777/0001-66", pdf);
            Assert.Contains("NaturezaOperacao: [5.2] Imposto devido em Passo Fundo, sem obrigação de retenção na fonte", pdf);
            Assert.Contains("ValorCsll: 10", pdf);
            Assert.Contains("ValorRetencoes: 10", pdf);
            // With the 1% CSLL of R$ 10,00 noted above, which implies a base of 1000, the net
            // amount is 1000 - 10 = 990.
            Assert.Contains("ValorLiquidoNota: 990", pdf);
        }
    }
}
