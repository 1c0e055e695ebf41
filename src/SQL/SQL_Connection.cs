/*
 * Keeps one shared MySQL connection for the application and chooses its server from DBMS_ACTIVE.
 * OpenConnection first closes any connection already held, then opens a new one for the active
 * choice and returns it. Callers therefore share a single object, and a later OpenConnection
 * closes what an earlier caller received. On failure it shows an error box, keeps the exception
 * message in ClipboardText and sets DBMS_ACTIVE to DBMS_NULL. The constants are operation codes
 * passed to edit and list windows, and ValueOrDBNull turns missing values into DBNull.Value.
 */
namespace PAP_GoFast_Desktop.SQL
{
    internal static class SQL_Connection
    {
        private static readonly bool DEBUG_LOCAL = false;

        #region Atributos Estáticos

        #region SQL Constants

        /// <summary>
        /// Operation codes 1 to 16 are distinct plain ints, and nothing here checks that a caller
        /// passes one of them.
        /// </summary>
        public const int SQL_INSERT = 1;
        public const int SQL_UPDATE = 2;
        public const int SQL_DELETE = 3;
        public const int SQL_Lista = 4;
        public const int SQL_ListaRC = 5;
        public const int SQL_ListaRE = 6;
        public const int SQL_ListaURC = 7;
        public const int SQL_ListaURE = 8;
        public const int SQL_ListaFC = 9;
        public const int SQL_ListaFE = 10;
        public const int SQL_ListaUC = 11;
        public const int SQL_ListaUNE = 12;
        public const int SQL_ListaUNC = 13;
        public const int SQL_ListaEV = 14;
        public const int SQL_ListaOC = 15;
        public const int SQL_ListaOE = 16;

        #endregion SQL Constants

        #region DBMS Variables

        /// <summary>
        /// DBMS_NULL (0) matches no case in OpenConnection, so while it is active OpenConnection
        /// returns null without trying to connect or showing a message.
        /// </summary>
        public const int DBMS_NULL = 0;

        public const int DBMS_MYSQLLocalCasa = 1;
        public const int DBMS_MYSQLLocalEscola = 2;
        public const int DBMS_MYSQLEscola = 3;
        public const int DBMS_MYSQLEscolaE = 4;
        /// <summary>
        /// An unset or non-numeric GOFAST_DBMS leaves DBMS_ACTIVE at this value, 5; a number such
        /// as 7 is stored as it is and then matches no case.
        /// </summary>
        public const int DBMS_MYSQLIberweb = 5;

        /// <summary>
        /// Chooses which connection string OpenConnection uses; the setting GOFAST_DBMS (an
        /// environment variable, 1 to 5) picks it at start. It is reset to DBMS_NULL after a
        /// failed open.
        /// </summary>
        public static int DBMS_ACTIVE { get; set; } =
                int.TryParse(System.Environment.GetEnvironmentVariable("GOFAST_DBMS"), out int dbms) ? dbms : DBMS_MYSQLIberweb;

        #endregion DBMS Variables

        #region Debug Variables

        /// <summary>
        /// OpenConnection sets this to the exception message after a failed open, and nothing here
        /// clears it after a later success.
        /// </summary>
        public static string ClipboardText { get; set; } = null;

        #endregion Debug Variables

        #endregion Atributos Estáticos

        #region Atributos

        #region DBMS Connection Objects

        /// <summary>
        /// The single connection this class holds; OpenConnection replaces it and
        /// CloseAllConnections closes and clears it.
        /// </summary>
        private static MySql.Data.MySqlClient.MySqlConnection ConnectorToMysql { get; set; } = null;

        #endregion DBMS Connection Objects

        #region DBMS SQL Connection Strings

        private static string SqlConnStringMySqlLocalCasa { get; set; } =
                "server=localhost; database=gofast_main; user id=root; password=<password>; sslMode=none";

        private static string SqlConnStringMySqlLocalEscola { get; set; } =
                "server=localhost; database=gofast_pap; user id=root; password=<password>; sslMode=none";

        /// <summary>
        /// Used for DBMS_MYSQLIberweb; the two Dalmefen strings below serve DBMS_MYSQLEscola and
        /// DBMS_MYSQLEscolaE, so the names do not line up with the constants.
        /// </summary>
        private static string SqlConnStringMySqlIsp { get; set; } =
                "server=203.0.113.10; database=gofast_main; user id=gofast_user; password=<password>; sslMode=Required";

        private static string SqlConnStringMySqlDalmefen { get; set; } =
                "server=203.0.113.20; database=gofast_school; user id=gofast_school_user; password=<password>; sslMode=Required";

        private static string SqlConnStringMySqlDalmefenEscola { get; set; } =
                "server=10.114.169.2; database=gofast_school; user id=gofast_school_user; password=<password>; sslMode=Required";

        /// <summary>
        /// The setting GOFAST_CONNECTION (an environment variable) replaces the connection string of
        /// every server above, so whichever is active connects to the server it names.
        /// </summary>
        static SQL_Connection()
        {
            // Static property initializers run before this body, so the override here replaces the
            // literal strings above before any member is used.
            string setting = System.Environment.GetEnvironmentVariable("GOFAST_CONNECTION");
            if (setting != null)
                SqlConnStringMySqlLocalCasa = SqlConnStringMySqlLocalEscola = SqlConnStringMySqlIsp =
                    SqlConnStringMySqlDalmefen = SqlConnStringMySqlDalmefenEscola = setting;
        }

        #endregion DBMS SQL Connection Strings

        #endregion Atributos

        #region Métodos

        #region DBMS Connection

        public static System.Data.Common.DbConnection OpenConnection()
        {
            // Closing first keeps at most one connection open; any DbConnection returned earlier
            // is this same object and is closed here too.
            CloseAllConnections();
            System.Data.Common.DbConnection conn = null;      
            try
            {
                // Each case opens at once, so an unreachable server or bad credentials throws into
                // the catch below rather than failing at first query.
                switch (DBMS_ACTIVE)
                {
                    case DBMS_MYSQLLocalCasa:
                        ConnectorToMysql = new MySql.Data.MySqlClient.MySqlConnection(SqlConnStringMySqlLocalCasa);
                        ConnectorToMysql.Open();
                        conn = ConnectorToMysql;
                        break;
                    case DBMS_MYSQLLocalEscola:
                        ConnectorToMysql = new MySql.Data.MySqlClient.MySqlConnection(SqlConnStringMySqlLocalEscola);
                        ConnectorToMysql.Open();
                        conn = ConnectorToMysql;
                        break;
                    case DBMS_MYSQLEscola:
                        ConnectorToMysql = new MySql.Data.MySqlClient.MySqlConnection(SqlConnStringMySqlDalmefen);
                        ConnectorToMysql.Open();
                        conn = ConnectorToMysql;
                        break;
                    case DBMS_MYSQLEscolaE:
                        ConnectorToMysql = new MySql.Data.MySqlClient.MySqlConnection(SqlConnStringMySqlDalmefenEscola);
                        ConnectorToMysql.Open();
                        conn = ConnectorToMysql;
                        break;
                    case DBMS_MYSQLIberweb:
                        ConnectorToMysql = new MySql.Data.MySqlClient.MySqlConnection(SqlConnStringMySqlIsp);
                        ConnectorToMysql.Open();
                        conn = ConnectorToMysql;
                        break;
                    // Any other value, including DBMS_NULL, leaves conn null, so the method
                    // returns null without showing a message.
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                string msg = "Não foi possível ligar à base de dados.\nContacte o Administrador do Sistema Informático.";

                if (System.Windows.MessageBox.Show(msg, "DBMS NÃO DISPONÍVEL", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error) == System.Windows.MessageBoxResult.OK)
                {
                    // Only the message text is kept, not the stack trace or inner exception.
                    ClipboardText = ex.Message;
                }
                // Resetting to DBMS_NULL makes later calls return null at once, with no new
                // attempt or error box, until DBMS_ACTIVE is set again.
                DBMS_ACTIVE = DBMS_NULL;
                return null;
            }

            return conn;
        }

        public static void CloseAllConnections()
        {
            if (ConnectorToMysql != null)
            {
                // The connection is closed before the reference is dropped, so it is released now
                // rather than left open on an object nothing can reach.
                ConnectorToMysql.Close();
                ConnectorToMysql = null;
            }
        }

        #endregion DBMS Connection

        #region SQL Functions

        /// <summary>
        /// Treats -1 as absent just like null: ValueOrDBNull(-1) and ValueOrDBNull(null) both give
        /// DBNull.Value, while ValueOrDBNull(0) returns 0.
        /// </summary>
        public static object ValueOrDBNull(int? val)
        {
            if (val == null) return System.DBNull.Value;
            else if (val == -1) return System.DBNull.Value;
            else return val;
        }

        /// <summary>
        /// A non-null object passes through unchanged, so an int already boxed as object keeps -1;
        /// only the int? overload maps -1 to DBNull.Value.
        /// </summary>
        public static object ValueOrDBNull(object val)
        {
            if (val == null) return System.DBNull.Value;
            else return val;
        }

        #endregion SQL Functions

        #endregion Métodos
    }
}
