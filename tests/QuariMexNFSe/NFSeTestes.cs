/*
 * Tests the NFS-e services of two RS cities, Caxias do Sul and Passo Fundo, against the local
 * server that Certificado starts. Each test builds a stored note with NovaNFSe and then calls the
 * city classes in the order the flow needs: send the lot, consult the lot, consult the note, check
 * the status, then cancel or inutilize. Each service call returns a StatusNFSe and also writes its
 * outcome back onto the GRS_NFSe it was given, such as Motivo, Situacao, protocol and numbers.
 * Later calls and assertions therefore read state that earlier calls left on the same object. The
 * last test shows that city refusals come back as RetornoAtualizado, with the city's code and
 * message, and not as exceptions.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Lansazo.Framework.Repositorio;
using QuariMex.Entidades.NFSe;
using QuariMex.NFSe;
using QuariMex.NFSe.RS.CaxiasDoSul;
using QuariMex.NFSe.RS.PassoFundo;
using SelreNex.Dominio.Enumerados;
using Testes.LansazoFramework;
using Testes.QuariMexNFe;
using Xunit;

namespace Testes.QuariMexNFSe
{
    public class NFSeTestes
    {
        /// <summary>
        /// Shared across the tests for drawing note numbers; Next(1, 999999) excludes the upper
        /// bound, so it draws from 1 to 999998.
        /// </summary>
        private static readonly Random Sorteio = new Random();

        /// <summary>Sobe o SefazLocal, que também atende as prefeituras, e devolve o certificado de teste</summary>
        private static X509Certificate2 Certificado()
        {
            // The server is started before the certificate is read; all four tests call this
            // first, before any city service.
            Sefaz.Servidor();
            return Sefaz.Certificado();
        }

        /// <summary>NFS-e gravada, com um serviço (e uma parcela) e número sorteado</summary>
        internal static GRS_NFSe NovaNFSe(int codIbgeCidade, int numero = 0)
        {
            // The database is prepared before each note. With numero 0 (the default) the number is
            // drawn; any positive value is used as given, which lets a test reuse another note's
            // number on purpose.
            BancoLansazo.Preparar();
            // The totals match the single item: a taxed base of 1000 at 3% ISS gives 30. The
            // provider's city comes from codIbgeCidade, which picks the city, while the taker's
            // city is fixed.
            var nfse = new GRS_NFSe
            {
                Ambiente = 2, Modelo_Documento = "1", Serie_Documento = "1", Numero_NFSe = numero > 0 ? numero : Sorteio.Next(1, 999999),
                Data_Hora_Emissao = DateTime.Now, Codigo_NOP = 52, Codigo_Cnae = "6201501", InformacoesAdicionais = "Servico de teste",
                Prest_Cnpj = "11222333000181", Prest_Nome = "Prestadora Teste Ltda", Prest_Im = "12345", Prest_Regime_Trib = "2",
                Prest_Site = "www.teste.example", Prest_Cep = "95010000", Prest_Cod_Ibge_Cidade = codIbgeCidade, Prest_Cod_Ibge_Uf = "43",
                Prest_Sigla_Uf = "RS", Prest_Cod_Ibge_Pais = "1058", Prest_Logradouro = "Rua A", Prest_Numero = "1", Prest_Bairro = "Centro",
                Tom_Cnpj = "99888777000166", Tom_Nome = "Tomador Teste SA", Tom_Cep = "95020000", Tom_Cod_Ibge_Cidade = 4305108, Tom_Sigla_Uf = "RS",
                Tom_Cod_Ibge_Pais = "1058", Tom_Logradouro = "Rua B", Tom_Numero = "2", Tom_Bairro = "Centro",
                Tot_Valor_Servico = 1000m, Tot_Valor_Total_Nota = 1000m, Tot_Valor_Total_Liquido = 1000m, Tot_Valor_Bc_Iss = 1000m, Tot_Valor_Iss = 30m
            };
            // The item points back to the note and uses the same city code, as text, for its place
            // of taxation.
            nfse.Itens.Add(new GRS_NFSe_Item
            {
                NFSe = nfse, Cod_Municipal_Servico = "0107", Cod_Servico_LC = "0107", Desc_Servico = "Suporte tecnico",
                Cod_Ibge_Local_Tributacao = codIbgeCidade.ToString(), Unidade_Trib = "UN", Qtd_Trib = 1m, Valor_Uni = 1000m, Valor_Servico = 1000m,
                Valor_Desconto = 0m, Valor_Bciss = 1000m, Perc_Iss = 3m, Valor_Iss = 30m
            });
            var repositorio = RepositorioFactory<GRS_NFSe>.CriarRepositorio();
            // The note is saved before its single duplicate, which references it; the duplicate
            // covers the full 1000 and falls due in 30 days.
            repositorio.Salva(nfse);
            repositorio.Salva(new GRS_NFSe_Duplicata { NFSe = nfse, Numero_Sequencial_NF = 1, Dup_Numero_Duplicata = "1/1", Dup_Valor_Duplicata = 1000m,
                Dup_Data_Vencimento = DateTime.Today.AddDays(30) });
            return nfse;
        }

        [Fact]
        public void Caxias_do_Sul_envia_consulta_e_cancela_a_NFSe()
        {
            var certificado = Certificado();
            var nfse = NovaNFSe(NFSe_WebServices.CaxiasDoSul);
            var consulta = new ConsultaNFSe_CaxiasDoSul();

            // Sending only returns LoteEnviado and stores the lot number; the authorization is
            // asserted at the lot consultation that follows.
            Assert.Equal(StatusNFSe.LoteEnviado, new EnvioNFSe_CaxiasDoSul().EnviarNFSe(nfse, certificado));
            Assert.Equal("100 - Lote Aceito", nfse.Motivo);
            Assert.False(string.IsNullOrEmpty(nfse.Numero_Lote));
            Assert.Equal(StatusNFSe.Transmitida, consulta.ConsultarLoteNFSe(nfse, certificado));
            Assert.Equal("NFS-e autorizada", nfse.Motivo);
            Assert.Equal(StatusNFSe.Transmitida, consulta.ConsultarNFSe(nfse, certificado));
            // The protocol is read only after ConsultarNFSe and kept, so the test can show that
            // cancelling replaces it.
            string protocolo = nfse.Numero_Protocolo;
            Assert.False(string.IsNullOrEmpty(protocolo));
            Assert.Equal(StatusNFSe.Transmitida, consulta.ConsultaStatusNFSe(nfse, certificado));

            Assert.Equal(StatusNFSe.Cancelada, new CancelarNFSe_CaxiasDoSul().CancelarNFSe(nfse, certificado));
            Assert.NotEqual(protocolo, nfse.Numero_Protocolo);
            Assert.Equal(StatusNFSe.Cancelada, consulta.ConsultaStatusNFSe(nfse, certificado));
            // The note is reloaded from the repository to prove the Cancelada status was saved,
            // not only set on the object in memory.
            var gravada = RepositorioFactory<GRS_NFSe>.CriarRepositorio().Consulta(x => x.Id_Grs_Nfse == nfse.Id_Grs_Nfse).Single();
            Assert.Equal(StatusNFSe.Cancelada, gravada.StatusNFSe);
        }

        [Fact]
        public void Caxias_do_Sul_inutiliza_um_numero_e_uma_faixa()
        {
            var certificado = Certificado();
            var nfse = NovaNFSe(NFSe_WebServices.CaxiasDoSul);
            int numero = nfse.Numero_NFSe.Value;
            var inutilizar = new InutilizarNFSe_CaxiasDoSul();

            Assert.Equal(StatusNFSe.Inutilizada, inutilizar.InutilizarNFSe(nfse, certificado));
            Assert.Equal("NFSe " + numero + " inutlizada", nfse.Motivo);

            string motivo;
            // The range repeats the number just inutilized plus the next two. The call still
            // returns Inutilizada and reports each number in motivo: the repeated one as already
            // done, the last with its new protocol.
            Assert.Equal(StatusNFSe.Inutilizada, inutilizar.InutilizarFaixaNFSe(nfse.Prest_Cnpj, "1", new[] { numero, numero + 1, numero + 2 }, 7,
                NFSe_WebServices.CaxiasDoSul, Tipo_AmbienteNFe.Homologacao, certificado, out motivo));
            Assert.Contains("Número " + numero + " série 1 já inutilizado", motivo);
            Assert.Contains("Numero [" + (numero + 2) + "], série [1] inutlizada. Protocolo: [", motivo);

            // número inutilizado não pode mais ser usado
            var reutilizada = NovaNFSe(NFSe_WebServices.CaxiasDoSul, numero + 1);
            var consulta = new ConsultaNFSe_CaxiasDoSul();
            // The send's result is not checked; the refusal of numero + 1, inutilized by the
            // range, is asserted at the lot consultation.
            new EnvioNFSe_CaxiasDoSul().EnviarNFSe(reutilizada, certificado);
            Assert.Equal(StatusNFSe.LoteRejeitado, consulta.ConsultarLoteNFSe(reutilizada, certificado));
            Assert.Equal("Número de NFS-e inutilizado", reutilizada.Motivo);
        }

        [Fact]
        public void Passo_Fundo_envia_consulta_lote_RPS_e_numero_e_cancela_a_NFSe()
        {
            var certificado = Certificado();
            var nfse = NovaNFSe(NFSe_WebServices.PassoFundo);
            // In Passo Fundo the drawn number acts as the RPS number. After ConsultarNFSe it stays
            // in Numero_Rps, and Numero_NFSe holds a different number.
            int rps = nfse.Numero_NFSe.Value;
            var consulta = new ConsultaNFSe_PassoFundo();

            Assert.Equal(StatusNFSe.LoteEnviado, new EnvioNFSe_PassoFundo().EnviarNFSe(nfse, certificado));
            Assert.False(string.IsNullOrEmpty(nfse.Numero_Protocolo));
            Assert.Equal(StatusNFSe.Transmitida, consulta.ConsultarLoteNFSe(nfse, certificado));
            Assert.Equal("4", nfse.Situacao);
            Assert.Equal(StatusNFSe.Transmitida, consulta.ConsultarNFSe(nfse, certificado));
            Assert.Equal(rps, nfse.Numero_Rps);
            Assert.NotEqual(rps, nfse.Numero_NFSe);
            Assert.Equal(9, nfse.Codigo_Verificao.Length);
            Assert.Equal(StatusNFSe.Transmitida, consulta.ConsultaStatusNFSe(nfse, certificado));

            Assert.Equal(StatusNFSe.Cancelada, new CancelarNFSe_PassoFundo().CancelarNFSe(nfse, certificado));
            Assert.NotNull(nfse.Data_Hora_Cancelamento);
            Assert.Equal(StatusNFSe.Cancelada, consulta.ConsultaStatusNFSe(nfse, certificado));
            Assert.Equal("NFS-e cancelada", nfse.Motivo);
        }

        [Fact]
        public void Recusas_das_prefeituras_voltam_no_status_e_no_motivo()
        {
            var certificado = Certificado();

            var desconhecida = NovaNFSe(NFSe_WebServices.CaxiasDoSul);
            desconhecida.Chave_Documento_Fiscal = "4311222333000181";
            // A refusal does not throw: the call returns RetornoAtualizado, with the city's code
            // in Situacao and its text in Motivo.
            Assert.Equal(StatusNFSe.RetornoAtualizado, new CancelarNFSe_CaxiasDoSul().CancelarNFSe(desconhecida, certificado));
            Assert.Equal("217", desconhecida.Situacao);
            Assert.Equal("NFS-e não localizada para cancelamento", desconhecida.Motivo);

            var primeira = NovaNFSe(NFSe_WebServices.PassoFundo);
            // The second note reuses the first note's number and is sent after it. The duplicate
            // is detected at the lot consultation, and the message prefix, double space included,
            // must match exactly.
            var repetida = NovaNFSe(NFSe_WebServices.PassoFundo, primeira.Numero_NFSe.Value);
            new EnvioNFSe_PassoFundo().EnviarNFSe(primeira, certificado);
            new EnvioNFSe_PassoFundo().EnviarNFSe(repetida, certificado);
            Assert.Equal(StatusNFSe.RetornoAtualizado, new ConsultaNFSe_PassoFundo().ConsultarLoteNFSe(repetida, certificado));
            Assert.Equal("3", repetida.Situacao);
            Assert.StartsWith("RPS " + primeira.Numero_NFSe + " série 1 já informado  Informe", repetida.Motivo);
        }
    }
}
