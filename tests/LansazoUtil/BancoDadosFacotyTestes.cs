using System.IO;
using Lansazo.Framework.DBConnection;
using Xunit;

namespace Testes.LansazoUtil
{
    public class BancoDadosFacotyTestes
    {
        // SQL Server não existe aqui: só a montagem da conexão a partir do Calsafen.config roda
        [Fact]
        public void Conexao_Zalvitra_le_o_Calsafen_config_ao_lado_da_dll()
        {
            string arquivo = Path.GetDirectoryName(typeof(BancoDadosFacoty).Assembly.Location) + "\\Calsafen.config";
            File.WriteAllText(arquivo, "<configuration><appSettings><add key=\"Host\" value=\"servidor\" />"
                + "<add key=\"NomeDatabase\" value=\"zalvitra\" /><add key=\"Usuario\" value=\"sa\" />"
                + "<add key=\"Senha\" value=\"s3nha\" /></appSettings></configuration>");

            IBancoDados db = BancoDadosFacoty.CriarConexaoZalvitra();

            Assert.Equal("Data Source=servidor;Initial Catalog=zalvitra;User Id=sa;Password=s3nha", db.StringConexao);
        }
    }
}
