using System.Linq;
using ERP.API.Dominio;
using ERP.API.Framework.Conexao;
using ERP.API.Framework.Repositorio.Config;
using NHibernate;
using NHibernate.Tool.hbm2ddl;
using Npgsql;

namespace Testes.ERPFramework
{
    /// <summary>
    /// Banco erp_testes no PostgreSQL local para os testes da pilha ERP: cria o banco se faltar, grava e ativa
    /// a conexão no arquivo de conexões pelo ConexaoHelper, cria a fábrica pelo ConfigSingleton e, uma vez por
    /// processo, as tabelas dos mapeamentos (SchemaExport sobre a configuração da fábrica).
    /// </summary>
    public static class BancoErp
    {
        public const string Nome = "erp_testes";
        private static bool _tabelasCriadas;

        public static Xml_Conexao NovaConexao()
        {
            return new Xml_Conexao
            {
                NomeConexao = Nome, IpServidor = "127.0.0.1", NomeDatabase = Nome, UsuarioBancoDados = "postgres",
                SenhaBancoDados = "postgres", PortaBancoDados = 5432, TipoDeBanco = 4, ConexaoAtiva = 1
            };
        }

        public static ISessionFactory Preparar()
        {
            // Locking on the type makes test classes that run in parallel take turns here. Without
            // it they would race on creating the database, on the shared connection file and on
            // _tabelasCriadas.
            lock (typeof(BancoErp))
            {
                CriarBanco(Nome);
                Ativar();
                typeof(EMP_Empresa).ToString(); // a fábrica só carrega os mapeamentos de assemblies já carregados
                typeof(SelreNex.Dominio.NFeMap).ToString(); // e os do QuariMex, que o ERP usa na NF-e
                var fabrica = ConfigSingleton.GetInstancia().SessionFactory;
                if (!_tabelasCriadas)
                {
                    // Create(false, true) does not echo the script and runs it on the database. It
                    // drops and recreates the mapped tables, so it runs only once per process,
                    // guarded by the static flag.
                    new SchemaExport(FluentNHConfigurationSettings.Configuracao).Create(false, true);
                    _tabelasCriadas = true;
                }
                return fabrica;
            }
        }

        /// <summary>
        /// Grava a conexão erp_testes como a ativa (outra pilha pode ter ativado a sua no mesmo arquivo)
        /// </summary>
        public static void Ativar()
        {
            // This is null when the connection file yields nothing. In that case the connection is
            // added, with ConexaoAtiva = 1.
            var existente = ConexaoHelper.CarregarConexoes()?.conexao.FirstOrDefault(x => x.NomeConexao == Nome);
            if (existente == null)
            {
                ConexaoHelper.AdicionarConexao(NovaConexao());
                return;
            }
            ConexaoHelper.SalvarConexaoAtiva(existente.IdConexao); // desativa as outras, mas grava tipo_banco 1
            // The full record is written again so that TipoDeBanco 4 and the other fields replace
            // what SalvarConexaoAtiva stored.
            var conexao = NovaConexao();
            conexao.IdConexao = existente.IdConexao;
            ConexaoHelper.SalvarConexao(conexao);
        }

        /// <summary>
        /// Cria o banco no PostgreSQL local se faltar (serve às duas pilhas)
        /// </summary>
        internal static void CriarBanco(string nome)
        {
            // This connects to the postgres database because the target database may not exist
            // yet.
            using (var cn = new NpgsqlConnection("Server=127.0.0.1;Database=postgres;User ID=postgres;Password=postgres"))
            {
                cn.Open();
                var cmd = new NpgsqlCommand("select 1 from pg_database where datname = '" + nome + "'", cn);
                // A null scalar means pg_database has no row with that name. Only then is the
                // database created.
                if (cmd.ExecuteScalar() == null)
                    new NpgsqlCommand("create database " + nome, cn).ExecuteNonQuery();
            }
        }
    }
}
