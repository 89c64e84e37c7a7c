/*
 * Builds the NHibernate session factory from the active connection settings returned by
 * ConexaoHelper. CreateSessionFactory stores those settings in a static field. It picks the driver
 * and connection string through CriarConexao and loads mappings from the assemblies that
 * Mapeamento lists from AppSettings. BuildSchema then adjusts the configuration before the factory
 * is built. BuildSchema reads the same static field, so it depends on CreateSessionFactory having
 * set it earlier in the same build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.Tool.hbm2ddl;
using Lansazo.Framework.Conexao;
using Lansazo.Framework.Util;
using System.Configuration;
using Lansazo.Domain.Enumeracoes;
using FileLog = LorbeDex.FileLogPelvotia;

namespace Lansazo.Framework.Repositorio.Config
{
    public class FluentNHConfigurationSettings
    {
        /// <summary>
        /// Each key names an AppSettings entry that holds an assembly name; the first two are also
        /// the text searched for in the names of loaded assemblies.
        /// </summary>
        public const string APPSETTING_LANSAZO_DOMINIO = "Lansazo.Dominio";
        public const string APPSETTING_LANSAZO_PDV_DOMINIO = "LansazoPdv.Dominio";
        public const string APPSETTING_QUARIMEX = "QuariMex";

        /// <summary>
        /// Shared by CreateSessionFactory and BuildSchema, and overwritten on every factory build.
        /// </summary>
        private static Xml_Conexao _conexaoModel;

        public static ISessionFactory CreateSessionFactory()
        {
            try
            {
                // A null active connection stops the build with ConfigNHibernateSettingsException,
                // which the catch below logs and rethrows.
                _conexaoModel = ConexaoHelper.RetornaConexaoAtiva();
                if (_conexaoModel == null)
                    throw new ConfigNHibernateSettingsException("Configurações não localizada.");

                // The chain runs in order: database, mappings, query cache, then BuildSchema
                // through ExposeConfiguration. All of this happens before BuildSessionFactory, so
                // property changes made in BuildSchema reach the factory.
                return Fluently.Configure()
                    .Database(CriarConexao(_conexaoModel))
                    .Mappings(m =>
                                  {
                                      foreach (var assembly in Mapeamento())
                                      {
                                          // Each listed assembly is loaded by name, and
                                          // Assembly.Load throws if it cannot be found. The
                                          // conventions from the assembly of ConvencaoParaFKs are
                                          // added again on every pass of the loop.
                                          m.FluentMappings
                                              .AddFromAssembly(Assembly.Load(assembly))
                                              .Conventions
                                              .AddFromAssemblyOf<ConvencaoParaFKs>();                                         
                                      }
                                      

                                      // Added once after the loop, so the enum convention is
                                      // registered even when Mapeamento returns no assembly.
                                      m.FluentMappings.Conventions.AddFromAssemblyOf<EnumConvention>();

                                  })
                    .Cache(c => c.UseQueryCache())
                    .ExposeConfiguration(BuildSchema)
                    .BuildConfiguration()
                    .BuildSessionFactory();
            }
            catch (Exception ex)
            {
                FileLog.GravarLog(ex, "CreateSessionFactory");
                throw ex;
            }

        }

        /// <summary>
        /// Builds the list of mapping assembly names. The two domain keys are read only when a
        /// matching assembly is already loaded in the AppDomain, while the QuariMex key is always
        /// read. A missing or empty key is logged and skipped, not thrown.
        /// </summary>
        private static IList<String> Mapeamento()
        {
            IList<string> mappigToLoad = new List<string>();

            //Dominio Lansazo
            var allAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            // SingleOrDefault throws if more than one loaded assembly name contains the key, and
            // that exception makes CreateSessionFactory log and rethrow.
            if (allAssemblies.Where(a => a.FullName.Contains(APPSETTING_LANSAZO_DOMINIO)).SingleOrDefault() != null)
            {
                string nomeDominioLansazo = ConfigurationManager.AppSettings[APPSETTING_LANSAZO_DOMINIO];
                if (!string.IsNullOrEmpty(nomeDominioLansazo))
                {
                    mappigToLoad.Add(nomeDominioLansazo);
                }
                else
                {
                    FileLog.GravarLog("--- ERRO --- App.Config não foi definida a chave 'Lansazo.Dominio'");
                }
            }

            //Dominio LansazoPdv
            if (allAssemblies.Where(a => a.FullName.Contains(APPSETTING_LANSAZO_PDV_DOMINIO)).SingleOrDefault() != null)
            {
                string nomeDominioPdv = ConfigurationManager.AppSettings[APPSETTING_LANSAZO_PDV_DOMINIO];
                if (!string.IsNullOrEmpty(nomeDominioPdv))
                {
                    mappigToLoad.Add(nomeDominioPdv);
                }
                else
                {
                    FileLog.GravarLog("--- ERRO --- App.Config não foi definida a chave 'LansazoPdv.Dominio'");
                }
            }

            string dominioQuariMex = ConfigurationManager.AppSettings[APPSETTING_QUARIMEX];
            if (!string.IsNullOrEmpty(dominioQuariMex))
            {
                mappigToLoad.Add(dominioQuariMex);
            }
            else
            {
                FileLog.GravarLog("--- ERRO --- App.Config não foi definida a chave 'QuariMex'");
            }

            return mappigToLoad;

        }

        private static void BuildSchema(NHibernate.Cfg.Configuration _cfg)
        {
            try
            {
                var export = new SchemaExport(_cfg);
                // With createDB false as the execute argument, SchemaExport runs no DDL against
                // the database. salvaScript is true only when SalvarScriptBanco is 1, and it
                // decides whether the generated script is written out.
                var createDB = false;
                var salvaScript = false;

                if (_conexaoModel != null)
                {
                    salvaScript = _conexaoModel.SalvarScriptBanco == 1;
                }

                // These are set here because this runs before BuildSessionFactory. Commands get a
                // 600-second timeout, and thread_static gives each thread its own current session,
                // which Repositorio.RepositorioSession relies on for Bind and GetCurrentSession.
                _cfg.SetProperty("command_timeout", "600");
                _cfg.SetProperty("current_session_context_class", "thread_static");

                export.Execute(salvaScript, createDB, false);
            }
            catch (Exception ex)
            {
                FileLog.GravarLog(ex, "BuildSchema");
                throw;
            }
        }

        private static IPersistenceConfigurer CriarConexao(Xml_Conexao conexaoModel)
        {
            // Maps the configured database type to its configurer; Sqlite and any unlisted value
            // throw ConfigNHibernateSettingsException.
            switch (conexaoModel.TipoDeBanco)
            {
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.SqlServer:
                    return CriarConexaoSqlServer(conexaoModel);

                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Oracle:
                    return CriarConexaoOracle(conexaoModel);

                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Mysql:
                    return CriarConexaoMySql(conexaoModel);

                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Postgres:
                    return CriarConexaoPostgres(conexaoModel);

                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Firebird:
                    return CriarConexaoFireBird(conexaoModel);

                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Sqlite:
                default:
                    throw new ConfigNHibernateSettingsException("Não foi definia o tipo de conexão com o servidor. Exemplo: 1 - SqlServer, 2 - Oracle, 3 - Mysql, 4 - Postgres ou 5 - Firebird");
            }
        }

        private static IPersistenceConfigurer CriarConexaoSqlServer(Xml_Conexao conexaoModel)
        {
            // Placeholder {4} appends the port after a comma only when UsarPortaEspecifica is set.
            // For server dbhost and port 1433 this gives Data Source=dbhost,1433; otherwise it
            // gives Data Source=dbhost.
            var connectionString = string.Format(
                     "Data Source={0}{4};Initial Catalog={1};User Id={2};Password={3}"
                     , conexaoModel.IpServidor, conexaoModel.NomeDatabase, conexaoModel.UsuarioBancoDados, conexaoModel.SenhaBancoDados
                     , conexaoModel.UsarPortaEspecifica ? ","+conexaoModel.PortaBancoDados : "");

            // Only the SQL Server configurer enables ShowSql, which writes the generated SQL to
            // the console.
            return MsSqlConfiguration.MsSql2008
                .ConnectionString(connectionString)
                .ShowSql();
        }

        private static IPersistenceConfigurer CriarConexaoOracle(Xml_Conexao conexaoModel)
        {
            // Data Source uses the host/name form, with NomeDatabase as the part after the slash.
            var connectionString = string.Format(
                     "User ID={0};Password={1};Data Source={2}/{3}"
                     ,conexaoModel.UsuarioBancoDados,conexaoModel.SenhaBancoDados,conexaoModel.IpServidor,conexaoModel.NomeDatabase);

            return OracleDataClientConfiguration.Oracle10
                .ConnectionString(connectionString);
        }

        private static IPersistenceConfigurer CriarConexaoMySql(Xml_Conexao conexaoModel)
        {
            var connectionString = string.Format("Database={0};Data Source={1};User Id={2};Password={3}"
                                                 , conexaoModel.NomeDatabase, conexaoModel.IpServidor,
                                                 conexaoModel.UsuarioBancoDados, conexaoModel.SenhaBancoDados);

            return MySQLConfiguration.Standard
                .ConnectionString(connectionString);
        }

        private static IPersistenceConfigurer CriarConexaoPostgres(Xml_Conexao conexaoModel)
        {
            var connectionString = string.Format("Server={0};Database={1};User ID={2};Password={3};"
                                                 , conexaoModel.IpServidor, conexaoModel.NomeDatabase,
                                                 conexaoModel.UsuarioBancoDados, conexaoModel.SenhaBancoDados);

            return PostgreSQLConfiguration.PostgreSQL83
                .ConnectionString(connectionString);
        }

        private static IPersistenceConfigurer CriarConexaoFireBird(Xml_Conexao conexaoModel)
        {
            var connectionString = string.Format("Database={0};Server={1};User={2};Password={3}"
                                                 , conexaoModel.NomeDatabase, conexaoModel.IpServidor,
                                                 conexaoModel.UsuarioBancoDados, conexaoModel.SenhaBancoDados);

            return new FirebirdConfiguration()
                .ConnectionString(connectionString);
        }

    }
}
