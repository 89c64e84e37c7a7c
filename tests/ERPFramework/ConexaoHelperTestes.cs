/*
 * Runs the ERP ConexaoHelper through the shared connections file: add, refuse a duplicate name,
 * update by id, reload, activate, and confirm the password is stored only in its CryptoV form. The
 * finally block reactivates erp_testes so later tests using BancoErp still reach their own
 * database.
 */
using System.IO;
using System.Linq;
using ERP.API.Framework.Conexao;
using ERP.API.Framework.Criptografia;
using Xunit;

namespace Testes.ERPFramework
{
    public class ConexaoHelperTestes
    {
        private static Xml_Conexao Conexao(string database)
        {
            return new Xml_Conexao { NomeConexao = "conexao_teste", IpServidor = "127.0.0.1", NomeDatabase = database, UsuarioBancoDados = "usuario", SenhaBancoDados = "segredo#1", TipoDeBanco = 4 };
        }

        [Fact]
        public void Adiciona_salva_ativa_e_carrega_conexoes_com_a_senha_cifrada_no_arquivo()
        {
            try
            {
                ConexaoHelper.AdicionarConexao(Conexao("banco_a"));
                // The name alone makes it a duplicate: banco_b differs only in NomeDatabase, yet
                // it is refused with exactly one error message.
                Assert.Equal("Nome de conexão já existente", ConexaoHelper.AdicionarConexao(Conexao("banco_b")).Single());

                var alterada = Conexao("banco_c");
                // SalvarConexao finds the entry by IdConexao, so the id must be copied from the
                // stored record before saving.
                alterada.IdConexao = ConexaoHelper.CarregarConexao("conexao_teste").IdConexao;
                Assert.Empty(ConexaoHelper.SalvarConexao(alterada));
                Assert.Equal("segredo#1", alterada.SenhaBancoDados); // quem chamou continua com a senha aberta

                var carregada = ConexaoHelper.CarregarConexao(alterada.IdConexao);
                Assert.Equal("banco_c", carregada.NomeDatabase);
                Assert.Equal("segredo#1", carregada.SenhaBancoDados);
                string arquivo = File.ReadAllText(ConexaoHelper.ArquivoConexoes);
                Assert.DoesNotContain("segredo#1", arquivo);
                // The file must contain the exact CryptoV text of the password, so this only
                // passes if CryptoV gives the same output each time for the same input.
                Assert.Contains(CriptografiaHelper.CryptoV("segredo#1"), arquivo);

                ConexaoHelper.SalvarConexaoAtiva(carregada.IdConexao);
                Assert.Equal("conexao_teste", ConexaoHelper.RetornaConexaoAtiva().NomeConexao);
                Assert.Single(ConexaoHelper.CarregarConexoes().conexao, x => x.ConexaoAtiva == 1);
            }
            finally
            {
                BancoErp.Ativar();
            }
        }
    }
}
