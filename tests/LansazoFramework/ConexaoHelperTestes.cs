/*
 * Adds a uniquely named connection through the Lansazo ConexaoHelper and checks that it becomes
 * the only active one, keeps TipoDeBanco 4, comes back decrypted and never appears as plain text
 * in the file. The finally block removes it and reactivates lansazo_testes.
 */
using System;
using System.IO;
using System.Linq;
using Lansazo.Framework.Conexao;
using Xunit;

namespace Testes.LansazoFramework
{
    public class ConexaoHelperTestes
    {
        [Fact]
        public void Adiciona_ativa_e_carrega_a_conexao_com_a_senha_cifrada_no_arquivo()
        {
            var nova = BancoLansazo.NovaConexao();
            // A Guid name cannot clash with entries other runs left in the shared file, and it
            // makes the password distinctive enough to search the file for.
            nova.NomeConexao = "conexao_" + Guid.NewGuid().ToString("N");
            nova.SenhaBancoDados = "segredo-" + nova.NomeConexao;
            string senha = nova.SenhaBancoDados;
            try
            {
                Assert.Empty(ConexaoHelper.AdicionarConexao(nova));
                Assert.Equal(senha, nova.SenhaBancoDados); // quem chamou continua com a senha aberta

                // NovaConexao sets ConexaoAtiva to 1, so the added entry must come back as the
                // active connection.
                var ativa = ConexaoHelper.RetornaConexaoAtiva();
                Assert.Equal(nova.NomeConexao, ativa.NomeConexao);
                Assert.Equal(senha, ativa.SenhaBancoDados);
                Assert.Equal(4, ConexaoHelper.CarregarConexao(ativa.IdConexao).TipoDeBanco);
                Assert.Single(ConexaoHelper.CarregarConexoes().conexao, x => x.ConexaoAtiva == 1);
                Assert.DoesNotContain(senha, File.ReadAllText(ConexaoHelper.ArquivoConexoes));
                Assert.Equal("Nome de conexão já existente", ConexaoHelper.AdicionarConexao(nova).Single());
            }
            finally
            {
                var conexoes = ConexaoHelper.CarregarConexoes();
                conexoes.conexao.RemoveAll(x => x.NomeConexao == nova.NomeConexao);
                ConexaoHelper.SalvarConexoes(conexoes);
                BancoLansazo.Ativar();
            }
        }
    }
}
