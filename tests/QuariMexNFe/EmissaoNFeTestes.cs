/*
 * Sends an NF-e to the local server, then consults it by receipt, and checks the values and files
 * each step leaves on the NFe. One session is reused for three notes: a complete one, one with no
 * dates and one with a medicine item. The checks read the written XML_Envio file to see what was
 * sent.
 */
using System;
using System.IO;
using Lansazo.Framework.Repositorio;
using QuariMex.BO;
using QuariMex.BO.v4;
using SelreNex.Dominio.BO;
using SelreNex.Dominio.Entidades;
using Xunit;

namespace Testes.QuariMexNFe
{
    public class EmissaoNFeTestes
    {
        [Fact]
        public void NFe_transmitida_e_consultada_pelo_recibo_fica_autorizada_com_protocolo_e_XML_gravados()
        {
            Sefaz.Servidor();
            var certificado = Sefaz.Certificado();
            var nfe = Sefaz.Gravar(Sefaz.NovaNFe());
            var sessao = Sefaz.Sessao();

            // Transmitting alone returns code 103 and already computes the ICMS total; Motivo and
            // the protocol appear only after the receipt consultation.
            new Envio(sessao).TransmitirNFe(nfe, certificado, Sefaz.Url(NFe_WebServices.Retorna_URLAutorizacao), "");
            Assert.Equal("103", nfe.CodMotivo);
            Assert.Equal(31.5m, nfe.Icms_ValorNF);

            new ConsultaReciboNFe(sessao).ConsultaReciboNFE(nfe, certificado, Sefaz.Url(NFe_WebServices.Retorna_URLAutorizacaoRetorno));

            Assert.Equal("100 - Autorizado o uso da NF-e", nfe.Motivo);
            // The protocol is 15 digits starting with 143, and the access key is 44 characters
            // ending in the check digit.
            Assert.Matches("^143\\d{12}$", nfe.Protocolo);
            Assert.Equal(44, nfe.Ide_ChaveAcessoNFe.Length);
            Assert.EndsWith(nfe.Ide_DigitoVerificador.ToString(), nfe.Ide_ChaveAcessoNFe);
            Assert.True(File.Exists(nfe.XML_Envio) && File.Exists(nfe.XML_Envio_Ret) && File.Exists(nfe.XML_ConsultaSituacao_Ret));
            // Clearing the session makes Retorna read the stored note instead of the object in
            // memory, which proves the protocol was saved.
            sessao.Clear();
            Assert.Equal(nfe.Protocolo, RepositorioFactory<NFe>.CriarRepositorio().Retorna(nfe.Id).Protocolo);

            // sem data de emissão nem de saída: a chave leva o mesmo ano/mês do dhEmi e o dhSaiEnt não vai
            var semDatas = Sefaz.NovaNFe();
            semDatas.Ide_DataHoraEmissao = semDatas.Ide_DataHoraSaidaEntrada = DateTime.MinValue;
            new Envio(sessao).TransmitirNFe(Sefaz.Gravar(semDatas), certificado, Sefaz.Url(NFe_WebServices.Retorna_URLAutorizacao), "");
            new ConsultaReciboNFe(sessao).ConsultaReciboNFE(semDatas, certificado, Sefaz.Url(NFe_WebServices.Retorna_URLAutorizacaoRetorno));
            Assert.Equal("100 - Autorizado o uso da NF-e", semDatas.Motivo);
            Assert.DoesNotContain("dhSaiEnt", File.ReadAllText(semDatas.XML_Envio));

            // medicamento com duas unidades: o preço máximo ao consumidor é o da unidade, não o total do item
            var remedio = Sefaz.NovaNFe();
            // Only the second item, Produtos[1], gets an Anvisa code, so the vPMC check concerns
            // that item alone.
            remedio.Produtos[1].Prod_Med_CodigoAnvisa = "1234567890123";
            new Envio(sessao).TransmitirNFe(Sefaz.Gravar(remedio), certificado, Sefaz.Url(NFe_WebServices.Retorna_URLAutorizacao), "");
            Assert.Contains("<vPMC>10.50</vPMC>", File.ReadAllText(remedio.XML_Envio));
        }
    }
}
