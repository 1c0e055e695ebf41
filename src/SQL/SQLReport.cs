/*
 * Reads and writes rows of the MySQL `report` table and turns them into Report objects for the
 * desktop client. Each public method opens its own connection through
 * SQL_Connection.OpenConnection, checks SQL_Connection.DBMS_ACTIVE, and runs its SQL only when
 * that value is one of the five MySQL constants. Otherwise it shows an information box and does
 * nothing. The list readers build each Report with User and ReportState objects that hold only an
 * id. After the reader and connection are closed, they replace those objects with full ones from
 * SQLUser.Get and SQLReportState.Get. No exception leaves any method: errors go to the console and
 * a message box, and readers then return null.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using MySql.Data.MySqlClient;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Data;



namespace PAP_GoFast_Desktop.SQL {
    /// <summary>
    /// Stateless static data-access class; nothing is cached between calls, so every call costs at
    /// least one fresh connection, and the list readers cost three more lookups per returned row.
    /// </summary>
    class SQLReport {

        /// <summary>
        /// Compile-time switch that, together with Settings.DEBUG_GERAL, gates the Console traces
        /// in every method; because it is a const false the &amp;&amp; short-circuits to false and
        /// the trace blocks never run unless this value is changed and rebuilt.
        /// </summary>
        private const bool DEBUG_LOCAL = false;

        /// <summary>
        /// Inserts one report row built from the Report's Reason, DateReport and the Id of its
        /// UserClient, UserEstafeta and ReportState; the Report's own Id is not sent and is not
        /// updated afterwards, so the caller's object keeps whatever Id it had.
        /// </summary>
        public static void Add(Report Report) {
            // Both flags must be true for the trace; with DEBUG_LOCAL false this block is skipped.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            // Everything, including connection opening and the row-count check below, sits inside
            // this try so that a failure ends as a message box rather than an exception reaching
            // the caller.
            try {
                // The using disposes the connection on every exit path, including the throw below
                // and the default branch that writes nothing.
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    // Only the five MySQL identifiers share one implementation; any other active
                    // DBMS value falls to default and no row is inserted.
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // CreateCommand ties the command to this connection; the cast assumes
                            // OpenConnection returned a MySqlConnection, and if it did not, the
                            // InvalidCastException is handled by the catch at the end.
                            using (MySqlCommand SQL_Command = ((MySqlConnection)sql_conn).CreateCommand()) {
                                SQL_Command.CommandType = CommandType.Text;
                                // Column values travel as parameters, so Reason text with quotes
                                // or other SQL characters is stored as data rather than spliced
                                // into the statement.
                                SQL_Command.CommandText = "INSERT INTO `report`(Reason, DateReport, ClienteID, EstafetaID, ReportStateID)" +
                                                    "VALUES(@Reason,@DateReport,@ClienteID,@EstafetaID,@ReportStateID);";
                                //Parameters:
                                SQL_Command.Parameters.Add(new MySqlParameter("@Reason", Report.Reason));
                                // DateReport is passed as its .NET value and converted by the
                                // MySQL provider, so no date string formatting is involved here.
                                SQL_Command.Parameters.Add(new MySqlParameter("@DateReport", Report.DateReport));
                                // Reads the nested objects' Id properties, so UserClient,
                                // UserEstafeta and ReportState must be non-null; a null one raises
                                // NullReferenceException, which the catch turns into the error box
                                // and nothing is inserted.
                                SQL_Command.Parameters.Add(new MySqlParameter("@ClienteID", Report.UserClient.Id));
                                SQL_Command.Parameters.Add(new MySqlParameter("@EstafetaID", Report.UserEstafeta.Id));
                                SQL_Command.Parameters.Add(new MySqlParameter("@ReportStateID", Report.ReportState.Id));

                                //ExecuteNoQuery -> usado para Insert , Update e Delete --- Retorna o numero de linhas afetadas
                                if (SQL_Command.ExecuteNonQuery() != 1) {
                                    // An INSERT of one VALUES row should touch exactly one row;
                                    // any other count is turned into an exception so the same
                                    // catch reports it, meaning the caller never sees this
                                    // exception itself.
                                    throw new System.InvalidProgramException("SQLReport - add() - mysql: ");
                                }
                            }
                            // Leaves the switch; the using blocks then dispose the command and the
                            // connection in that order.
                            break;
                        default:
                            // Shown when DBMS_ACTIVE is not a MySQL constant; the method then
                            // returns normally without writing, so a caller cannot tell this case
                            // from success except by the box.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - Add() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex) {
                // Full exception text, stack included, goes to the console as well as the dialog
                // below.
                Console.WriteLine("Erro: SQLReport_mors - add() - \n" + ex.ToString());
                // The dialog also carries ex.ToString(), so the user sees the full exception text;
                // the method returns normally after it is closed.
                MessageBox.Show("SQLReport - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - Add() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        
        /////////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////////////////////////////


        public static List<Report> GetAll() {
            //Construtor de lista, que pertencem à classe Report criadas em SQLReport por SELECT na BD
            List<Report> Listreport = new List<Report>();
            // GetAll() returns at most the first nine report rows as the server hands them out,
            // fully populated; it yields an empty list when there are no rows or the DBMS is not
            // handled, and null when anything throws.
            string SQL_Query = "";

            // Trace gate; inactive while DEBUG_LOCAL is false.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            // The try covers both the SELECT and the follow-up lookups, so a failure in either
            // phase discards the partly built list and returns null.
            try {
                // Abrir ligação à Base de Dados
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            //Construção da string com os comandos SQL a executar
                            SQL_Query = "SELECT * FROM `report` limit 0, 9;";

                            // Unlike Add, the command is created standalone and then attached to
                            // the connection; the effect is the same, and both are disposed by
                            // their using blocks.
                            using (MySqlCommand SQLcommand = new MySqlCommand()) {
                                //Atribuir a string à propriedade CommandText do objeto command
                                SQLcommand.CommandText = SQL_Query;
                                SQLcommand.CommandType = CommandType.Text;
                                SQLcommand.Connection = (MySqlConnection)sql_conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - SQLcommand OK"); }

                                //Enviar o pedido à Base de Dados e obter a resposta
                                using (MySqlDataReader reader = SQLcommand.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - DATAREADER CRIADO"); }

                                    // Read advances one row at a time and returns false after the
                                    // last row, so an empty table leaves Listreport empty rather
                                    // than null.
                                    while (reader.Read()) //procura se há registos
                                    {
                                        // These traces call GetOrdinal("DateReport").ToString()
                                        // before GetDateTime; they only run when both debug flags
                                        // are on.
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLReport - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Reason -> " + reader["Reason"].ToString());
                                            Console.WriteLine("DateReport -> " + reader.GetDateTime(reader.GetOrdinal("DateReport").ToString()).ToString());
                                            Console.WriteLine("UserClientID -> " + reader.GetInt32(reader.GetOrdinal("ClienteID")).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("EstafetaID")).ToString());
                                            Console.WriteLine("ReportStateID -> " + reader.GetInt32(reader.GetOrdinal("ReportStateID")).ToString());
                                        }
                                        // Columns are found by name through GetOrdinal, so the
                                        // result set must contain ID, Reason, DateReport,
                                        // ClienteID, EstafetaID and ReportStateID under those
                                        // names; a NULL Reason becomes an empty string, because
                                        // DBNull.ToString returns "". The User and ReportState
                                        // objects are built from the id alone and serve only as
                                        // carriers of that id until the loops below replace them.
                                        Report report = new Report(reader.GetInt32(reader.GetOrdinal("ID")), reader["Reason"].ToString(),
                                            reader.GetDateTime(reader.GetOrdinal("DateReport")), new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))),
                                            new ReportState(reader.GetInt32(reader.GetOrdinal("ReportStateID"))));
                                        // Rows are appended in the order the server returns them;
                                        // with no ORDER BY in the query that order is not fixed by
                                        // this code.
                                        Listreport.Add(report);
                                    }
                                }
                            }
                            // Leaving here closes the reader, command and connection before any
                            // further lookup is made.
                            break;
                        default:
                            // The default branch leaves Listreport empty, so this method then
                            // returns an empty list, not null.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - GetAll() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // Replaces each placeholder client with the object SQLUser.Get returns for its id;
                // this runs after the using block has closed this method's own connection.
                foreach (Report temp in Listreport) {
                    temp.UserClient = SQLUser.Get(temp.UserClient.Id);
                }

                // Same replacement for the courier side, using EstafetaID; one SQLUser.Get call
                // per report, even when several reports share a user.
                foreach (Report temp in Listreport) {
                    temp.UserEstafeta = SQLUser.Get(temp.UserEstafeta.Id);
                }
                // Replaces each placeholder state with the ReportState SQLReportState.Get returns;
                // together with the two loops above, nine rows cost twenty-seven extra lookups.
                foreach (Report temp in Listreport) {
                    temp.ReportState = SQLReportState.Get(temp.ReportState.Id);
                }

            }
            catch (Exception ex) {
                Console.WriteLine("Erro: SQLReport - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLReport - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - GetAll() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                // Any failure, in the SELECT or in a lookup, yields null, so callers must check
                // for null as well as for an empty list.
                return null;
            }
            // Reached with a fully populated list, or an empty one when no rows matched or the
            // DBMS was not handled.
            return Listreport;
        }
        /// <summary>
        /// GetAllUnpaged behaves like GetAll() but its SELECT has no LIMIT, so every row of
        /// `report` is read and each one triggers three follow-up lookups.
        /// </summary>
        public static List<Report> GetAllUnpaged() {
            //Construtor de lista, que pertencem à classe Report criadas em SQLReport por SELECT na BD
            List<Report> Listreport = new List<Report>();
            // Holds the SQL text; it is assigned only inside the MySQL branch.
            string SQL_Query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try {
                // Abrir ligação à Base de Dados
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            //Construção da string com os comandos SQL a executar
                            SQL_Query = "SELECT * FROM `report`;";

                            // Command setup identical to GetAll(); only the query text differs.
                            using (MySqlCommand SQLcommand = new MySqlCommand()) {
                                //Atribuir a string à propriedade CommandText do objeto command
                                SQLcommand.CommandText = SQL_Query;
                                SQLcommand.CommandType = CommandType.Text;
                                SQLcommand.Connection = (MySqlConnection)sql_conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - SQLcommand OK"); }

                                //Enviar o pedido à Base de Dados e obter a resposta
                                using (MySqlDataReader reader = SQLcommand.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - DATAREADER CRIADO"); }

                                    // Reads until the reader is exhausted; there is no upper bound
                                    // on the number of rows collected.
                                    while (reader.Read()) //procura se há registos
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLReport - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Reason -> " + reader["Reason"].ToString());
                                            Console.WriteLine("DateReport -> " + reader.GetDateTime(reader.GetOrdinal("DateReport").ToString()).ToString());
                                            Console.WriteLine("UserClientID -> " + reader.GetInt32(reader.GetOrdinal("ClienteID")).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("EstafetaID")).ToString());
                                            Console.WriteLine("ReportStateID -> " + reader.GetInt32(reader.GetOrdinal("ReportStateID")).ToString());
                                        }
                                        // Same name-based mapping as in GetAll(), with placeholder
                                        // User and ReportState objects that carry only ids.
                                        Report report = new Report(reader.GetInt32(reader.GetOrdinal("ID")), reader["Reason"].ToString(),
                                            reader.GetDateTime(reader.GetOrdinal("DateReport")), new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))),
                                            new ReportState(reader.GetInt32(reader.GetOrdinal("ReportStateID"))));
                                        Listreport.Add(report);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - GetAll() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // Enrichment starts only after the reader loop has finished and the connection is
                // disposed, so every row is read before any lookup is made.
                foreach (Report temp in Listreport) {
                    temp.UserClient = SQLUser.Get(temp.UserClient.Id);
                }

                foreach (Report temp in Listreport) {
                    temp.UserEstafeta = SQLUser.Get(temp.UserEstafeta.Id);
                }
                foreach (Report temp in Listreport) {
                    temp.ReportState = SQLReportState.Get(temp.ReportState.Id);
                }
            }
            catch (Exception ex) {
                Console.WriteLine("Erro: SQLReport - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLReport - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - GetAll() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                // Null on any exception, matching the other list readers.
                return null;
            }
            return Listreport;
        }

        /// <summary>
        /// GetAllList returns reports whose state description lies alphabetically between coluninit
        /// and colunfinal, both ends inclusive, joined to reportstate on ReportStateID; a null
        /// bound is treated as an empty string.
        /// </summary>
        public static List<Report> GetAllList(string coluninit, string colunfinal) {
            //Construtor de lista, que pertencem à classe Report criadas em SQLReport por SELECT na BD
            List<Report> Listreport = new List<Report>();
            // Filled in the MySQL branch with a parameterised join query.
            string SQL_Query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try {
                // Abrir ligação à Base de Dados
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The filter sits in the JOIN's ON clause, which for an INNER JOIN
                            // drops non-matching rows just as a WHERE would. CONCAT(@colunfinal,
                            // '~') stretches the upper bound: with bounds "A" and "C" the test
                            // becomes Descri between 'A' and 'C~', so a description such as "Cx"
                            // still passes where plain 'C' would exclude it. This holds in
                            // collations where '~' sorts after letters. The columns are listed
                            // explicitly with the same names the reader expects.
                            SQL_Query = "SELECT report.ID, report.ClienteID, report.EstafetaID, report.ReportStateID, report.Reason, report.DateReport FROM report as report" +
                                        " Inner JOIN reportstate as reportstate ON report.ReportStateID = reportstate.id" +
                                        " and reportstate.Descri between @coluninit and CONCAT(@colunfinal, '~')";

                            using (MySqlCommand SQLcommand = new MySqlCommand()) {
                                //Atribuir a string à propriedade CommandText do objeto command
                                SQLcommand.CommandText = SQL_Query;
                                SQLcommand.CommandType = CommandType.Text;
                                SQLcommand.Connection = (MySqlConnection)sql_conn;
                                // Null is replaced by "", so an omitted lower bound becomes the
                                // empty string, which sorts before any other string.
                                SQLcommand.Parameters.Add(new MySqlParameter("@coluninit", coluninit ?? ""));
                                // With colunfinal null or "", the upper bound becomes just '~', so
                                // descriptions starting with letters still fall below it in
                                // collations where '~' sorts after them.
                                SQLcommand.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal ?? ""));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - SQLcommand OK"); }

                                //Enviar o pedido à Base de Dados e obter a resposta
                                using (MySqlDataReader reader = SQLcommand.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - DATAREADER CRIADO"); }

                                    // One Report per joined row; a report whose state has no
                                    // matching reportstate row is dropped by the INNER JOIN.
                                    while (reader.Read()) //procura se há registos
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLReport - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Reason -> " + reader["Reason"].ToString());
                                            Console.WriteLine("DateReport -> " + reader.GetDateTime(reader.GetOrdinal("DateReport").ToString()).ToString());
                                            Console.WriteLine("UserClientID -> " + reader.GetInt32(reader.GetOrdinal("ClienteID")).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("EstafetaID")).ToString());
                                            Console.WriteLine("ReportStateID -> " + reader.GetInt32(reader.GetOrdinal("ReportStateID")).ToString());
                                        }
                                        // Mapping matches the other readers because the explicit
                                        // select list uses the same column names.
                                        Report report = new Report(reader.GetInt32(reader.GetOrdinal("ID")), reader["Reason"].ToString(),
                                            reader.GetDateTime(reader.GetOrdinal("DateReport")), new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))),
                                            new ReportState(reader.GetInt32(reader.GetOrdinal("ReportStateID"))));
                                        Listreport.Add(report);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - GetAll() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // Client enrichment, run after the connection has been disposed, one SQLUser.Get
                // per report.
                foreach (Report temp in Listreport) {
                    temp.UserClient = SQLUser.Get(temp.UserClient.Id);
                }

                // Courier enrichment by EstafetaID, as in the other list readers.
                foreach (Report temp in Listreport) {
                    temp.UserEstafeta = SQLUser.Get(temp.UserEstafeta.Id);
                }
                // Replaces the id-only state with the full ReportState returned for that id.
                foreach (Report temp in Listreport) {
                    temp.ReportState = SQLReportState.Get(temp.ReportState.Id);
                }
            }
            catch (Exception ex) {
                Console.WriteLine("Erro: SQLReport - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLReport - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - GetAll() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                // Null on failure, empty list when the range matched nothing.
                return null;
            }
            return Listreport;
        }

        /// <summary>
        /// GetAll(nPag, nItems) is a paged read. Its results are enriched and its failures handled
        /// exactly as in GetAll().
        /// </summary>
        public static List<Report> GetAll(int nPag, int nItems) {
            //Construtor de lista, que pertencem à classe Report criadas em SQLReport por SELECT na BD
            List<Report> Listreport = new List<Report>();
            // Built by concatenation below; both parts are ints, so the text can only contain
            // digits and a sign.
            string SQL_Query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try {
                // Abrir ligação à Base de Dados
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            //Construção da string com os comandos SQL a executar
                            SQL_Query = "SELECT * FROM `report` limit " + (nPag).ToString() + ", " + (nItems).ToString() + ";";

                            // The LIMIT clause puts nPag first, and MySQL reads that first number
                            // as the count of rows to skip, not a page index. So nPag = 10 and
                            // nItems = 5 skip ten rows and return the next five, the 11th to 15th
                            // in server order. A negative value gives LIMIT syntax the server
                            // rejects, which leads to null.
                            using (MySqlCommand SQLcommand = new MySqlCommand()) {
                                //Atribuir a string à propriedade CommandText do objeto command
                                SQLcommand.CommandText = SQL_Query;
                                SQLcommand.CommandType = CommandType.Text;
                                SQLcommand.Connection = (MySqlConnection)sql_conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - SQLcommand OK"); }

                                //Enviar o pedido à Base de Dados e obter a resposta
                                using (MySqlDataReader reader = SQLcommand.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - DATAREADER CRIADO"); }

                                    // Collects at most nItems rows; fewer when the offset runs
                                    // past the end of the table, and none when nItems is 0.
                                    while (reader.Read()) //procura se há registos
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLReport - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Reason -> " + reader["Reason"].ToString());
                                            Console.WriteLine("DateReport -> " + reader.GetDateTime(reader.GetOrdinal("DateReport").ToString()).ToString());
                                            Console.WriteLine("UserClientID -> " + reader.GetInt32(reader.GetOrdinal("ClienteID")).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("EstafetaID")).ToString());
                                            Console.WriteLine("ReportStateID -> " + reader.GetInt32(reader.GetOrdinal("ReportStateID")).ToString());
                                        }
                                        // Placeholder objects again carry only ids until the loops
                                        // below.
                                        Report report = new Report(reader.GetInt32(reader.GetOrdinal("ID")), reader["Reason"].ToString(),
                                            reader.GetDateTime(reader.GetOrdinal("DateReport")), new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))),
                                            new ReportState(reader.GetInt32(reader.GetOrdinal("ReportStateID"))));
                                        Listreport.Add(report);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - GetAll() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // Enrichment costs three lookups per row actually returned, so it is bounded by
                // nItems.
                foreach (Report temp in Listreport) {
                    temp.UserClient = SQLUser.Get(temp.UserClient.Id);
                }

                foreach (Report temp in Listreport) {
                    temp.UserEstafeta = SQLUser.Get(temp.UserEstafeta.Id);
                }
                foreach (Report temp in Listreport) {
                    temp.ReportState = SQLReportState.Get(temp.ReportState.Id);
                }

            }
            catch (Exception ex) {
                Console.WriteLine("Erro: SQLReport - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLReport - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - GetAll() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                // Null on any failure, including a rejected LIMIT.
                return null;
            }
            return Listreport;
        }

        /// <summary>
        /// GetAll(coluninit, colunfinal) runs the same state-description range query as GetAllList,
        /// with the same inclusive bounds, '~' extension and null-to-empty handling.
        /// </summary>
        public static List<Report> GetAll(string coluninit, string colunfinal) {
            //Construtor de lista, que pertencem à classe Report criadas em SQLReport por SELECT na BD
            List<Report> Listreport = new List<Report>();
            // Assigned in the MySQL branch below.
            string SQL_Query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }


            try {
                // Abrir ligação à Base de Dados
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Same join and BETWEEN range as in GetAllList; the text ends in a
                            // semicolon and a space, which changes nothing in what is selected.
                            SQL_Query = "SELECT report.ID, report.ClienteID, report.EstafetaID, report.ReportStateID, report.Reason, report.DateReport FROM report as report" +
                                        " Inner JOIN reportstate as reportstate ON report.ReportStateID = reportstate.id" +
                                        " and reportstate.Descri between @coluninit and CONCAT(@colunfinal, '~'); ";

                            using (MySqlCommand SQLcommand = new MySqlCommand()) {
                                //Atribuir a string à propriedade CommandText do objeto command
                                SQLcommand.CommandText = SQL_Query;
                                SQLcommand.CommandType = CommandType.Text;
                                SQLcommand.Connection = (MySqlConnection)sql_conn;
                                // Both bounds are bound as parameters, so their text is compared
                                // as data and never becomes part of the SQL.
                                SQLcommand.Parameters.Add(new MySqlParameter("@coluninit", coluninit ?? ""));
                                SQLcommand.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal ?? ""));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - SQLcommand OK"); }

                                //Enviar o pedido à Base de Dados e obter a resposta
                                using (MySqlDataReader reader = SQLcommand.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - DATAREADER CRIADO"); }

                                    // Rows arrive already filtered by the join, so every report
                                    // here has a matching reportstate row.
                                    while (reader.Read()) //procura se há registos
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLReport - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Reason -> " + reader["Reason"].ToString());
                                            Console.WriteLine("DateReport -> " + reader.GetDateTime(reader.GetOrdinal("DateReport").ToString()).ToString());
                                            Console.WriteLine("UserClientID -> " + reader.GetInt32(reader.GetOrdinal("ClienteID")).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("EstafetaID")).ToString());
                                            Console.WriteLine("ReportStateID -> " + reader.GetInt32(reader.GetOrdinal("ReportStateID")).ToString());
                                        }
                                        // Same mapping as the other readers.
                                        Report report = new Report(reader.GetInt32(reader.GetOrdinal("ID")), reader["Reason"].ToString(),
                                            reader.GetDateTime(reader.GetOrdinal("DateReport")), new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))),
                                            new ReportState(reader.GetInt32(reader.GetOrdinal("ReportStateID"))));
                                        Listreport.Add(report);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - GetAll() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // Client enrichment after the connection is closed.
                foreach (Report temp in Listreport) {
                    temp.UserClient = SQLUser.Get(temp.UserClient.Id);
                }

                // Courier enrichment.
                foreach (Report temp in Listreport) {
                    temp.UserEstafeta = SQLUser.Get(temp.UserEstafeta.Id);
                }
                // State enrichment; the full ReportState returned replaces the id-only
                // placeholder.
                foreach (Report temp in Listreport) {
                    temp.ReportState = SQLReportState.Get(temp.ReportState.Id);
                }
            }
            catch (Exception ex) {
                Console.WriteLine("Erro: SQLReport - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLReport - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - GetAll() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                // Null on failure, consistent with the other list readers.
                return null;
            }
            return Listreport;
        }

        /// <summary>
        /// GetAllByNameAndState returns reports whose state description contains coluninit1 and
        /// whose courier's user.Name contains coluninit, sorted by that name. Of the five
        /// parameters, only coluninit, coluninit1 and adc reach the query.
        /// </summary>
        public static List<Report> GetAllByNameAndState(string coluninit, string colunfinal, string coluninit1, string colunfinal1, string adc) {
            //Construtor de lista, que pertencem à classe Report criadas em SQLReport por SELECT na BD
            List<Report> Listreport = new List<Report>();
            // Assigned in the MySQL branch after the sort direction is settled.
            string SQL_Query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try {
                // Abrir ligação à Base de Dados
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Sort direction cannot be passed as a SQL parameter, so it is cleaned
                            // here before being concatenated: null becomes "", other values are
                            // trimmed.
                            string order = adc == null ? "" : adc.Trim();
                            // Only ASC or DESC in any letter case survives, e.g. " desc " becomes
                            // "desc". Anything else, such as "name", becomes "", leaving ORDER BY
                            // with MySQL's default ascending order. No other text can reach the
                            // SQL through this value.
                            if (!order.Equals("ASC", StringComparison.OrdinalIgnoreCase) && !order.Equals("DESC", StringComparison.OrdinalIgnoreCase)) {
                                order = "";
                            }
                            // The courier is joined through EstafetaID, and both filters sit in
                            // that join's ON clause, which for INNER JOINs acts as a WHERE. LIKE
                            // with '%' on both sides tests for a substring, so "an" matches any
                            // name containing "an". An empty parameter turns the pattern into '%',
                            // which matches every non-NULL value.
                            SQL_Query = "SELECT report.ID, report.ClienteID, report.EstafetaID, report.ReportStateID, report.Reason, report.DateReport FROM report as report" +
                                        " Inner JOIN reportstate as reportstate ON report.ReportStateID = reportstate.id" +
                                        " Inner JOIN user as user ON report.EstafetaID = user.id" +
                                        " and reportstate.Descri like CONCAT('%', @coluninit1, '%') and user.Name like CONCAT('%', @coluninit, '%')" +
                                        " Order by user.Name " + order + ";";

                            using (MySqlCommand SQLcommand = new MySqlCommand()) {
                                //Atribuir a string à propriedade CommandText do objeto command
                                SQLcommand.CommandText = SQL_Query;
                                SQLcommand.CommandType = CommandType.Text;
                                SQLcommand.Connection = (MySqlConnection)sql_conn;
                                // Null becomes "", so with no state text every state description
                                // that is not NULL matches.
                                SQLcommand.Parameters.Add(new MySqlParameter("@coluninit1", coluninit1 ?? ""));
                                // Same null-to-empty rule for the name filter; the parameters are
                                // looked up by name, so their order of addition does not matter.
                                SQLcommand.Parameters.Add(new MySqlParameter("@coluninit", coluninit ?? ""));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - SQLcommand OK"); }

                                //Enviar o pedido à Base de Dados e obter a resposta
                                using (MySqlDataReader reader = SQLcommand.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - getAll() - MYSQL - DATAREADER CRIADO"); }

                                    // Rows arrive sorted by courier name in the chosen direction;
                                    // the loop keeps that order in the list.
                                    while (reader.Read()) //procura se há registos
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLReport - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Reason -> " + reader["Reason"].ToString());
                                            Console.WriteLine("DateReport -> " + reader.GetDateTime(reader.GetOrdinal("DateReport").ToString()).ToString());
                                            Console.WriteLine("UserClientID -> " + reader.GetInt32(reader.GetOrdinal("ClienteID")).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("EstafetaID")).ToString());
                                            Console.WriteLine("ReportStateID -> " + reader.GetInt32(reader.GetOrdinal("ReportStateID")).ToString());
                                        }
                                        // Mapping as in the other readers.
                                        Report report = new Report(reader.GetInt32(reader.GetOrdinal("ID")), reader["Reason"].ToString(),
                                            reader.GetDateTime(reader.GetOrdinal("DateReport")), new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))),
                                            new ReportState(reader.GetInt32(reader.GetOrdinal("ReportStateID"))));
                                        Listreport.Add(report);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - GetAll() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // Enrichment after the reader closes; the loops do not change list order, so the
                // name sort is kept.
                foreach (Report temp in Listreport) {
                    temp.UserClient = SQLUser.Get(temp.UserClient.Id);
                }

                // Each courier is fetched again by id even though the query already joined the
                // user table.
                foreach (Report temp in Listreport) {
                    temp.UserEstafeta = SQLUser.Get(temp.UserEstafeta.Id);
                }
                // State enrichment, one SQLReportState.Get per report.
                foreach (Report temp in Listreport) {
                    temp.ReportState = SQLReportState.Get(temp.ReportState.Id);
                }
            }
            catch (Exception ex) {
                Console.WriteLine("Erro: SQLReport - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLReport - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - GetAll() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                // Null on failure.
                return null;
            }
            return Listreport;
        }


        /// <summary>
        /// Get(id) looks up a single report by id and returns null when no row matches, when the
        /// DBMS is not handled, or on any error. The User and ReportState it returns carry only the
        /// ids read from the row, because unlike the list methods no follow-up lookup fills them
        /// in.
        /// </summary>
        public static Report Get(int id) {
            // Stays null unless a row is read, and null is what reaches the caller in the no-row
            // and default cases.
            Report report = null;

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try {
                // Abrir ligação à Base de Dados
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            //Criar o comando a ser enviado à BD

                            using (MySqlCommand SQL_Command = new MySqlCommand()) {
                                // The command is configured directly on its properties, as in the
                                // list readers.
                                SQL_Command.CommandType = CommandType.Text;
                                SQL_Command.Connection = (MySqlConnection)sql_conn;
                                // Single-row lookup by primary key value bound as a parameter.
                                SQL_Command.CommandText = "SELECT * FROM `report` where Id=@Id;";

                                //Parameters:
                                SQL_Command.Parameters.Add(new MySqlParameter("@id", id));

                                //Enviar o pedido à Base de Dados e obter a resposta
                                using (MySqlDataReader reader = SQL_Command.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLReport - get() - MYSQL - DATAREADER CRIADO"); }

                                    // verificar se a resposta tem registos
                                    if (reader.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLReport - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Reason -> " + reader["Reason"].ToString());
                                            Console.WriteLine("DateReport -> " + reader.GetDateTime(reader.GetOrdinal("DateReport").ToString()).ToString());
                                            Console.WriteLine("ClienteID -> " + reader.GetInt32(reader.GetOrdinal("ClienteID")).ToString());
                                            Console.WriteLine("EstafetaID -> " + reader.GetInt32(reader.GetOrdinal("EstafetaID")).ToString());
                                            Console.WriteLine("ReportStateID -> " + reader.GetInt32(reader.GetOrdinal("ReportStateID")).ToString());
                                        }
                                        // Only the first row is read, since an id should match at
                                        // most one; the nested objects are the id-only
                                        // placeholders.
                                        report = new Report(reader.GetInt32(reader.GetOrdinal("ID")), reader["Reason"].ToString(),
                                            reader.GetDateTime(reader.GetOrdinal("DateReport")), new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))),
                                            new ReportState(reader.GetInt32(reader.GetOrdinal("ReportStateID"))));
                                    }
                                }
                            }
                            // Leaving the switch closes the reader, command and connection.
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - Get() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex) {
                Console.WriteLine("Erro: SQLReport - get() - \n" + ex.ToString());
                MessageBox.Show("SQLReport - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - Get() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                // Error path returns null, the same value as the not-found case, so the two are
                // told apart only by the message box.
                return null;
            }
            // Either the report read or null.
            return report;
        }

        /// <summary>
        /// Set overwrites every stored column of the row whose Id equals Report.Id with the
        /// object's current values.
        /// </summary>
        public static void Set(Report Report) {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            // As in Add, the try turns every failure, including a bad row count, into a message
            // box.
            try {
                // Connection disposed on every path out of this block.
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Command created from the connection, as in Add.
                            using (MySqlCommand SQL_Command = ((MySqlConnection)sql_conn).CreateCommand()) {
                                SQL_Command.CommandType = CommandType.Text;
                                //Query
                                SQL_Command.CommandText = "UPDATE `report` SET  Reason = @Reason, DateReport = @DateReport, ClienteID = @userclientid, EstafetaID = @userestafetaid, ReportStateID = @Reportstateid WHERE Id = @id;";
                                //Parameters:
                                SQL_Command.Parameters.Add(new MySqlParameter("@id", Report.Id));
                                // All values are parameters; the nested objects must be non-null,
                                // or the NullReferenceException ends in the catch with nothing
                                // updated.
                                SQL_Command.Parameters.Add(new MySqlParameter("@Reason", Report.Reason));
                                SQL_Command.Parameters.Add(new MySqlParameter("@DateReport", Report.DateReport));
                                // The foreign keys come from the Id of each nested object, so
                                // replacing UserClient, UserEstafeta or ReportState on the Report
                                // before calling Set re-links the stored row.
                                SQL_Command.Parameters.Add(new MySqlParameter("@userclientid", Report.UserClient.Id));
                                SQL_Command.Parameters.Add(new MySqlParameter("@userestafetaid", Report.UserEstafeta.Id));
                                SQL_Command.Parameters.Add(new MySqlParameter("@Reportstateid", Report.ReportState.Id));

                                //ExecuteNoQuery -> usado para Insert , Update e Delete --- Retorna o numero de linhas afetadas
                                if (SQL_Command.ExecuteNonQuery() != 1) {
                                    // Raised when the affected-row count is not exactly 1, e.g.
                                    // when no row has Report.Id; the catch below reports it and
                                    // the method still returns normally.
                                    throw new System.InvalidProgramException("SQLReport - set() - mysql: ");
                                }
                            }
                            break;
                        default:
                            // Non-MySQL DBMS: the box is shown and the row is left unchanged.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - Add() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex) {
                // Logged to the console before the dialog, as in the other methods.
                Console.WriteLine("Erro: SQLReport - set() - \n" + ex.ToString());
                MessageBox.Show("SQLReport - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - Set() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Del removes the row whose Id equals Report.Id; only the Id of the passed object is used.
        /// </summary>
        public static void Del(Report Report) {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLReport - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReport - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            // All failures, including the row-count check, end in the catch below.
            try {
                // The using closes the connection even when the throw below fires.
                using (System.Data.Common.DbConnection sql_conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Command bound to this connection through CreateCommand.
                            using (MySqlCommand SQL_Command = ((MySqlConnection)sql_conn).CreateCommand()) {
                                SQL_Command.CommandType = CommandType.Text;
                                //Query
                                SQL_Command.CommandText = "DELETE FROM `report` WHERE Id=@id;";
                                //Parameters:
                                SQL_Command.Parameters.Add(new MySqlParameter("@id", Report.Id));

                                //ExecuteNoQuery -> usado para Insert , Update e Delete --- Retorna o numero de linhas afetadas
                                if (SQL_Command.ExecuteNonQuery() != 1) {
                                    // Anything other than one deleted row, such as an id already
                                    // gone, becomes this exception and then a message box; the
                                    // caller receives no signal beyond that.
                                    throw new System.InvalidProgramException("SQLReport - del() - mysql: ");
                                }
                            }
                            break;
                        default:
                            // Shown when DBMS_ACTIVE is not a MySQL constant; nothing is deleted.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReport - add()", "SQLReport - Del() - Switch(DBMSactive)",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex) {
                // Console log of the full exception; the dialog that follows is the only feedback
                // the user gets.
                Console.WriteLine("Erro: SQLReport - del() - \n" + ex.ToString());
                MessageBox.Show("SQLReport - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLReport - Del() - Catch",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
