using System.Configuration;
using System.Linq;
using System.Reflection;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Conexao;
using Lansazo.Framework.Repositorio.Config;
using NHibernate;
using NHibernate.Tool.hbm2ddl;

namespace Testes.LansazoFramework
{
    /// <summary>
    /// Banco lansazo_testes no PostgreSQL local para os testes da pilha Lansazo (e QuariMex): cria o banco se faltar,
    /// grava e ativa a conexão (tipo_banco 4) no arquivo de conexões pelo ConexaoHelper, cria a fábrica pelo
    /// ConfigSingleton com os assemblies do App.config (Lansazo.Dominio, QuariMex) e, uma vez por processo,
    /// as tabelas desses mapeamentos (SchemaExport).
    /// </summary>
    public static class BancoLansazo
    {
        public const string Nome = "lansazo_testes";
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
            // This lock serializes parallel callers, as in BancoErp.Preparar.
            lock (typeof(BancoLansazo))
            {
                // The database creation of the ERP stack is reused with this stack's name.
                ERPFramework.BancoErp.CriarBanco(Nome);
                Ativar();
                typeof(SIS_Usuario).ToString(); // a fábrica só lê o App.config se Lansazo.Dominio já estiver carregado
                var fabrica = ConfigSingleton.GetInstancia().SessionFactory;
                if (!_tabelasCriadas)
                {
                    // The tables come from a configuration built here, not from the factory's own.
                    // Create drops and recreates them, so this runs once per process.
                    new SchemaExport(Configuracao()).Create(false, true);
                    _tabelasCriadas = true;
                }
                return fabrica;
            }
        }

        /// <summary>
        /// Grava a conexão lansazo_testes como a ativa (outra pilha pode ter ativado a sua no mesmo arquivo)
        /// </summary>
        public static void Ativar()
        {
            var existente = ConexaoHelper.CarregarConexoes()?.conexao.FirstOrDefault(x => x.NomeConexao == Nome);
            if (existente == null)
            {
                ConexaoHelper.AdicionarConexao(NovaConexao());
                return;
            }
            ConexaoHelper.SalvarConexaoAtiva(existente.IdConexao); // desativa as outras, mas grava tipo_banco 1
            // The full record is written again so that TipoDeBanco 4 replaces the 1 stored by
            // SalvarConexaoAtiva.
            var conexao = NovaConexao();
            conexao.IdConexao = existente.IdConexao;
            ConexaoHelper.SalvarConexao(conexao);
        }

        // os mesmos mapeamentos e convenções da fábrica, para o SchemaExport
        private static NHibernate.Cfg.Configuration Configuracao()
        {
            return Fluently.Configure()
                .Database(PostgreSQLConfiguration.PostgreSQL83.ConnectionString(
                    "Server=127.0.0.1;Database=" + Nome + ";User ID=postgres;Password=postgres;"))
                .Mappings(m =>
                {
                    // Each App.config key holds an assembly name. A missing key passes null to
                    // Assembly.Load, which throws.
                    foreach (var chave in new[] { "Lansazo.Dominio", "QuariMex" })
                        m.FluentMappings.AddFromAssembly(Assembly.Load(ConfigurationManager.AppSettings[chave]))
                            .Conventions.AddFromAssemblyOf<ConvencaoParaFKs>();
                })
                .BuildConfiguration();
        }
    }
}
