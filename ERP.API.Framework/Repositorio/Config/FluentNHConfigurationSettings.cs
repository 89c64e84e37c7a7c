/*
 * Builds NHibernate session factories from the connection settings given by ConexaoHelper and
 * caches one per connection name for the life of the process. CreateSessionFactory picks the named
 * or the active connection and returns a cached factory when there is one. Otherwise it configures
 * the driver through CriarConexao and adds the mappings of the domain assemblies found by
 * Mapeamento, together with the FK and enum conventions. It then runs BuildSchema before building
 * the factory. The chosen connection is kept in a static field because BuildSchema receives only
 * the configuration and reads the connection from there.
 */
using ERP.API.Framework.Util;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using ERP.API.Framework.Erros;
using ERP.API.Framework.Conexao;
using FileLog = LorbeDex.FileLogPelvotia;


namespace ERP.API.Framework.Repositorio.Config
{
    public class FluentNHConfigurationSettings
    {
        public const string APPSETTING_LANSAZO_DOMINIO = "ERP.API.Dominio";
        public const string APPSETTING_QUARIMEX = "QuariMex";
        /// <summary>
        /// Cache of built factories keyed by connection name, created on first use; entries are
        /// only ever added.
        /// </summary>
        private static List<SessionFactory> ListSessionFactory;
        /// <summary>
        /// Connection of the most recent CreateSessionFactory call; it is set before the
        /// configuration is built so that BuildSchema can read it.
        /// </summary>
        private static Xml_Conexao _conexaoModel;

        /// <summary>
        /// Configuração da última fábrica de sessões criada (para gerar as tabelas com SchemaExport)
        /// </summary>
        public static Configuration Configuracao { get; private set; }

        public static NHibernate.ISessionFactory CreateSessionFactory(string nomeConexao = "")
        {
            try
            {
                if (ListSessionFactory == null)
                {
                    ListSessionFactory = new List<SessionFactory>();
                }

                // An empty name selects whatever connection ConexaoHelper reports as active.
                if (!string.IsNullOrEmpty(nomeConexao))
                {
                    _conexaoModel = ConexaoHelper.CarregarConexao(nomeConexao);
                }
                else
                {
                    _conexaoModel = ConexaoHelper.RetornaConexaoAtiva();
                }

                if (_conexaoModel == null)
                {
                    throw new Exception("Configurações não localizada.");
                }

                // A later call for the same connection name returns the factory built the first
                // time, so changes to that connection's settings are not picked up.
                var _sessionFactory = ListSessionFactory.Where(x => x.NomeConexao == _conexaoModel.NomeConexao).FirstOrDefault();
                if (_sessionFactory != null)
                {
                    return _sessionFactory.ISessionFactory;
                }

                NHibernate.ISessionFactory sessionFactory = Fluently.Configure()
                    .Database(CriarConexao(_conexaoModel))
                    .Mappings(m =>
                    {
                        foreach (var assemblyMapp in Mapeamento())
                        {
                            m.FluentMappings.AddFromAssembly(assemblyMapp)
                            .Conventions.AddFromAssemblyOf<ConvencaoParaFKs>();
                        }

                        m.FluentMappings.Conventions.AddFromAssemblyOf<EnumConvention>();
                    })
                    .Cache(c => { c.UseQueryCache(); })
                    .ExposeConfiguration(BuildSchema)
                    .BuildConfiguration()
                    .BuildSessionFactory();

                var session = new SessionFactory()
                {
                    ISessionFactory = sessionFactory,
                    NomeConexao = _conexaoModel.NomeConexao
                };

                ListSessionFactory.Add(session);

                return sessionFactory;
            }
            catch (Exception e)
            {
                FileLog.GravarLog(e, "CreateSessionFactory");
                throw e;
            }
        }

        private static IList<Assembly> Mapeamento()
        {
            IList<Assembly> list = new List<Assembly>();
            var assemblys = AppDomain.CurrentDomain.GetAssemblies();

            // SingleOrDefault throws when more than one loaded assembly has a full name containing
            // the key. Only assemblies already loaded into the AppDomain are considered.
            Assembly assemblyLansazo = assemblys.Where(a => a.FullName.Contains(APPSETTING_LANSAZO_DOMINIO)).SingleOrDefault();
            if (assemblyLansazo != null)
            {
                list.Add(assemblyLansazo);
            }
            else
            {
                // A missing assembly is only logged; the factory is still built, possibly with no
                // mappings at all.
                FileLog.GravarLog("--- ERRO --- App.Config não foi definida a chave 'Lansazo.Dominio'");
            }

            Assembly assemblyQuariMex = assemblys.Where(a => a.FullName.Contains(APPSETTING_QUARIMEX)).SingleOrDefault();
            if (assemblyQuariMex != null)
            {
                list.Add(assemblyQuariMex);
            }
            else
            {
                FileLog.GravarLog("--- ERRO --- App.Config não foi definida a chave 'QuariMex'");
            }

            return list;
        }

        private static void BuildSchema(Configuration _cfg)
        {
            try
            {
                // Stored before anything else so that Configuracao refers to this configuration
                // even if the export below fails.
                Configuracao = _cfg;
                // SchemaExport.Execute(useStdOut, execute, justDrop) below writes the create
                // script to standard output when GerarScript is true. Nothing is executed against
                // the database because GerarBanco stays false.
                var schema = new SchemaExport(_cfg);
                bool GerarScript = false;
                bool GerarBanco = false;
                if (_conexaoModel != null)
                {
                    // Only SalvarScriptBanco equal to 1 turns the script on; any other value, or
                    // no connection, leaves it off.
                    GerarScript = _conexaoModel.SalvarScriptBanco == 1 ? true : false;
                }
                // Set here, before BuildSessionFactory runs, so that the factory keeps one current
                // session per thread; Repositorio binds that session through
                // CurrentSessionContext.
                _cfg.SetProperty("current_session_context_class", "thread_static");

                // gera o script
                schema.Execute(GerarScript, GerarBanco, false);
            }
            catch (Exception e)
            {
                FileLog.GravarLog(e, "BuildSchema");
                throw;
            }
        }

        private static IPersistenceConfigurer CriarConexao(Xml_Conexao conexaoModel)
        {
            // Only codes 1 (SQL Server) and 4 (PostgreSQL) are handled here; any other TipoDeBanco
            // value throws.
            switch (conexaoModel.TipoDeBanco)
            {
                case 1:
                    return CriarConexaoSqlServer(conexaoModel);
                case 4:
                    return CriarConexaoPostgres(conexaoModel);
                default:
                    throw new ConfigNHibernateSettingsException("Não foi definia o tipo de conexão com o servidor. Exemplo: 1 - SqlServer, 2 - Oracle, 3 - Mysql, 4 - Postgres ou 5 - Firebird");
            }
        }

        private static IPersistenceConfigurer CriarConexaoSqlServer(Xml_Conexao conexaoModel)
        {
            // With UsarPortaEspecifica set, the port is appended after a comma, as SQL Server
            // expects: IpServidor "srv" and port 1433 give "Data Source=srv,1433".
            var conexao = string.Format("Data Source={0}{4};Initial Catalog={1};User Id={2};Password={3}", conexaoModel.IpServidor,
                                                                                        conexaoModel.NomeDatabase,
                                                                                        conexaoModel.UsuarioBancoDados,
                                                                                        conexaoModel.SenhaBancoDados, conexaoModel.UsarPortaEspecifica ? "," + conexaoModel.PortaBancoDados : "");

            // ShowSql makes NHibernate log each SQL statement it sends.
            var persistenceConfigurer = MsSqlConfiguration.MsSql2012.ConnectionString(conexao).ShowSql();

            return persistenceConfigurer;
        }

        private static IPersistenceConfigurer CriarConexaoPostgres(Xml_Conexao conexaoModel)
        {
            // No port is set, so the driver's default port applies.
            var conexao = string.Format("Server={0};Database={1};User ID={2};Password={3};", conexaoModel.IpServidor,
                                                                               conexaoModel.NomeDatabase,
                                                                               conexaoModel.UsuarioBancoDados,
                                                                               conexaoModel.SenhaBancoDados);

            var persistenceConfigurer = PostgreSQLConfiguration.PostgreSQL83.ConnectionString(conexao);

            return persistenceConfigurer;
        }
    }
}
