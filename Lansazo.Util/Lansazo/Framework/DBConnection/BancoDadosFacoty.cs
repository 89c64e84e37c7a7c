/*
 * Builds IBancoDados instances backed by BancoDadosSQL. One method reads host, database and
 * credentials from a config file. The overloads pass explicit parameters or a whole connection
 * string straight to the matching BancoDadosSQL constructor.
 */
using System.IO;
using System.Reflection;

namespace Lansazo.Framework.DBConnection
{
    public class BancoDadosFacoty
    {
        /// <summary>
        /// The config file is looked up as "Calsafen.config" in the folder of the executing
        /// assembly, not in the current working directory.
        /// </summary>
        public static IBancoDados CriarConexaoZalvitra()
        {
            var connectionHelper = new DBConnectionHelper(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                + "\\Calsafen.config");

            // The port is fixed at 1433 and usarPorta is passed as false.
            return new BancoDadosSQL(connectionHelper.Host, connectionHelper.NomeDatabase, connectionHelper.Usuario,
                connectionHelper.Senha, 1433, false);
        }

        /// <summary>
        /// The arguments are forwarded unchanged, with no checks at this level.
        /// </summary>
        public static IBancoDados CriarBancoSQLServer(string ipServidor, string nomeDatabase, string usuarioBancoDados, string senhaBancoDados,
            int portaBancoDados, bool usarPorta)
        {
            return new BancoDadosSQL(ipServidor, nomeDatabase, usuarioBancoDados, senhaBancoDados, portaBancoDados, usarPorta);
        }

        public static IBancoDados CriarBancoSQLServer(string ipServidor, string nomeDatabase, int portaBancoDados, bool conexaoConfiavel)
        {
            return new BancoDadosSQL(ipServidor, nomeDatabase, portaBancoDados, conexaoConfiavel);
        }

        public static IBancoDados CriarBancoSQLServer(string connString)
        {
            return new BancoDadosSQL(connString);
        }

    }
}
