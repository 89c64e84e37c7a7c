/*
 * Voids numbering at the local SEFAZ server: first the number of a saved note, then a standalone
 * range. It checks that the voided note can no longer be emitted and that a too-short
 * justification raises an exception.
 */
using System;
using QuariMex.BO;
using SelreNex.Dominio.BO;
using Xunit;

namespace Testes.QuariMexNFe
{
    public class InutilizacaoTestes
    {
        /// <summary>
        /// Builds a range request for the current two-digit year. The default justification is long
        /// enough to be accepted.
        /// </summary>
        private static InutilizacaoNumeracao Faixa(int inicio, int fim, string justificativa = "Numeracao pulada por falha no sistema")
        {
            return new InutilizacaoNumeracao
            {
                CodigoUfEmitente = "43", Ano = DateTime.Now.ToString("yy"), CnpjEmitente = Sefaz.Emitente, ModeloDocumento = "55",
                Serie = "1", NumeracaoIncial = inicio, NumeracaoFinal = fim, Ambiente = 2, Justificativa = justificativa
            };
        }

        [Fact]
        public void Numero_da_nota_e_faixa_inutilizados_nao_podem_mais_ser_usados()
        {
            Sefaz.Servidor();
            var certificado = Sefaz.Certificado();
            string url = Sefaz.Url(NFe_WebServices.Retorna_URLInutilizacao);
            var nfe = Sefaz.Gravar(Sefaz.NovaNFe());

            new InutilizacaoNumeracao().SolicitarInutilizacao(nfe, certificado, url);
            Assert.Equal("102 - Inutilização de número homologado", nfe.Motivo);
            // Emitting the same note after its number was voided comes back with code 206.
            Assert.Equal("206", Sefaz.EmitirNFe(nfe).CodMotivo);

            var faixa = Faixa(900001, 900010);
            faixa.SolicitarInutilizacao(certificado, url);
            Assert.Equal("102", faixa.Ret_cSatus);

            // The range is new, so the only change from the accepted request is the four-letter
            // justification.
            var erro = Assert.Throws<Exception>(() => Faixa(900011, 900012, "erro").SolicitarInutilizacao(certificado, url));
            Assert.Equal("O campo justificativa está inválido", erro.Message);
        }
    }
}
