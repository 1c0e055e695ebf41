/*
 * Adds, reads, changes and deletes rows of the MySQL table `usernotification`, with each static
 * method opening its own connection through SQL_Connection.OpenConnection and disposing it before
 * it returns. Every method switches on SQL_Connection.DBMS_ACTIVE. It runs its command only for
 * the five MySQL constants; for any other value it shows a message box and does nothing. Rows
 * become UserNotification objects whose sender and receiver start as User objects built from an id
 * alone. The three GetAll overloads then replace those users with the results of SQLUser.Get,
 * while Get(id) leaves them as ids. No exception leaves a method: each one is written to the
 * console and shown in a message box, and the read methods then return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows;
using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;

namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// Every member shown is static and the only field is a constant, so calls share no state
    /// except what SQL_Connection and Settings hold.
    /// </summary>
    class SQLUserNotification
    {
        /// <summary>
        /// variavel semafro para alterar entre debug por cada funcao
        /// </summary>
        private const bool DEBUG_LOCAL = false;

        #region CRUD - ADD,GETALL,GET(id),SET,DEL


        /// <summary>
        /// Adicionar UserNotification a BD
        /// </summary>
        /// <param name="UserNotification"> objecto a ser inserido na BD</param>
        public static void Add(UserNotification UserNotification)
        {
            // Trace output only; it runs when both debug flags are true and does not change the
            // insert.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserNotification - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserNotification - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            // Every failure inside ends in the catch below and is never rethrown, so Add gives its
            // caller no result and no exception. This covers driver errors, the row-count check
            // and a null UserSend or UserRecive.
            try
            {
                // The using disposes the connection on every exit path, including the exception
                // raised when the row count is wrong.
                using (DbConnection SQLconn = SQL_Connection.OpenConnection())
                {
                    // The connection is opened before this check, so an unknown DBMS value still
                    // opens and closes a connection but runs no SQL.
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The cast to MySqlConnection holds only because every case label
                            // above is a MySQL constant.
                            using (MySqlCommand cmd = ((MySqlConnection)SQLconn).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                // The ID column is left out of the insert, so the object's Id is
                                // neither sent nor set from the new row. The column UserReciveID
                                // must match the table's spelling, while the parameter name
                                // @UserReceiveID only has to match the one added below.
                                cmd.CommandText = @"INSERT INTO `usernotification`(Title, Descri, DateReceived, Reception, UserSendID, UserReciveID)VALUES(@Title,@Descri,@DateReceived,@Reception,@UserSendID,@UserReceiveID);";

                                cmd.Parameters.Add(new MySqlParameter("@Title", UserNotification.Title));
                                cmd.Parameters.Add(new MySqlParameter("@Descri", UserNotification.Descri));
                                cmd.Parameters.Add(new MySqlParameter("@DateReceived", UserNotification.DateReceived));
                                cmd.Parameters.Add(new MySqlParameter("@Reception", UserNotification.Reception));
                                // Id is read through UserSend and UserRecive, so both must be set.
                                // A null one throws here, before the command runs, and the catch
                                // reports it.
                                cmd.Parameters.Add(new MySqlParameter("@UserSendID", UserNotification.UserSend.Id));
                                cmd.Parameters.Add(new MySqlParameter("@UserReceiveID", UserNotification.UserRecive.Id));

                                // A single-row VALUES insert should report exactly one affected
                                // row. Any other count is turned into an exception so it reaches
                                // the same catch and message box as a driver error.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLUserNotification - add() - mysql: ");
                                }
                            }
                            // Leaves the switch; the using blocks then dispose the command and the
                            // connection in that order.
                            break;

                        // Reached when DBMS_ACTIVE matches none of the MySQL constants. The user
                        // is told, but the notification is not stored and no exception is raised.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserNotification - add()", "SQLUserNotification - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Erro: SQLUserNotification_mors - add() - \n" + ex.ToString());
                // Shows the full exception text. The message box is modal, so the calling code
                // waits until the user presses OK.
                MessageBox.Show("SQLUserNotification - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserNotification - Add() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Reached after success, after an unknown DBMS and after a caught error alike, so the
            // caller cannot tell these outcomes apart.
            return;
        }

        /// <summary>
        /// Get a lista de UserNotifications da BD
        /// </summary>
        /// <returns> lista com as primeiras 10 notificações</returns>
        public static List<UserNotification> GetAll()
        {

            // Starts empty, so an unknown DBMS or an empty table yields an empty list; null is
            // returned only from the catch.
            List<UserNotification> lista = new List<UserNotification>();

            string strCommand = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserNotification - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserNotification - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try
            {
                using (DbConnection SQLconn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // LIMIT 0, 10 skips no rows and returns at most ten. There is no ORDER
                            // BY, so the server decides which ten rows come back and in what
                            // order.
                            strCommand = "SELECT * FROM `usernotification` limit 0, 10;";
                            using (MySqlCommand cmdSelect = new MySqlCommand())
                            {
                                cmdSelect.CommandText = strCommand;
                                cmdSelect.CommandType = CommandType.Text;
                                // Binds the command to the connection opened above; the text is
                                // fixed, so no parameters are needed.
                                cmdSelect.Connection = (MySqlConnection)SQLconn;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLUserNotification - getAll() - MYSQL - SQLcommand OK");
                                }

                                using (MySqlDataReader reader = cmdSelect.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLUserNotification - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Each Read moves to the next row and returns false once the
                                    // rows run out, at once for an empty result.
                                    while (reader.Read())
                                    {
                                        // The constructor takes ID, DateReceived, Title, Descri,
                                        // Reception, then sender and receiver, which is not the
                                        // table's column order. Both users are built from ids only
                                        // and filled in after the connection closes. GetDateTime,
                                        // GetBoolean and GetInt32 throw on a NULL column, and the
                                        // catch turns that into a null result. Title and Descri go
                                        // through ToString, which gives an empty string for
                                        // DBNull.
                                        UserNotification UserNotification = new UserNotification(reader.GetInt32(reader.GetOrdinal("ID")), reader.GetDateTime(reader.GetOrdinal("DateReceived")), reader["Title"].ToString(), reader["Descri"].ToString(), reader.GetBoolean(reader.GetOrdinal("Reception")), new User(reader.GetInt32(reader.GetOrdinal("UserSendID"))), new User(reader.GetInt32(reader.GetOrdinal("UserReciveID"))));

                                        
                                        // The list keeps the server's row order.
                                        lista.Add(UserNotification);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserNotification - add()", "SQLUserNotification - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }

                // Runs after the using block, so the reader and its connection are already
                // disposed before the user lookups start. Each row costs one SQLUser.Get call per
                // user: ten notifications mean twenty lookups.
                foreach (UserNotification userNotification in lista)
                {
                    // Replaces the id-only sender with whatever SQLUser.Get returns for that id.
                    userNotification.UserSend = SQLUser.Get(userNotification.UserSend.Id);
                }

                foreach (UserNotification userNotification in lista)
                {
                    // The same replacement for the receiver, done in a second pass over the list
                    // after all senders are loaded.
                    userNotification.UserRecive = SQLUser.Get(userNotification.UserRecive.Id);
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Erro: SQLUserNotification - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLUserNotification - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserNotification - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Returns null rather than the partly filled list, so callers must treat null as
                // an error and an empty list as no rows.
                return null;
            }

            // Each element now carries the users returned by SQLUser.Get, not the id-only
            // placeholders.
            return lista;
        }

        /// <summary>
        /// Reads one page of notifications using LIMIT offset, count. nPag is used directly as the
        /// number of rows to skip and nItems as the most rows to return, so nPag is a row offset
        /// and not a page index. For example, nPag = 20 and nItems = 10 produce "limit 20, 10",
        /// which returns the 21st to the 30th row in server order. Sender and receiver are
        /// completed in the same way as in GetAll().
        /// </summary>
        public static List<UserNotification> GetAll(int nPag, int nItems)
        {

            // Empty rather than null when the offset lies past the last row or the DBMS is
            // unknown.
            List<UserNotification> lista = new List<UserNotification>();

            string strCommand = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserNotification - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserNotification - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try
            {
                using (DbConnection SQLconn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Both ints are written into the SQL text as digits. A negative value
                            // makes the statement invalid, ExecuteReader throws, and the method
                            // returns null.
                            strCommand = "SELECT * FROM `usernotification` limit " + nPag.ToString() + ", " + nItems.ToString() + ";";
                            using (MySqlCommand cmdSelect = new MySqlCommand())
                            {
                                cmdSelect.CommandText = strCommand;
                                cmdSelect.CommandType = CommandType.Text;
                                cmdSelect.Connection = (MySqlConnection)SQLconn;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLUserNotification - getAll() - MYSQL - SQLcommand OK");
                                }

                                using (MySqlDataReader reader = cmdSelect.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLUserNotification - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    while (reader.Read())
                                    {
                                        // Uses the same mapping as GetAll(): both users hold only
                                        // their ids until the loops after the connection block.
                                        UserNotification UserNotification = new UserNotification(reader.GetInt32(reader.GetOrdinal("ID")), reader.GetDateTime(reader.GetOrdinal("DateReceived")), reader["Title"].ToString(), reader["Descri"].ToString(), reader.GetBoolean(reader.GetOrdinal("Reception")), new User(reader.GetInt32(reader.GetOrdinal("UserSendID"))), new User(reader.GetInt32(reader.GetOrdinal("UserReciveID"))));

                                        
                                        lista.Add(UserNotification);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserNotification - add()", "SQLUserNotification - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }

                // Resolves senders and then receivers with one SQLUser.Get call each, once the
                // reader and connection are closed.
                foreach (UserNotification userNotification in lista)
                {
                    userNotification.UserSend = SQLUser.Get(userNotification.UserSend.Id);
                }

                foreach (UserNotification userNotification in lista)
                {
                    userNotification.UserRecive = SQLUser.Get(userNotification.UserRecive.Id);
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Erro: SQLUserNotification - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLUserNotification - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserNotification - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // null signals an error; an empty list means no rows in the requested window.
                return null;
            }

            return lista;
        }

        /// <summary>
        /// Filters notifications by four inclusive ranges: sender name, receiver name, title and
        /// date received, each given as a start text and an end text. A null start becomes the
        /// empty string, which leaves that range open at the bottom. The ends are widened before
        /// they are sent, as shown below. The matching rows are returned with users resolved, in no
        /// set order and without a row limit.
        /// </summary>
        public static List<UserNotification> GetAll(string coluninit, string colunfinal, string coluninit2, string colunfinal2, string coluninit3, string colunfinal3, string coluninit4, string colunfinal4)
        {
            List<UserNotification> lista = new List<UserNotification>();

            string strCommand = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserNotification - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserNotification - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try
            {
                using (DbConnection SQLconn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Joins the user table twice, as user for the sender and user2 for the
                            // receiver. The filters sit in the ON clause of the second inner join,
                            // and for inner joins this keeps the same rows a WHERE would. A
                            // notification is returned only when both of its users exist and all
                            // four values fall within their ranges.
                            strCommand = "SELECT un.ID, un.UserSendID, un.UserReciveID, un.Title, un.Descri, un.DateReceived, un.Reception FROM usernotification as un " +
                                "Inner join user as user ON un.UserSendID = user.id Inner join user as user2 ON un.UserReciveID = user2.id " +
                                "and user.Name between @coluninit and @colunfinal and user2.Name between @coluninit2 and @colunfinal2 " +
                                "and un.Title between @coluninit3 and @colunfinal3 " +
                                "and un.DateReceived between @coluninit4 and @colunfinal4;";
                            using (MySqlCommand cmdSelect = new MySqlCommand())
                            {
                                cmdSelect.CommandText = strCommand;
                                cmdSelect.CommandType = CommandType.Text;
                                cmdSelect.Connection = (MySqlConnection)SQLconn;

                                // "" sorts before every other string, so a null start sets no
                                // lower limit on the sender name.
                                cmdSelect.Parameters.Add(new MySqlParameter("@coluninit", coluninit ?? ""));
                                // Appending "~" widens the upper bound. With colunfinal "Ana" the
                                // bound is "Ana~", so in an ASCII-ordered comparison both "Ana"
                                // and "Anabela" fall inside BETWEEN, because "~" sorts after
                                // letters and digits. A null end becomes just "~", since
                                // concatenating null adds nothing.
                                cmdSelect.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal + "~"));
                                cmdSelect.Parameters.Add(new MySqlParameter("@coluninit2", coluninit2 ?? ""));
                                cmdSelect.Parameters.Add(new MySqlParameter("@colunfinal2", colunfinal2 + "~"));
                                cmdSelect.Parameters.Add(new MySqlParameter("@coluninit3", coluninit3 ?? ""));
                                cmdSelect.Parameters.Add(new MySqlParameter("@colunfinal3", colunfinal3 + "~"));
                                cmdSelect.Parameters.Add(new MySqlParameter("@coluninit4", coluninit4 ?? ""));
                                // Appends the last second of the day, so a date-only end written
                                // as year-month-day includes notifications received at any time on
                                // that day.
                                cmdSelect.Parameters.Add(new MySqlParameter("@colunfinal4", colunfinal4 + " 23:59:59"));

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLUserNotification - getAll() - MYSQL - SQLcommand OK");
                                }

                                using (MySqlDataReader reader = cmdSelect.ExecuteReader())
                                {

                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLUserNotification - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Each row that passes all four ranges becomes one element,
                                    // with no deduplication.
                                    while (reader.Read())
                                    {
                                        // Uses the same column-to-constructor mapping as the other
                                        // reads; the users hold only their ids until the loops
                                        // below.
                                        UserNotification  UserNotification = new UserNotification(reader.GetInt32(reader.GetOrdinal("ID")), reader.GetDateTime(reader.GetOrdinal("DateReceived")), reader["Title"].ToString(), reader["Descri"].ToString(), reader.GetBoolean(reader.GetOrdinal("Reception")), new User(reader.GetInt32(reader.GetOrdinal("UserSendID"))), new User(reader.GetInt32(reader.GetOrdinal("UserReciveID"))));


                                        lista.Add(UserNotification);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserNotification - add()", "SQLUserNotification - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }

                // Resolves the sender and then the receiver of each match through SQLUser.Get,
                // after the filtered query's connection is closed.
                foreach (UserNotification userNotification in lista)
                {
                    userNotification.UserSend = SQLUser.Get(userNotification.UserSend.Id);
                }

                foreach (UserNotification userNotification in lista)
                {
                    userNotification.UserRecive = SQLUser.Get(userNotification.UserRecive.Id);
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Erro: SQLUserNotification - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLUserNotification - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserNotification - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // null for an error; an empty list when nothing falls within all four ranges.
                return null;
            }

            return lista;
        }

        /// <summary>
        /// Get a UserNotifications com id selecionado
        /// </summary>
        /// <param name="id"> Id da notificação a partir do qual fazemos get</param>
        /// <returns>retorna uma notificação</returns>
        public static UserNotification Get(int id)
        {
            // Stays null when no row has this id or the DBMS is unknown, so callers get the same
            // null for "not found" and for an error.
            UserNotification UserNotification = null;

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserNotification - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserNotification - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try
            {
                using (DbConnection SQLconn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmdSelect = new MySqlCommand())
                            {
                                cmdSelect.CommandType = CommandType.Text;
                                cmdSelect.Connection = (MySqlConnection)SQLconn;
                                // Only the first row read is used, even if more rows share the id.
                                cmdSelect.CommandText = @"SELECT * FROM `usernotification` where Id=@Id;";
                                cmdSelect.Parameters.Add(new MySqlParameter("@id", id));
                                using (MySqlDataReader reader = cmdSelect.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLUserNotification - get() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Reads at most one row; with no match the method returns the
                                    // null set above.
                                    if (reader.Read())
                                    {
                                        // These traces run only when both debug flags are true and
                                        // do not affect the returned object.
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUserNotification - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Title -> " + reader["Title"].ToString());
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Reception -> " + reader.GetBoolean(reader.GetOrdinal("Reception").ToString()).ToString());
                                            Console.WriteLine("DateReceived -> " + reader.GetDateTime(reader.GetOrdinal("DateReceived").ToString()).ToString());
                                            Console.WriteLine("UserSendID -> " + reader.GetInt32(reader.GetOrdinal("UserSendID")).ToString());
                                            Console.WriteLine("UserReciveID -> " + reader.GetInt32(reader.GetOrdinal("UserReciveID")).ToString());
                                        }

                                        // Unlike the GetAll overloads, the sender and receiver
                                        // stay as User objects holding only their ids. Callers
                                        // that need more than the ids must load the users
                                        // themselves, for example with SQLUser.Get.
                                        UserNotification = new UserNotification(reader.GetInt32(reader.GetOrdinal("ID")), reader.GetDateTime(reader.GetOrdinal("DateReceived")), reader["Title"].ToString(), reader["Descri"].ToString(), reader.GetBoolean(reader.GetOrdinal("Reception")), new User(reader.GetInt32(reader.GetOrdinal("UserSendID"))), new User(reader.GetInt32(reader.GetOrdinal("UserReciveID")))); ;
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserNotification - add()", "SQLUserNotification - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Erro: SQLUserNotification - get() - \n" + ex.ToString());
                MessageBox.Show("SQLUserNotification - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserNotification - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // null on error, the same value as for a missing id.
                return null;
            }

            // The object read from the row, or null.
            return UserNotification;
        }

        /// <summary>
        /// Alterar os dados de uma notificação na BD
        /// </summary>
        /// <param name="UserNotification">Notificação com dados</param>
        public static void Set(UserNotification UserNotification)
        {
            // Trace only; the update runs the same way with or without it.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserNotification - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserNotification - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try
            {
                using (DbConnection SQLconn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Overwrites the row whose ID equals UserNotification.Id with the
                            // object's current values.
                            using (MySqlCommand cmd = ((MySqlConnection)SQLconn).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                // All six data columns are written on every call, so any field
                                // left unset on the object replaces the stored value too,
                                // including the sender and receiver ids.
                                cmd.CommandText = @"UPDATE `usernotification` SET  Title = @Title, Descri = @Descri, DateReceived = @DateReceived, Reception = @Reception, UserSendID = @UserSendID, UserReciveID = @UserReciveID WHERE ID = @id;";

                                // Id chooses the row and is never changed by this update.
                                cmd.Parameters.Add(new MySqlParameter("@id", UserNotification.Id));
                                cmd.Parameters.Add(new MySqlParameter("@Title", UserNotification.Title));
                                cmd.Parameters.Add(new MySqlParameter("@Descri", UserNotification.Descri));
                                cmd.Parameters.Add(new MySqlParameter("@DateReceived", UserNotification.DateReceived));
                                cmd.Parameters.Add(new MySqlParameter("@Reception", UserNotification.Reception));
                                // A null UserSend or UserRecive throws here, before anything is
                                // written; the catch reports it.
                                cmd.Parameters.Add(new MySqlParameter("@UserSendID", UserNotification.UserSend.Id));
                                cmd.Parameters.Add(new MySqlParameter("@UserReciveID", UserNotification.UserRecive.Id));

                                // An Id that is not in the table updates zero rows. That count is
                                // turned into an exception, so the caller sees only the message
                                // box.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLUserNotification - set() - mysql: ");
                                }
                            }
                            break;

                        default:
                            // Unknown DBMS: the row is left unchanged and no exception is raised.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserNotification - add()", "SQLUserNotification - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Set returns nothing, so this console line and the message box are the only
                // report of a failed update.
                Console.WriteLine("Erro: SQLUserNotification - set() - \n" + ex.ToString());
                MessageBox.Show("SQLUserNotification - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserNotification - Set() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return;
        }


        /// <summary>
        /// Apagar uma notificação na BD
        /// </summary>
        /// <param name="UserNotification"></param>
        public static void Del(UserNotification UserNotification)
        {
            // Trace only; the delete runs the same way with or without it.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserNotification - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserNotification - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try
            {
                using (DbConnection SQLconn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = ((MySqlConnection)SQLconn).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                // Removes the row by ID alone; the object's other fields are
                                // ignored.
                                cmd.CommandText = @"DELETE FROM `usernotification` WHERE Id=@id;";

                                // A null UserNotification throws here and is reported by the
                                // catch; nothing is deleted.
                                cmd.Parameters.Add(new MySqlParameter("@id", UserNotification.Id));

                                // Deleting an Id that is already gone affects zero rows and is
                                // reported as an error through the catch, so a second delete of
                                // the same object shows a message box.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLUserNotification - del() - mysql: ");
                                }
                            }
                            break;

                        default:
                            // Unknown DBMS: nothing is deleted and no exception is raised.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserNotification - add()", "SQLUserNotification - Del() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Erro: SQLUserNotification - del() - \n" + ex.ToString());
                // Shows the error; the object passed in is not changed either way.
                MessageBox.Show("SQLUserNotification - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLUserNotification - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Reached whether or not the row was deleted; the caller cannot tell which from the
            // method itself.
            return;
        }

        #endregion CRUD - ADD,GETALL,GET(id),SET,DEL

    }
}
