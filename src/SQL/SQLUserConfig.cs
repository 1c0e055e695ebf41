/*
 * Reads and writes rows of the userconfig table and turns them into UserConfig objects. Each row
 * holds a description, a value and an optional user id. Every public method opens a connection
 * through SQL_Connection.OpenConnection. It runs its MySQL command only when
 * SQL_Connection.DBMS_ACTIVE matches one of the five listed MySQL constants, and otherwise shows a
 * notice and does nothing. The list reads first give each UserConfig a User built from the id
 * alone. After the connection is disposed, they replace that User with the result of SQLUser.Get.
 * Exceptions are caught inside each method, logged to the console and shown in a dialog; the read
 * methods then return null.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Data;

namespace PAP_GoFast_Desktop.SQL {
    /// <summary>
    /// Holds only static members, so no instance is needed and calls share no state here beyond the
    /// constant below and the settings read from SQL_Connection and Settings.
    /// </summary>
    class SQLUserConfig {
        
        /// <summary>
        /// Console tracing runs only when both this constant and Settings.DEBUG_GERAL are true, so
        /// while this stays false every debug block in the class is skipped whatever the global
        /// setting is.
        /// </summary>
        private const bool DEBUG_LOCAL = false;
    
        /// <summary>
        /// Método que recebe parametros de uma entidade a inserir na BD.
        /// </summary>
        /// <param name="UserConfig">Entidade desejada.</param>
        public static void Add(UserConfig UserConfig) {
            // --SE MODO DEBUG ATIVO--
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLUserConfig - add() - <----Iniciar Query---->");
                // Printing DBMS_ACTIVE first shows which switch branch the call is about to take,
                // which matters because the default branch fails quietly apart from a message box.
                Console.WriteLine("Debug: SQLUserConfig - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            // The row-count check below also sits inside this try. A failed connection, a rejected
            // insert or an affected-row count other than one all end in a console line and an
            // error dialog, and Add returns normally in every case.
            try {
                // The using block disposes the connection whether the switch finishes, breaks or
                // throws.
                using (var con = SQL_Connection.OpenConnection()) {
                    // The five MySQL constants share one branch. The connection is cast to
                    // MySqlConnection inside it, so if OpenConnection returned another type the
                    // cast would throw and the catch would report it.
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = ((MySqlConnection)con).CreateCommand()) {
                                cmd.CommandType = CommandType.Text;
                                // ID is not among the inserted columns, so whatever Id the passed
                                // object carries is not written by this statement.
                                cmd.CommandText = "INSERT INTO userconfig(Descri, Value, UserID)VALUES(@descri,@value,@userid);";
                                cmd.Parameters.Add(new MySqlParameter("@descri", UserConfig.Descri));
                                cmd.Parameters.Add(new MySqlParameter("@value", UserConfig.Value));
                                // A config without a User is stored with a NULL UserID. Otherwise
                                // only the user's Id is written, not any other field of the user.
                                if (UserConfig.User == null) {
                                    cmd.Parameters.Add(new MySqlParameter("@userid", DBNull.Value));
                                } else {
                                    cmd.Parameters.Add(new MySqlParameter("@userid", UserConfig.User.Id));
                                }
                                // Exactly one inserted row counts as success. Any other count
                                // throws, and the catch below turns that throw into the error
                                // dialog instead of passing it to the caller.
                                if (cmd.ExecuteNonQuery() != 1) {
                                    throw new System.InvalidProgramException("SQLUserConfig - add() - mysql: ");
                                }
                            }
                            break;
                        // Reached for any DBMS value outside the five MySQL constants: nothing is
                        // inserted, a notice is shown, and the method returns without an
                        // exception.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserConfig - add()", "SQLUserConfig - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            } catch (Exception ex) {
                // ex.ToString() includes the exception type, message and stack trace, and that
                // full text goes both to the console and into the dialog body.
                Console.WriteLine("Erro: SQLUserConfig_mors - add() - \n" + ex.ToString());
                MessageBox.Show("SQLUserConfig - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserConfig - Add() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Método que retorna uma lista de todas as entidades guardadas na BD.
        /// </summary>
        public static List<UserConfig> GetAll() {
            // Starts empty. A DBMS value outside the MySQL cases, or a table with no rows,
            // therefore yields an empty list, while an exception yields null; callers need to
            // handle both outcomes.
            List<UserConfig> tmp = new List<UserConfig>();
            string query = "";
            // --SE MODO DEBUG ATIVO--
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLUserConfig - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserConfig - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try {
                using (var conSQL = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE){
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Despite the name, this returns only the first ten rows. GetAllUnpaged
                            // returns every row, and GetAll(nPag, nItems) returns a chosen window.
                            query = "SELECT * FROM userconfig limit 0, 10;";
                            // Here the command is bound to the open connection by setting
                            // Connection, whereas Add uses CreateCommand. Either way the command
                            // runs on conSQL.
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conSQL;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLUserConfig - getAll() - MYSQL - SQLcommand OK");
                                }
                                // The reader is read to the end and disposed before the user
                                // lookup loop below starts.
                                using (MySqlDataReader reader = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLUserConfig - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    // One UserConfig is produced per row. Descri and Value go
                                    // through ToString, so a NULL in either column becomes an
                                    // empty string rather than null.
                                    while (reader.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLUserConfig - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Value -> " + reader["Value"].ToString());
                                        }
                                        // The object starts with a null User. ID is read with
                                        // GetInt32, so a NULL or non-integer ID throws, and the
                                        // catch turns that into a null result for the whole call.
                                        UserConfig t = new UserConfig(reader.GetInt32(reader.GetOrdinal("ID")), reader["Descri"].ToString(), reader["Value"].ToString(), null);
                                        // Chamar os getAll das entidades singulares aqui:
                                        if (!reader.IsDBNull(reader.GetOrdinal("UserID"))) {
                                            // This User is built from the id alone and serves only
                                            // as a carrier for that id until the loop after the
                                            // reader closes looks up the full record.
                                            t.User = new User(reader.GetInt32(reader.GetOrdinal("UserID")));
                                        }
                                        tmp.Add(t);
                                    }
                                }
                            }
                            break;
                        // The same notice as in Add: no query runs and the empty list created
                        // above is returned, not null.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserConfig - add()", "SQLUserConfig - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // Passo 2.1: Usar os GETALL da class SQLUser para patchar os dados da class UserConfig:
                foreach (UserConfig a in tmp) {
                    // Runs after the using block, so the connection has been disposed before
                    // SQLUser.Get is called. The call is made once per item that has a user; ten
                    // rows pointing to the same user still cause ten calls.
                    if (a.User == null) {
                        //Não tem  DB ligada
                    } else {
                        // Whatever SQLUser.Get returns for that id, including null, becomes the
                        // item's User as is.
                        a.User = SQLUser.Get(a.User.Id);
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine("Erro: SQLUserConfig - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLUserConfig - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserConfig - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Rows already collected are dropped. A failure while reading, or any exception
                // from a user lookup that reaches this catch, makes the whole result null.
                return null;
            }
            return tmp;
        }

        // Query para buscar e não limitar campos a carregar no datagrid
        public static List<UserConfig> GetAllUnpaged() {
            // Same row mapping and user lookup as GetAll, with the only difference in the SQL text
            // below.
            List<UserConfig> tmp = new List<UserConfig>();
            string query = "";
            // --SE MODO DEBUG ATIVO--
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLUserConfig - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserConfig - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try {
                using (var conSQL = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE){
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // No LIMIT, so every row of the table is loaded and SQLUser.Get runs
                            // once for each row that has a user. Both the time and the memory used
                            // grow with the table size.
                            query = "SELECT * FROM userconfig;";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conSQL;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLUserConfig - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader reader = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLUserConfig - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (reader.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLUserConfig - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Value -> " + reader["Value"].ToString());
                                        }
                                        UserConfig t = new UserConfig(reader.GetInt32(reader.GetOrdinal("ID")), reader["Descri"].ToString(), reader["Value"].ToString(), null);
                                        // Chamar os getAll das entidades singulares aqui:
                                        if (!reader.IsDBNull(reader.GetOrdinal("UserID"))) {
                                            t.User = new User(reader.GetInt32(reader.GetOrdinal("UserID")));
                                        }
                                        tmp.Add(t);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserConfig - add()", "SQLUserConfig - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // Passo 2.1: Usar os GETALL da class SQLUser para patchar os dados da class UserConfig:
                foreach (UserConfig a in tmp) {
                    // Items without a user keep a null User. The others get the looked-up record,
                    // as in GetAll.
                    if (a.User == null) {
                        //Não tem  DB ligada
                    } else {
                        a.User = SQLUser.Get(a.User.Id);
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine("Erro: SQLUserConfig - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLUserConfig - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserConfig - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // As in the other list reads, any caught exception discards partial results and
                // returns null.
                return null;
            }
            return tmp;
        }

        // Query para obter dados a partir dos limites na config db no datagrid
        public static List<UserConfig> GetAll(int nPag, int nItems) {
            // Mapping, lookup and error handling match GetAll. Only the LIMIT clause differs, and
            // it is built from the two arguments.
            List<UserConfig> tmp = new List<UserConfig>();
            string query = "";
            // --SE MODO DEBUG ATIVO--
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLUserConfig - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserConfig - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try {
                using (var conSQL = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE){
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // nPag fills the offset slot of MySQL's LIMIT offset, count and nItems
                            // fills the count slot, so nPag counts rows. For example, nPag 20 and
                            // nItems 10 give the 21st to the 30th row in whatever order the server
                            // returns, since there is no ORDER BY. GetAll(0, 10) runs the same
                            // query as GetAll(). A negative argument makes MySQL reject the
                            // statement, which ends in the dialog and a null result.
                            query = "SELECT * FROM userconfig limit " + nPag.ToString() + ", " + nItems.ToString() + ";";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conSQL;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLUserConfig - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader reader = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLUserConfig - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (reader.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLUserConfig - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Value -> " + reader["Value"].ToString());
                                        }
                                        UserConfig t = new UserConfig(reader.GetInt32(reader.GetOrdinal("ID")), reader["Descri"].ToString(), reader["Value"].ToString(), null);
                                        // Chamar os getAll das entidades singulares aqui:
                                        if (!reader.IsDBNull(reader.GetOrdinal("UserID"))) {
                                            t.User = new User(reader.GetInt32(reader.GetOrdinal("UserID")));
                                        }
                                        tmp.Add(t);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserConfig - add()", "SQLUserConfig - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // Passo 2.1: Usar os GETALL da class SQLUser para patchar os dados da class UserConfig:
                foreach (UserConfig a in tmp) {
                    // Runs once per returned item, so a page of nItems rows causes at most nItems
                    // calls to SQLUser.Get.
                    if (a.User == null) {
                        //Não tem  DB ligada
                    } else {
                        a.User = SQLUser.Get(a.User.Id);
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine("Erro: SQLUserConfig - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLUserConfig - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserConfig - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Null here means the page could not be read. An empty list means the offset is
                // past the last row or the DBMS branch did not match.
                return null;
            }
            return tmp;
        }

        /// <summary>
        /// Método que retorna uma lista de entidades guardadas na BD, filtradas por gamas de valores
        /// do nome do utilizador, da descrição e do valor;
        /// Resultados ordenados pelo nome do utilizador.
        /// </summary>
        /// <param name="coluninit">Valor inferior do nome do utilizador.</param>
        /// <param name="colunfinal">Valor superior do nome do utilizador.</param>
        /// <param name="coluninit2">Valor inferior da descrição.</param>
        /// <param name="colunfinal2">Valor superior da descrição.</param>
        /// <param name="coluninit3">Valor inferior do valor.</param>
        /// <param name="colunfinal3">Valor superior do valor.</param>
        public static List<UserConfig> GetAllFiltro(string coluninit,string colunfinal, string coluninit2,string colunfinal2, string coluninit3,string colunfinal3) {
            // Filters by three inclusive string ranges at once: user name, description and value.
            // All three must hold for a row to be returned.
            List<UserConfig> tmp = new List<UserConfig>();
            string query = "";
            // --SE MODO DEBUG ATIVO--
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLUserConfig - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserConfig - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try {
                using (var conSQL = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE){
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The WHERE condition joins userconfig to user, so configs whose
                            // UserID is NULL or matches no user row are never returned. Every
                            // BETWEEN is inclusive at both ends and compares with the string
                            // parameters, and rows come back sorted by user name ascending.
                            query = "SELECT userconfig.ID, userconfig.UserID, userconfig.Descri, userconfig.Value " +
                                    "FROM userconfig, user " +
                                    "Where userconfig.UserID = user.ID and user.Name between @coluninit and @colunfinal " +
                                    "and userconfig.Descri between @coluninit2 and @colunfinal2 " +
                                    "and userconfig.Value between @coluninit3 and @colunfinal3 " +
                                    "Order by user.Name asc;";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conSQL;
                                // Lower bounds are passed unchanged, so a lower bound of 'B'
                                // excludes names starting with 'A' but includes 'B' itself.
                                cmd.Parameters.Add(new MySqlParameter("@coluninit", coluninit));
                                // Appending '~' lifts each upper bound so that values beginning
                                // with it still fall inside the range, wherever '~' sorts after
                                // letters and digits, as it does in ASCII. With bounds 'A' and
                                // 'C', 'Carlos' is below 'C~' and is returned, whereas a bare 'C'
                                // bound would leave it out. Empty lower and upper bounds give the
                                // range '' to '~'.
                                cmd.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal + "~"));
                                cmd.Parameters.Add(new MySqlParameter("@coluninit2", coluninit2));
                                // The same widening applies to the description's upper bound.
                                cmd.Parameters.Add(new MySqlParameter("@colunfinal2", colunfinal2 + "~"));
                                cmd.Parameters.Add(new MySqlParameter("@coluninit3", coluninit3));
                                // The same widening applies to the value's upper bound, and the
                                // value is compared as text, so '10' sorts before '9'.
                                cmd.Parameters.Add(new MySqlParameter("@colunfinal3", colunfinal3 + "~"));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLUserConfig - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader reader = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLUserConfig - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (reader.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLUserConfig - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Value -> " + reader["Value"].ToString());
                                        }
                                        // Items are added in reader order, which is the ORDER BY
                                        // user.Name order, and the lookup loop below keeps that
                                        // order.
                                        UserConfig t = new UserConfig(reader.GetInt32(reader.GetOrdinal("ID")), reader["Descri"].ToString(), reader["Value"].ToString(), null);
                                        // Chamar os getAll das entidades singulares aqui:
                                        if (!reader.IsDBNull(reader.GetOrdinal("UserID"))) {
                                            t.User = new User(reader.GetInt32(reader.GetOrdinal("UserID")));
                                        }
                                        tmp.Add(t);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserConfig - add()", "SQLUserConfig - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // Passo 2.1: Usar os GETALL da class SQLUser para patchar os dados da class UserConfig:
                foreach (UserConfig a in tmp) {
                    // Because of the join, every item here has a UserID that matched a user row,
                    // so each one leads to a SQLUser.Get call.
                    if (a.User == null) {
                        //Não tem  DB ligada
                    } else {
                        a.User = SQLUser.Get(a.User.Id);
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine("Erro: SQLUserConfig - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLUserConfig - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserConfig - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // A failed filter query returns null, while a query with no matching rows returns
                // an empty list.
                return null;
            }
            return tmp;
        }

        /// <summary>
        /// Método que retorna uma entidade específica através do seu identificador (id).
        /// </summary>
        /// <param name="id">Identificador da entidade.</param>
        public static UserConfig Get(int id) {
            // Stays null when no row matches, when the DBMS branch is not a MySQL one, and after
            // an error, so a null result does not say which of these happened.
            UserConfig tmp = null;
            // --SE MODO DEBUG ATIVO--
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLUserConfig - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserConfig - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try {
                using (var con = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)con;
                                // Only the first row returned is read. Any further rows with the
                                // same Id would be ignored.
                                cmd.CommandText = "SELECT * FROM userconfig where Id=@Id;";
                                cmd.Parameters.Add(new MySqlParameter("@id", id));
                                using (var reader = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLUserConfig - get() - MYSQL - DATAREADER CRIADO");
                                    }
                                    // With no matching row this is false, and tmp keeps its null
                                    // value.
                                    if (reader.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLUserConfig - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Value -> " + reader["Value"].ToString());
                                            Console.WriteLine("UserID -> " + reader.GetInt32(reader.GetOrdinal("UserID")).ToString());
                                        }
                                        // Descri and Value pass through ToString here too, so NULL
                                        // columns become empty strings.
                                        tmp = new UserConfig(reader.GetInt32(reader.GetOrdinal("ID")), reader["Descri"].ToString(), reader["Value"].ToString(), null);
                                        // Chamar os getAll das entidades singulares aqui:
                                        if (!reader.IsDBNull(reader.GetOrdinal("UserID"))) {
                                            // Unlike the list reads, Get never calls SQLUser.Get.
                                            // The returned object's User, when present, is only
                                            // the one built here from the id.
                                            tmp.User = new User(reader.GetInt32(reader.GetOrdinal("UserID")));
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserConfig - add()", "SQLUserConfig - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine("Erro: SQLUserConfig - get() - \n" + ex.ToString());
                MessageBox.Show("SQLUserConfig - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserConfig - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Null on error, the same value as for a missing row.
                return null;
            }
            return tmp;
        }
        
        /// <summary>
        /// Método que recebe parametros de uma entidade a atualizar na BD.
        /// </summary>
        /// <param name="UserConfig">Entidade desejada.</param>
        public static void Set(UserConfig UserConfig) {
            // --SE MODO DEBUG ATIVO--
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLUserConfig - set() - <----Iniciar Query---->");
                // Shows which switch branch the update will take before the connection is opened.
                Console.WriteLine("Debug: SQLUserConfig - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try {
                using (var con = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE){
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = ((MySqlConnection)con).CreateCommand()) {
                                cmd.CommandType = CommandType.Text;
                                // All three columns are overwritten from the object, and the row
                                // is chosen by UserConfig.Id. Saving an object whose User is null
                                // therefore clears the stored UserID.
                                cmd.CommandText = "UPDATE userconfig SET " +
                                                    " Descri = @descri, Value = @value, UserID = @userid " +
                                                    "WHERE Id = @id;";
                                cmd.Parameters.Add(new MySqlParameter("@id", UserConfig.Id));
                                cmd.Parameters.Add(new MySqlParameter("@descri", UserConfig.Descri));
                                cmd.Parameters.Add(new MySqlParameter("@value", UserConfig.Value));
                                // Same NULL handling as in Add, so a config moved to no user is
                                // stored with a NULL UserID.
                                if (UserConfig.User == null) {
                                    cmd.Parameters.Add(new MySqlParameter("@userid", DBNull.Value));
                                } else {
                                    cmd.Parameters.Add(new MySqlParameter("@userid", UserConfig.User.Id));
                                }
                                // An Id with no matching row updates zero rows, which throws here
                                // and ends in the error dialog. Set still returns normally, as Add
                                // does.
                                if (cmd.ExecuteNonQuery() != 1) {
                                    throw new System.InvalidProgramException("SQLUserConfig - set() - mysql: ");
                                }
                            }
                            break;
                        default:
                            // No update runs for a DBMS value outside the MySQL cases; only this
                            // notice appears.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserConfig - add()", "SQLUserConfig - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine("Erro: SQLUserConfig - set() - \n" + ex.ToString());
                // The caller is not told about the failure. It only sees the dialog.
                MessageBox.Show("SQLUserConfig - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserConfig - Set() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Método que recebe parametros de uma entidade a remover da BD.
        /// </summary>
        /// <param name="UserConfig">Entidade desejada.</param>
        public static void Del(UserConfig UserConfig) {
            // --SE MODO DEBUG ATIVO--
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLUserConfig - del() - <----Iniciar Query---->");
                // Shows which branch the delete will take before anything is opened.
                Console.WriteLine("Debug: SQLUserConfig - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try {
                using (var con = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = ((MySqlConnection)con).CreateCommand()) {
                                cmd.CommandType = CommandType.Text;
                                // Only the Id of the passed object is used, so its other fields do
                                // not matter for the delete.
                                cmd.CommandText = "DELETE FROM userconfig WHERE Id=@id;";
                                cmd.Parameters.Add(new MySqlParameter("@id", UserConfig.Id));
                                // Deleting an Id that is not there, for example one already
                                // deleted, affects zero rows and ends in the error dialog instead
                                // of passing silently.
                                if (cmd.ExecuteNonQuery() != 1) {
                                    throw new System.InvalidProgramException("SQLUserConfig - del() - mysql: ");
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserConfig - add()", "SQLUserConfig - Del() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            } catch (Exception ex) {
                // As in Set, the failure stays inside the method and is reported only through the
                // console and the dialog.
                Console.WriteLine("Erro: SQLUserConfig - del() - \n" + ex.ToString());
                MessageBox.Show("SQLUserConfig - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserConfig - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }    
    }
}
