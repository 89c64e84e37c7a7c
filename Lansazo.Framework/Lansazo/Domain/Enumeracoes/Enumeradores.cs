namespace Lansazo.Domain.Enumeracoes
{
    public class Enumeradores
    {
        /// <summary>
        /// Tipo de banco de dados da conexão (Xml_Conexao.TipoDeBanco, inteiro).
        /// </summary>
        public static class TipoDeBanco
        {
            /// <summary>
            /// SalvarConexaoAtiva always writes SqlServer (1) to the chosen connection.
            /// </summary>
            public const int SqlServer = 1;
            public const int Oracle = 2;
            public const int Mysql = 3;
            public const int Postgres = 4;
            public const int Firebird = 5;
            public const int Sqlite = 6;
        }
    }
}
