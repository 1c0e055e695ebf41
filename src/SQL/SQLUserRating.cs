/*
 * Reads and writes rows of the userrating table through MySQL; each row links a client user, a
 * courier user, a rating and a date. Every public method opens its own connection with
 * SQL_Connection.OpenConnection. All but GetVotos run SQL only when SQL_Connection.DBMS_ACTIVE
 * matches one of the five MySQL constants, and otherwise show a message box and do nothing. The
 * readers first build UserRating objects that carry only ids, then, after the connection is
 * closed, replace each Rating and User with the object returned by SQLRating.Get and SQLUser.Get.
 * Get, Set and Del identify a row by its ClienteID and EstafetaID pair. Errors are caught inside
 * each method, logged to the console and shown in a message box, never rethrown.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;
using System.Windows;
using PAP_GoFast_Desktop.ClassesEntidade;

namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// Static-only helper with no fields besides the debug switch, so calls do not depend on each
    /// other, except that Set reads its key from Settings.UserRatingTemp.
    /// </summary>
    class SQLUserRating
    {
        /// <summary>
        /// Compile-time false, so every "Settings.DEBUG_GERAL &amp;&amp; DEBUG_LOCAL" block below
        /// is skipped whatever the global flag says; both must be true for the console trace to
        /// print.
        /// </summary>
        private const bool DEBUG_LOCAL = false;

        /// <summary>
        /// Inserts one userrating row built from the ids of the given client, courier and rating
        /// plus RatingDate. Nothing is returned: any failure, including an insert that does not
        /// report exactly one row, ends in the catch below with a message box, so the caller cannot
        /// tell success from failure. UserRating and its UserClient, UserEstafeta and Rating must
        /// be non-null, or the NullReferenceException also lands in that catch.
        /// </summary>
        public static void Add(UserRating UserRating)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Add) + "() - " + "<----Iniciar Query---->");
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Add) + "() - " + "DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }



            try
            {
                // The using disposes the connection on every path, whether the switch takes a
                // MySQL case, falls to default or an exception is thrown.
                using (DbConnection SQLConnection = SQL_Connection.OpenConnection())
                {
                    // Only the five MySQL constants lead to SQL; any other value of DBMS_ACTIVE
                    // falls to default.
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The cast assumes OpenConnection returns a MySqlConnection whenever a
                            // MySQL constant is active; any other connection type raises
                            // InvalidCastException, which goes to the catch.
                            using (MySqlCommand cmdSQL = ((MySqlConnection)SQLConnection).CreateCommand())
                            {
                                cmdSQL.CommandType = CommandType.Text;
                                // Columns and values are matched by position: ClienteID takes
                                // @usertypeid, EstafetaID takes @userid, RatingDate takes
                                // @datecreate and RatingID takes @ratingid. The two string parts
                                // join with no space between ")" and "VALUES", which MySQL
                                // accepts.
                                cmdSQL.CommandText = "INSERT INTO userrating(ClienteID, EstafetaID, RatingDate, RatingID)" +
                                                     "VALUES(@usertypeid, @userid, @datecreate, @ratingid);";



                                // Parameters are bound by name, so the order of these Add calls
                                // does not matter; only the names must match the text. Here
                                // @usertypeid carries the client id and @userid the courier id.
                                cmdSQL.Parameters.Add(new MySqlParameter("@usertypeid", UserRating.UserClient.Id));
                                cmdSQL.Parameters.Add(new MySqlParameter("@userid", UserRating.UserEstafeta.Id));
                                cmdSQL.Parameters.Add(new MySqlParameter("@ratingid", UserRating.Rating.Id));
                                // RatingDate is sent as the C# value the caller set, so the stored
                                // date does not come from the server's clock.
                                cmdSQL.Parameters.Add(new MySqlParameter("@datecreate", UserRating.RatingDate));


                                // ExecuteNonQuery returns the number of affected rows; any count
                                // other than 1 is turned into an exception so it reaches the
                                // shared catch.
                                if (cmdSQL.ExecuteNonQuery() != 1)
                                    throw new InvalidProgramException(nameof(SQLUserRating) + " - " + "add" + "() - " + "mysql: ");
                            }
                            break;
                        default:
                            // No SQL runs on this path; the method returns normally after the
                            // message and no row is inserted.
                            MessageBox.Show("O DBMS Ativo não está definido: "+ nameof(SQLUserRating)+" - "+nameof(GetAll) + "()", "SQLUserRating - "+nameof(Add)+"() - "+"switch"+"(dbms)", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // Logs the full exception text and then shows it to the user; the exception is not
                // rethrown, so Add always returns normally.
                Console.WriteLine("Erro: " + "SQLUserRating_mors" + " - " + "add" + "()" + " - \n" + ex.ToString());
                MessageBox.Show(nameof(SQLUserRating)+" - "+ nameof(Add)+"() - \n" +
                    " Ocorreram problemas com a ligação à Base de Dados: " + "\n" + ex.ToString(),
                    nameof(SQLUserRating) + " - " + nameof(Add) +"()" + " - "+ "Catch"
                    , MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }

        /// <summary>
        /// Returns at most ten userrating rows, each with Rating, UserClient and UserEstafeta fully
        /// loaded. The list is empty when there are no rows or the DBMS is not MySQL. The result is
        /// null when any exception occurs, including one thrown by the follow-up lookups.
        /// </summary>
        public static List<UserRating> GetAll()
        {
            List<UserRating> lstUserRating = new List<UserRating>();
            string SQLcmd = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "<----Iniciar Query---->");
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection SQLConnection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // LIMIT 0, 10 skips no rows and returns up to ten. There is no ORDER
                            // BY, so the server chooses which ten.
                            SQLcmd = "SELECT * FROM userrating limit 0, 10;";

                            using (MySqlCommand SQLCommand = new MySqlCommand())
                            {
                                SQLCommand.CommandText = SQLcmd;
                                SQLCommand.CommandType = CommandType.Text;
                                // The command is created bare and then attached to the connection
                                // opened above, so the reader runs on that same connection.
                                SQLCommand.Connection = (MySqlConnection)SQLConnection;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "MYSQL - SQLcommand OK");

                                // The usings nest reader inside command inside connection, so the
                                // reader is disposed first.
                                using (MySqlDataReader mySqlDataReader = SQLCommand.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "MYSQL - " + "DATAREADER CRIADO");

                                    // Builds one UserRating per row; an empty result leaves the
                                    // list empty, and the method still returns it rather than
                                    // null.
                                    while (mySqlDataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "(): " + "MYSQL - " + "DATAREADER TEM REGISTOS!");

                                        // Columns are looked up by name, so the column order of
                                        // SELECT * does not matter. The Rating and both Users
                                        // start with only an id; the loops after the connection
                                        // closes fill in the rest. GetDateTime and GetInt32 throw
                                        // on a NULL column, which sends the whole call to the
                                        // catch and a null result.
                                        UserRating UserRating = new UserRating(
                                                                                mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingDate")),
                                                                                new Rating(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID"))),
                                                                                new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID"))),
                                                                                new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")))
                                                                              );
                          
                                        lstUserRating.Add(UserRating);

                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "DataReader - MYSQL:\n RatingID->" + mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n RatingID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n ClienteID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID")).ToString() + "\n EstafetaID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")).ToString());
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: "+ nameof(SQLUserRating)+" - "+nameof(GetAll) + "()", "SQLUserRating - "+"getAll"+"() - "+"switch"+"(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }

                }

                // These three passes run after the using block has closed this method's
                // connection. They replace the id-only objects with the results of SQLRating.Get
                // and SQLUser.Get, one call per row for each reference, so ten rows cost thirty
                // lookups.
                foreach(var user in lstUserRating)
                {
                    user.Rating = SQLRating.Get(user.Rating.Id);
                }
                // A client is fetched again for every row it appears in; no lookup result is
                // reused between rows.
                foreach(var user in lstUserRating)
                {
                    user.UserClient = SQLUser.Get(user.UserClient.Id);
                }
                foreach(var user in lstUserRating)
                {
                    user.UserEstafeta = SQLUser.Get(user.UserEstafeta.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: " + nameof(SQLUserRating) + " - " + "getAll" + "() - \n" + ex.ToString());
                MessageBox.Show(nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - \n" +
                    " Ocorreram problemas com a ligação à Base de Dados: " + "\n" + ex.ToString(),
                    nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - "+"Catch"
                    , MessageBoxButton.OK, MessageBoxImage.Error);

                // Null, not an empty list, signals the failure, so callers must check for it
                // before iterating.
                return null; // Ocorreram problemas ao comunicar com a base de dados
            }

            return lstUserRating;
        }
        /// <summary>
        /// Returns every userrating whose courier's Name lies between coluninit and colunfinal
        /// inclusive, as the database compares strings, with no row limit. The join to user as
        /// user2 only filters; all selected columns come from userrating. Empty-list, null and
        /// enrichment rules are the same as in GetAll().
        /// </summary>
        public static List<UserRating> GetAllParaEstafeta(string coluninit,string colunfinal)
        {
            List<UserRating> lstUserRating = new List<UserRating>();
            string SQLcmd = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "<----Iniciar Query---->");
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection SQLConnection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // The Name test sits in the ON clause of an inner join. A rating row
                            // is therefore kept only when its courier exists and matches the
                            // range, just as a WHERE clause would do.
                            SQLcmd = "SELECT userrating.ClienteID, userrating.EstafetaID, userrating.RatingID, userrating.RatingDate " +
                                "FROM userrating " +
                                "Inner JOIN user as user2 ON userrating.EstafetaID = user2.id and user2.Name "+
                            "between @coluninit and @colunfinal;";

                            using (MySqlCommand SQLCommand = new MySqlCommand())
                            {
                                SQLCommand.CommandText = SQLcmd;
                                SQLCommand.CommandType = CommandType.Text;
                                SQLCommand.Connection = (MySqlConnection)SQLConnection;
                                // A null bound becomes an empty string. For example, coluninit "A"
                                // and colunfinal "M" keep names from "A" through exactly "M", but
                                // "Maria" sorts after "M" and is left out. With both bounds null,
                                // only names equal to the empty string match.
                                SQLCommand.Parameters.Add(new MySqlParameter("@coluninit", coluninit ?? ""));
                                SQLCommand.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal ?? ""));

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "MYSQL - SQLcommand OK");

                                using (MySqlDataReader mySqlDataReader = SQLCommand.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "MYSQL - " + "DATAREADER CRIADO");

                                    while (mySqlDataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "(): " + "MYSQL - " + "DATAREADER TEM REGISTOS!");

                                        // Same id-only construction as in GetAll(); the full
                                        // objects are loaded after the connection closes.
                                        UserRating UserRating = new UserRating(
                                                                                mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingDate")),
                                                                                new Rating(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID"))),
                                                                                new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID"))),
                                                                                new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")))
                                                                              );

                                        lstUserRating.Add(UserRating);

                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "DataReader - MYSQL:\n RatingID->" + mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n RatingID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n ClienteID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID")).ToString() + "\n EstafetaID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")).ToString());
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "()", "SQLUserRating - " + "getAll" + "() - " + "switch" + "(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }

                }

                // Same enrichment as in GetAll(): each row costs one SQLRating.Get and two
                // SQLUser.Get calls, and any exception there makes the method return null.
                foreach (var user in lstUserRating)
                {
                    user.Rating = SQLRating.Get(user.Rating.Id);
                }
                foreach (var user in lstUserRating)
                {
                    user.UserClient = SQLUser.Get(user.UserClient.Id);
                }
                foreach (var user in lstUserRating)
                {
                    user.UserEstafeta = SQLUser.Get(user.UserEstafeta.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: " + nameof(SQLUserRating) + " - " + "getAll" + "() - \n" + ex.ToString());
                MessageBox.Show(nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - \n" +
                    " Ocorreram problemas com a ligação à Base de Dados: " + "\n" + ex.ToString(),
                    nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "Catch"
                    , MessageBoxButton.OK, MessageBoxImage.Error);

                return null; // Ocorreram problemas ao comunicar com a base de dados
            }

            return lstUserRating;
        }

        /// <summary>
        /// Returns one slice of userrating using MySQL's LIMIT offset, count. nPag is passed as a
        /// row offset, not a page index: nPag 20 and nItems 10 return up to ten rows after the
        /// first twenty, so a caller paging by page number must multiply first. Enrichment and
        /// null-on-error follow GetAll().
        /// </summary>
        public static List<UserRating> GetAll(int nPag, int nItems)
        {
            List<UserRating> lstUserRating = new List<UserRating>();
            string SQLcmd = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "<----Iniciar Query---->");
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection SQLConnection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // The two ints are concatenated into the SQL text rather than bound as
                            // parameters, and an int can only print digits and a minus sign. A
                            // negative value makes MySQL reject the statement, which ends in the
                            // catch with a null result. With no ORDER BY, consecutive slices are
                            // not guaranteed a stable order.
                            SQLcmd = "SELECT * FROM userrating limit "+ nPag.ToString() + ", "+ nItems.ToString()+";";

                            using (MySqlCommand SQLCommand = new MySqlCommand())
                            {
                                SQLCommand.CommandText = SQLcmd;
                                SQLCommand.CommandType = CommandType.Text;
                                SQLCommand.Connection = (MySqlConnection)SQLConnection;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "MYSQL - SQLcommand OK");

                                using (MySqlDataReader mySqlDataReader = SQLCommand.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "MYSQL - " + "DATAREADER CRIADO");

                                    while (mySqlDataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "(): " + "MYSQL - " + "DATAREADER TEM REGISTOS!");

                                        // Row mapping is identical to GetAll(); only the LIMIT
                                        // clause differs.
                                        UserRating UserRating = new UserRating(
                                                                                mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingDate")),
                                                                                new Rating(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID"))),
                                                                                new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID"))),
                                                                                new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")))
                                                                              );

                                        lstUserRating.Add(UserRating);

                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "DataReader - MYSQL:\n RatingID->" + mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n RatingID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n ClienteID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID")).ToString() + "\n EstafetaID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")).ToString());
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "()", "SQLUserRating - " + "getAll" + "() - " + "switch" + "(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }

                }

                // Same three enrichment passes as in GetAll(), run after the connection is closed.
                foreach (var user in lstUserRating)
                {
                    user.Rating = SQLRating.Get(user.Rating.Id);
                }
                foreach (var user in lstUserRating)
                {
                    user.UserClient = SQLUser.Get(user.UserClient.Id);
                }
                foreach (var user in lstUserRating)
                {
                    user.UserEstafeta = SQLUser.Get(user.UserEstafeta.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: " + nameof(SQLUserRating) + " - " + "getAll" + "() - \n" + ex.ToString());
                MessageBox.Show(nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - \n" +
                    " Ocorreram problemas com a ligação à Base de Dados: " + "\n" + ex.ToString(),
                    nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "Catch"
                    , MessageBoxButton.OK, MessageBoxImage.Error);

                return null; // Ocorreram problemas ao comunicar com a base de dados
            }

            return lstUserRating;
        }
        /// <summary>
        /// Filters ratings by four inclusive ranges at once: client Name, courier Name, rating
        /// Descri and RatingDate. Each pair of arguments is a lower and an upper bound. A row must
        /// satisfy all four ranges to be returned, and there is no row limit. Empty-list, null and
        /// enrichment rules match GetAll().
        /// </summary>
        public static List<UserRating> GetAll(string coluninit, string colunfinal, string coluninit2, string colunfinal2, string coluninit3, string colunfinal3, string coluninit4, string colunfinal4)
        {
            List<UserRating> lstUserRating = new List<UserRating>();
            string SQLcmd = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "<----Iniciar Query---->");
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection SQLConnection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // Three inner joins attach the client (user), the courier (user2) and
                            // the rating (rat). The range tests are written in the last ON clause,
                            // but with inner joins they act as a filter on the whole row. A rating
                            // whose client, courier or rating row is missing is dropped.
                            SQLcmd = "SELECT userrating.ClienteID, userrating.EstafetaID, userrating.RatingID, userrating.RatingDate " +
                                "FROM userrating as userrating " +
                                "Inner join user as user ON userrating.ClienteID = user.id " +
                                "Inner JOIN user as user2 ON userrating.EstafetaID = user2.id " +
                                "Inner JOIN rating as rat ON userrating.RatingID = rat.id " +
                                "and user.Name between @coluninit and @colunfinal " +
                                "and user2.Name between @coluninit2 and @colunfinal2 " +
                                "and rat.Descri between @coluninit3 and @colunfinal3 " +
                                "and userrating.RatingDate between @coluninit4 and @colunfinal4;";

                            using (MySqlCommand SQLCommand = new MySqlCommand())
                            {
                                SQLCommand.CommandText = SQLcmd;
                                SQLCommand.CommandType = CommandType.Text;
                                SQLCommand.Connection = (MySqlConnection)SQLConnection;
                                // A null lower bound becomes an empty string, which sorts before
                                // every other string, so that side of the range is left open.
                                SQLCommand.Parameters.Add(new MySqlParameter("@coluninit", coluninit ?? ""));
                                // Each upper bound gets "~" appended, so colunfinal "Ana" is sent
                                // as "Ana~". Where "~" sorts after letters, as in byte order,
                                // names that start with "Ana", such as "Anabela", then fall inside
                                // the range. A null upper bound becomes just "~", because C#
                                // concatenation treats null as empty.
                                SQLCommand.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal + "~"));
                                SQLCommand.Parameters.Add(new MySqlParameter("@coluninit2", coluninit2 ?? ""));
                                SQLCommand.Parameters.Add(new MySqlParameter("@colunfinal2", colunfinal2 + "~"));
                                SQLCommand.Parameters.Add(new MySqlParameter("@coluninit3", coluninit3 ?? ""));
                                SQLCommand.Parameters.Add(new MySqlParameter("@colunfinal3", colunfinal3 + "~"));
                                // The date lower bound is sent as the text given, and null becomes
                                // an empty string.
                                SQLCommand.Parameters.Add(new MySqlParameter("@coluninit4", coluninit4 ?? ""));
                                // Appending " 23:59:59" turns a date-only upper bound into the
                                // last second of that day, so ratings made later that day still
                                // match. This works only if colunfinal4 holds a date with no time
                                // part; a null becomes " 23:59:59" alone.
                                SQLCommand.Parameters.Add(new MySqlParameter("@colunfinal4", colunfinal4 + " 23:59:59"));

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "MYSQL - SQLcommand OK");

                                using (MySqlDataReader mySqlDataReader = SQLCommand.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "MYSQL - " + "DATAREADER CRIADO");

                                    while (mySqlDataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "(): " + "MYSQL - " + "DATAREADER TEM REGISTOS!");

                                        // Same id-only construction as the other readers, so the
                                        // loops below must run before the objects are complete.
                                        UserRating UserRating = new UserRating(
                                                                                mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingDate")),
                                                                                new Rating(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID"))),
                                                                                new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID"))),
                                                                                new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")))
                                                                              );

                                        lstUserRating.Add(UserRating);

                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "DataReader - MYSQL:\n RatingID->" + mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n RatingID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n ClienteID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID")).ToString() + "\n EstafetaID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")).ToString());
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: " + nameof(SQLUserRating) + " - " + nameof(GetAll) + "()", "SQLUserRating - " + "getAll" + "() - " + "switch" + "(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }

                }

                // Same enrichment as in GetAll(); an exception from SQLRating.Get or SQLUser.Get
                // ends in the catch with a null result.
                foreach (var user in lstUserRating)
                {
                    user.Rating = SQLRating.Get(user.Rating.Id);
                }
                foreach (var user in lstUserRating)
                {
                    user.UserClient = SQLUser.Get(user.UserClient.Id);
                }
                foreach (var user in lstUserRating)
                {
                    user.UserEstafeta = SQLUser.Get(user.UserEstafeta.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: " + nameof(SQLUserRating) + " - " + "getAll" + "() - \n" + ex.ToString());
                MessageBox.Show(nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - \n" +
                    " Ocorreram problemas com a ligação à Base de Dados: " + "\n" + ex.ToString(),
                    nameof(SQLUserRating) + " - " + nameof(GetAll) + "() - " + "Catch"
                    , MessageBoxButton.OK, MessageBoxImage.Error);

                return null; // Ocorreram problemas ao comunicar com a base de dados
            }

            return lstUserRating;
        }

        /// <summary>
        /// Looks up the row whose ClienteID equals userid and EstafetaID equals usertypeid, and
        /// returns it fully loaded like the list readers. It returns null when no row matches, when
        /// the DBMS is not MySQL, or when an error occurs; only the error case also shows the
        /// catch's error message box.
        /// </summary>
        public static UserRating Get(int userid, int usertypeid)
        {
            UserRating UserRating = null; // como cliente
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Get) + "() - " + "<----Iniciar Query---->");
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Get) + "() - " + "DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try
            {
                using (DbConnection SQLConnection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmdSQL = new MySqlCommand())
                            {
                                cmdSQL.CommandType = CommandType.Text;
                                cmdSQL.Connection = (MySqlConnection)SQLConnection;
                                // Parameters bind by name: @UserID is compared with ClienteID and
                                // @UserTypeID with EstafetaID.
                                cmdSQL.CommandText = "SELECT * FROM userrating where ClienteID=@UserID and EstafetaID=@UserTypeID;";

                                cmdSQL.Parameters.Add(new MySqlParameter("@UserID", userid));
                                cmdSQL.Parameters.Add(new MySqlParameter("@UserTypeID", usertypeid));

                                using (var mySqlDataReader = cmdSQL.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Get) + "() - " + "MYSQL - DataReader CRIADO: ");

                                    // Only the first row is read; if the pair appears more than
                                    // once, the other rows are ignored.
                                    if (mySqlDataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Get) + "() " + "MYSQL: " + "DATAREADER TEM REGISTO!");

                                        // Constructor arguments go in the order date, rating,
                                        // client, courier, as in the list readers.
                                        UserRating = new UserRating(
                                                                               mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingDate")),
                                                                               new Rating(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID"))),
                                                                               new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID"))),
                                                                               new User(mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")))
                                                                             );

                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                            Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Get) + "() - " + "DataReader - MYSQL:\n RatingID->" + mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n RatingID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("RatingID")).ToString() + "\n ClienteID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ClienteID")).ToString() + "\n EstafetaID->" + mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("EstafetaID")).ToString());
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: "+ nameof(SQLUserRating) + " - " + nameof(GetAll) + "()", "SQLUserRating - "+nameof(Get)+"() - "+"switch"+"(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }

                }
                // Enrichment runs only when a row was found, since UserRating.Rating would
                // otherwise be dereferenced on null.
                if (UserRating != null)
                {
                    UserRating.Rating = SQLRating.Get(UserRating.Rating.Id);
                    UserRating.UserClient = SQLUser.Get(UserRating.UserClient.Id);
                    UserRating.UserEstafeta = SQLUser.Get(UserRating.UserEstafeta.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: " + nameof(SQLUserRating) + " - " + "get" + "() - \n" + ex.ToString());
                MessageBox.Show(nameof(SQLUserRating)+ " - " +nameof(Get)+"() - \n"+
                    " Ocorreram problemas com a ligação à Base de Dados: " + "\n" +  ex.ToString(),
                    nameof(SQLUserRating)+ " - "+ nameof(Get)+"() - "+"Catch"
                    , MessageBoxButton.OK, MessageBoxImage.Error);

                return null; // Ocorreram problemas ao comunicar com a base de dados
            }

            return UserRating;

        }

        /// <summary>
        /// Counts the ratings a courier received (userrating rows with that EstafetaID). Returns 0
        /// after an error, which a message box reports.
        /// </summary>
        public static int GetVotos(int estafetaId)
        {
            // Unlike the other methods, this one does not check DBMS_ACTIVE. It casts straight to
            // MySqlConnection, so a non-MySQL connection raises InvalidCastException and the
            // method returns 0 through the catch.
            try
            {
                using (DbConnection SQLConnection = SQL_Connection.OpenConnection())
                using (MySqlCommand cmdSQL = new MySqlCommand("SELECT COUNT(*) FROM userrating where EstafetaID=@EstafetaID;", (MySqlConnection)SQLConnection))
                {
                    cmdSQL.Parameters.Add(new MySqlParameter("@EstafetaID", estafetaId));
                    // For COUNT(*), ExecuteScalar returns a 64-bit integer, which Convert.ToInt32
                    // narrows. A courier with no ratings yields 0.
                    return Convert.ToInt32(cmdSQL.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: " + nameof(SQLUserRating) + " - " + nameof(GetVotos) + "() - \n" + ex.ToString());
                MessageBox.Show(nameof(SQLUserRating) + " - " + nameof(GetVotos) + "() - \n" +
                    " Ocorreram problemas com a ligação à Base de Dados: " + "\n" + ex.ToString(),
                    nameof(SQLUserRating) + " - " + nameof(GetVotos) + "() - " + "Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // The caller cannot tell this error value apart from a courier with no ratings,
                // except by the message box shown just before.
                return 0;
            }
        }

        /// <summary>
        /// Overwrites all four columns of the row whose ClienteID and EstafetaID equal those in
        /// Settings.UserRatingTemp, using the values in UserRating. Settings.UserRatingTemp must
        /// hold the rating as it was before editing, since it supplies the key. If the edit changes
        /// the client or the courier, the row moves to the new pair.
        /// </summary>
        public static void Set(UserRating UserRating)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Set) + "() - " + "<----Iniciar Query---->");
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Set) + "() - " + "DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection SQLConnection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmdSQL = ((MySqlConnection)SQLConnection).CreateCommand())
                            {
                                cmdSQL.CommandType = CommandType.Text;
                                cmdSQL.CommandText = "UPDATE userrating SET " +
                                    " ClienteID = @clienteid, EstafetaID = @estafetaid, RatingID = @ratingid, " +
                                    "RatingDate = @ratingdate " +
                                    "WHERE ClienteID = @clienteid2 and EstafetaID = @estafetaid2;";

                                // The new values use @clienteid, @estafetaid, @ratingid and
                                // @ratingdate; the key uses the separate @clienteid2 and
                                // @estafetaid2, so the old and new ids can differ.
                                cmdSQL.Parameters.Add(new MySqlParameter("@clienteid", UserRating.UserClient.Id));
                                cmdSQL.Parameters.Add(new MySqlParameter("@estafetaid", UserRating.UserEstafeta.Id));
                                cmdSQL.Parameters.Add(new MySqlParameter("@ratingid", UserRating.Rating.Id));
                                cmdSQL.Parameters.Add(new MySqlParameter("@ratingdate", UserRating.RatingDate));

                                // A null Settings.UserRatingTemp throws here, outside the inner
                                // try, and so reaches the outer catch.
                                cmdSQL.Parameters.Add(new MySqlParameter("@clienteid2", Settings.UserRatingTemp.UserClient.Id));
                                cmdSQL.Parameters.Add(new MySqlParameter("@estafetaid2", Settings.UserRatingTemp.UserEstafeta.Id));


                                // This inner try handles any failure of the update itself,
                                // including a row count other than 1, by showing a warning that
                                // the client is already linked to the courier. Such errors never
                                // reach the outer catch. For example, a key from UserRatingTemp
                                // that matches no row gives a count of 0 and also ends here.
                                try
                                {
                                    if (cmdSQL.ExecuteNonQuery() != 1)
                                        throw new InvalidProgramException("SQLFavorite - set()" + " - " + "mysql: ");
                                }
                                catch(Exception)
                                {
                                    // The warning reads UserClient.Name and UserEstafeta.Name, so
                                    // both must be non-null; otherwise this handler throws to the
                                    // outer catch.
                                    MessageBox.Show("O Cliente " + UserRating.UserClient.Name + " já está associado ao Estafeta " + UserRating.UserEstafeta.Name, "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                                }
                            }
                            break;
                        default:
                            // No update runs on this path, and the method returns normally after
                            // the message.
                            MessageBox.Show("O DBMS Ativo não está definido: "+ nameof(SQLUserRating) + " - " + nameof(GetAll) + "()", "SQLUserRating - "+nameof(Set)+"() - "+"switch"+"(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // Only errors outside the update statement reach this catch, such as failing to
                // open the connection or a null key object.
                Console.WriteLine("Erro: " + nameof(SQLUserRating) + " - " + "set" + "()" + " - \n" + ex.ToString());
                MessageBox.Show(nameof(SQLUserRating)+ " - " +nameof(Set)+"()" + " - \n"+
                    " Ocorreram problemas com a ligação à Base de Dados: " +"\n"+ ex.ToString(),
                    nameof(SQLUserRating)+ " - "+nameof(Set)+"()" + " - "+"Catch"
                    , MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Deletes the row keyed by the client and courier ids of the given UserRating; RatingID
        /// and RatingDate play no part. A count of zero deleted rows, or of more than one, raises
        /// an exception that the catch below reports. The method returns normally in every case.
        /// </summary>
        public static void Del(UserRating UserRating)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Del) + "() - " + "<----Iniciar Query---->");
                Console.WriteLine("Debug: " + nameof(SQLUserRating) + " - " + nameof(Del) + "() - " + "DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection SQLConnection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmdSQL = ((MySqlConnection)SQLConnection).CreateCommand())
                            {
                                cmdSQL.CommandType = CommandType.Text;
                                // The WHERE clause uses only the two ids that together identify a
                                // rating row.
                                cmdSQL.CommandText = "DELETE FROM userrating WHERE ClienteID=@clienteid and EstafetaID=@estafetaid;";


                                cmdSQL.Parameters.Add(new MySqlParameter("@clienteid", UserRating.UserClient.Id));
                                cmdSQL.Parameters.Add(new MySqlParameter("@estafetaid", UserRating.UserEstafeta.Id));


                                // A count of 0 means no row had that client and courier pair.
                                if (cmdSQL.ExecuteNonQuery() != 1)
                                    throw new InvalidProgramException(nameof(SQLUserRating)+" - "+ "del"+"()" + " - " + "mysql: ");
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: "+ nameof(SQLUserRating) + " - " + nameof(GetAll) + "()", "SQLUserRating - "+nameof(Del)+"() - "+"switch"+"(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not returned, so the caller cannot tell whether the delete
                // took place.
                Console.WriteLine("Erro: " + nameof(SQLUserRating) + " - " + "del" + "() - \n" + ex.ToString());
                MessageBox.Show(nameof(SQLUserRating)+ " - " +nameof(Del)+"() - \n"+
                    " Ocorreram problemas com a ligação à Base de Dados: "+ "\n"+ex.ToString(),
                    nameof(SQLUserRating)+ " - "+nameof(Del)+"()"+" - " + "Catch"
                    , MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
