/*
 * Tests LorbeDex licensing of ModuloAdministrativo through its activation file. Without a license,
 * it must build the file, give a stable request key and refuse a wrong key. A file whose
 * activation hash belongs to other hardware must fail validation and be deleted.
 */
using System.IO;
using System.Xml;
using Lansazo.Framework.Criptografia;
using LorbeDex;
using Xunit;
using static LorbeDex.Licenciamento;

namespace Testes.LansazoFramework
{
    // A verificação fica em vigor: nenhum teste gera chave de autorização.
    public class LicenciamentoTestes
    {
        private const Aplicativo App = Aplicativo.ModuloAdministrativo;

        [Fact]
        public void Sem_licenca_cria_a_estrutura_gera_a_chave_de_solicitacao_e_recusa_chave_errada()
        {
            // Each test deletes the activation file first so that it starts unlicensed, and this
            // test also deletes it at the end.
            ExcluirArquivoAtivacao();
            try
            {
                Assert.True(ValidarEstruturaAtivacao(App));
                Assert.True(File.Exists(RetornarCaminhoArquivoInterno()));

                string solicitacao = GerarChaveSolicitacao(App);
                Assert.Matches("^[0-9A-Z]{4}(-[0-9A-Z]{4}){3}$", solicitacao);
                Assert.Equal(solicitacao, GerarChaveSolicitacao(App));

                Assert.False(AutorizarLicenca(App, "AAAA-BBBB-CCCC-DDDD-EEEE", out string msg));
                Assert.Contains("A chave de autorização é inválida.", msg);

                Assert.False(ValidarLicenca(App, out TipoLicenca? tipo, out _, out _, out msg));
                Assert.Null(tipo);
                Assert.Equal("O aplicativo não está licenciado para uso.", msg);
                // A failed validation for a missing license leaves the file in place, unlike the
                // hash mismatch in the other test.
                Assert.True(File.Exists(RetornarCaminhoArquivoInterno()));
            }
            finally
            {
                ExcluirArquivoAtivacao();
            }
        }

        [Fact]
        public void Estrutura_feita_em_outro_equipamento_e_excluida()
        {
            ExcluirArquivoAtivacao();
            string caminho = RetornarCaminhoArquivoInterno();
            Assert.True(ValidarEstruturaAtivacao(App));

            // o hash de ativação passa a ser o de outro id de hardware, com a assinatura do arquivo refeita
            var xd = new XmlDocument();
            xd.LoadXml(File.ReadAllText(caminho));
            XmlElement aplicativo = xd.DocumentElement["P001-HIPADM"];
            XmlNodeList k = aplicativo.GetElementsByTagName("K");
            // The last K holds a position encoded with CryptoV. The new hash is the MD5 of the app
            // name, the decoded K values at position-1 and position+1, and a foreign hardware
            // string, and it is written at position+2.
            int controle = int.Parse(CriptografiaHelper.DecryptoV(k[k.Count - 1].InnerText));
            string outroHash = CriptografiaHelper.GeraHashMD5("P001-HIPADM" + CriptografiaHelper.DecryptoV(k[controle - 1].InnerText)
                + CriptografiaHelper.DecryptoV(k[controle + 1].InnerText) + "outro-equipamento");
            k[controle + 2].InnerText = CriptografiaHelper.CryptoV(outroHash);
            // The check element is an MD5 over the app element's remaining inner XML, so it is
            // removed before hashing and appended again afterwards.
            aplicativo.RemoveChild(aplicativo["check"]);
            XmlElement check = xd.CreateElement("check");
            check.InnerText = CriptografiaHelper.GeraHashMD5(aplicativo.InnerXml);
            aplicativo.AppendChild(check);
            xd.Save(caminho);

            Assert.False(ValidarLicenca(App, out _, out _, out _, out string msg));
            Assert.Equal("O hash de ativação da licença do aplicativo não confere.", msg);
            Assert.False(File.Exists(caminho));
        }
    }
}
