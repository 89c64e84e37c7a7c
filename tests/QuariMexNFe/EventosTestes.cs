/*
 * Emits an NF-e and registers a correction letter and then a cancellation against it, each
 * answered with 135. A final status query shows the note as cancelled. The order matters: the
 * correction comes first, while the note is still authorized.
 */
using QuariMex.BO;
using SelreNex.Dominio.BO;
using Xunit;

namespace Testes.QuariMexNFe
{
    public class EventosTestes
    {
        [Fact]
        public void Carta_de_correcao_e_cancelamento_sao_registrados_e_a_consulta_mostra_a_nota_cancelada()
        {
            Sefaz.Servidor();
            var certificado = Sefaz.Certificado();
            string urlEvento = Sefaz.Url(NFe_WebServices.Retorna_URLEvento);
            var nfe = Sefaz.EmitirNFe(Sefaz.NovaNFe());

            new CartaCorrecaoNFE().SolicitarCartaCorrecao(nfe, certificado, "Endereco de entrega: Rua B, numero 20", urlEvento, 1);
            Assert.Equal("135 - Evento registrado e vinculado a NF-e", nfe.Motivo);

            new CancelamentoNFE().SolicitarCancelamento(nfe, "Pedido cancelado pelo cliente", certificado, urlEvento);
            Assert.Equal("135 - Evento registrado e vinculado a NF-e", nfe.Motivo);

            // The status query, not the cancellation event, is what sets the reason to 101.
            new ConsultaNFE().ConsultaSituacaoNFE(nfe, certificado, Sefaz.Url(NFe_WebServices.Retorna_URLConsulta));
            Assert.Equal("101 - Cancelamento de NF-e homologado", nfe.Motivo);
        }
    }
}
