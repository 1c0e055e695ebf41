/*
 * Reads and writes Profile records, which link a user to a user type with a creation date, in a
 * MySQL "profile" table; a row is found by its UserID and UserTypeID pair. Each method opens a
 * connection through SQL_Connection.OpenConnection and switches on SQL_Connection.DBMS_ACTIVE. It
 * runs its command only for the five MySQL constants; any other value shows a dialog and does
 * nothing. Read methods first build Profiles whose User and UserType carry only ids, then, after
 * the connection is disposed, swap them for full objects from SQLUser.Get and SQLUserType.Get.
 * Errors are caught in each method and shown in a dialog; reads then return null, and Set also
 * depends on Settings.ProfileTemp holding the key of the row to change.
 */
using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;
using System;
using System.Collections.Generic;
using Console = System.Console;

namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// Has no instance state: every member is static, and the only field is a compile-time
    /// constant, so callers use the class directly and nothing is shared between calls apart from
    /// the static settings it reads.
    /// </summary>
    class SQLProfile
    {
        /// <summary>
        /// Every debug check tests Settings.DEBUG_GERAL &amp;&amp; DEBUG_LOCAL, so while this
        /// constant is false no console tracing in this class runs, whatever the global setting
        /// holds.
        /// </summary>
        private const bool DEBUG_LOCAL = false;

        //Query - CRUD - CREATE | DEVE RECEBER OS DADOS DO OBJETO, NÃO DA JANELA
        public static void Add(Profile Profile)
        {
            // Add inserts one row built from Profile.User.Id, Profile.UserType.Id and
            // Profile.DateCreate. Those members are read only inside the try below, so a null
            // Profile, User or UserType ends in the catch dialog rather than escaping to the
            // caller.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            // Everything from here on, including a failed connection, a bad cast and the
            // affected-row check, lands in the catch at the end, so the caller never gets an
            // exception and has no return value to test for failure.
            try
            {
                // The using block disposes the connection on every path out of the switch,
                // including the exception thrown after a wrong row count.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    // The five MySQL constants share one branch; any other active DBMS falls to
                    // default, where nothing is inserted.
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The cast relies on OpenConnection returning a MySqlConnection
                            // whenever a MySQL DBMS is active; if it returns anything else, the
                            // InvalidCastException is caught below like a database error.
                            using (var cmd = ((MySqlConnection) conn).CreateCommand())
                            {
                                cmd.CommandType = System.Data.CommandType.Text;
                                // The values travel as parameters rather than being joined into
                                // the SQL text, so quotes or other characters in them cannot
                                // change the statement.
                                cmd.CommandText =
                                    "INSERT INTO profile(UserTypeID, UserID, DateCreate)VALUES(@usertypeid, @userid, @datecreate);";
                                cmd.Parameters.Add(new MySqlParameter("@usertypeid", Profile.UserType.Id));
                                cmd.Parameters.Add(new MySqlParameter("@userid", Profile.User.Id));
                                cmd.Parameters.Add(new MySqlParameter("@datecreate", Profile.DateCreate));
                                // ExecuteNonQuery returns the number of affected rows; any count
                                // other than exactly one is turned into an exception, so an insert
                                // that changes no row ends in the same catch dialog as a database
                                // error.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLProfile - add() - mysql: ");
                                }
                            }
                            break;
                        // With a non-MySQL DBMS active, Add shows an error dialog and returns
                        // normally without touching the database.
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - Add() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Error);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception, with stack trace, goes to the console, and the dialog below
                // repeats it for the user.
                Console.WriteLine("Erro: SQLProfile_mors - add() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - Add() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Information);
            }
        }
        //Query - CRUD - READ

        public static List<Profile> GetAll()
        {
            // Parameterless GetAll returns at most nine rows: "limit 0, 9" skips none and takes
            // nine. The query has no ORDER BY, so which nine rows come back is left to the server.
            var lst = new List<Profile>();
            // Set only inside the MySQL branch; on any other DBMS the list stays empty and is
            // returned as an empty list, not null.
            string sql = "";

            //escreve console
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // The connection stays open only while the reader runs; the User and UserType
                // lookups further down happen after it is disposed.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // SELECT * is read by column name through GetOrdinal below, so the
                            // table's column order does not matter, but the columns DateCreate,
                            // UserID and UserTypeID must exist.
                            sql = "SELECT * FROM profile limit 0, 9;";
                            //escreve console
                            using (var cmd = new MySqlCommand())
                            {
                                //parametros do comando
                                cmd.CommandText = sql;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection) conn;
                                //escreve consola
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - SQLcommand OK");
                                }

                                // The reader is disposed before the command and the connection, in
                                // reverse order of the nested using blocks.
                                using (var reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Read returns false at once on an empty result, leaving the
                                    // list empty.
                                    while (reader.Read())
                                    {
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine(
                                                "Debug: SQLProfile - getAll(): MYSQL - DATAREADER TEM REGISTOS!");
                                        }

                                        // User and UserType here hold only the ids read from the
                                        // row; the two passes after the connection closes replace
                                        // them with full objects.
                                        var item = new Profile(
                                            reader.GetDateTime(reader.GetOrdinal("DateCreate")),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserID"))),
                                            new UserType(reader.GetInt32(reader.GetOrdinal("UserTypeID"))));
                                        // Rows are added in the order the server returns them, and
                                        // the later passes keep that order.
                                        lst.Add(item);
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            // This block reads the same columns a second time only
                                            // to print them, and it runs only when both debug
                                            // flags are true.
                                            Console.WriteLine("Debug: SQLProfile - getAll() - DataReader - MYSQL:" +
                                                              "\n DateCreate->" +
                                                              reader.GetDateTime(reader.GetOrdinal("DateCreate"))
                                                                  .ToString() +
                                                              "\n UserID->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserID")).ToString() +
                                                              "\n UserTypeId->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserTypeId"))
                                                                  .ToString());
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - getAll() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }

                // One SQLUser.Get call per profile, made after the connection above is disposed;
                // nine rows mean nine user lookups here and nine type lookups in the next pass.
                foreach (Profile profile in lst)
                {
                    profile.User = SQLUser.Get(profile.User.Id);
                }

                foreach (Profile profile in lst)
                {
                    // Both passes run inside the try, so an exception from any single lookup
                    // discards the whole list and the method returns null.
                    profile.UserType = SQLUserType.Get(profile.UserType.Id);
                }
            }
            catch (Exception ex)
            {
                // The catch covers connection, query, reading and lookup failures alike, and the
                // dialog shows the full exception text.
                Console.WriteLine("Erro: SQLProfile - getAll() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - GetAll() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
                // Null marks failure, while an empty list means the query matched nothing or a
                // non-MySQL DBMS is active, so callers must check for both.
                return null;
            }

            return lst;
        }

        public static List<Profile> GetAllUnpaged()
        {
            // GetAllUnpaged reads the same rows as GetAll() without any LIMIT, so every profile in
            // the table is loaded and then costs two lookups, one for the user and one for the
            // type.
            var lst = new List<Profile>();
            // Assigned only in the MySQL branch, as in the other readers.
            string sql = "";

            //escreve console
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // As in GetAll(), the connection is closed before the per-row lookups start.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // No ORDER BY and no LIMIT: all rows, in whatever order the server
                            // returns them.
                            sql = "SELECT * FROM profile;";
                            //escreve console
                            using (var cmd = new MySqlCommand())
                            {
                                //parametros do comando
                                cmd.CommandText = sql;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                //escreve consola
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - SQLcommand OK");
                                }

                                // One reader pass; each row becomes one Profile with id-only User
                                // and UserType.
                                using (var reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // An empty table leaves the list empty, and that empty list is
                                    // returned.
                                    while (reader.Read())
                                    {
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine(
                                                "Debug: SQLProfile - getAll(): MYSQL - DATAREADER TEM REGISTOS!");
                                        }

                                        // Same row mapping as GetAll(); DateCreate must be
                                        // non-NULL, or GetDateTime throws and the method returns
                                        // null.
                                        var item = new Profile(
                                            reader.GetDateTime(reader.GetOrdinal("DateCreate")),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserID"))),
                                            new UserType(reader.GetInt32(reader.GetOrdinal("UserTypeID"))));
                                        lst.Add(item);
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLProfile - getAll() - DataReader - MYSQL:" +
                                                              "\n DateCreate->" +
                                                              reader.GetDateTime(reader.GetOrdinal("DateCreate"))
                                                                  .ToString() +
                                                              "\n UserID->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserID")).ToString() +
                                                              "\n UserTypeId->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserTypeId"))
                                                                  .ToString());
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - getAll() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }

                // Resolves every user after the connection is closed; the cost grows with the row
                // count because nothing limits the query.
                foreach (Profile profile in lst)
                {
                    profile.User = SQLUser.Get(profile.User.Id);
                }

                foreach (Profile profile in lst)
                {
                    // Replaces each id-only UserType with the full record from SQLUserType.Get.
                    profile.UserType = SQLUserType.Get(profile.UserType.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLProfile - getAll() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - GetAll() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
                // Null on any failure, including a failure in one of the lookups above.
                return null;
            }

            return lst;
        }

        public static List<Profile> GetAllGrafico(string coluninit, string colunfinal)
        {
            // GetAllGrafico keeps the profiles whose user type description lies in an inclusive
            // text range from coluninit to colunfinal extended with "~".
            var lst = new List<Profile>();
            // Set only in the MySQL branch; other DBMS values return an empty list.
            string sql = "";

            //escreve console
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // The connection is disposed before the lookup passes below.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The range test sits in the ON clause of an inner join, which here
                            // has the same effect as a WHERE: a profile whose UserTypeID has no
                            // usertype row, or whose description falls outside the range, is
                            // dropped.
                            sql = "SELECT profile.UserTypeID, profile.UserID, profile.DateCreate FROM profile Inner join usertype as usertype ON profile.UserTypeID = usertype.id and usertype.Descri between @coluninit and @colunfinal;";
                            //escreve console
                            using (var cmd = new MySqlCommand())
                            {
                                //parametros do comando
                                cmd.CommandText = sql;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // A null start becomes an empty string rather than a NULL
                                // parameter; against NULL, BETWEEN would match no row at all.
                                cmd.Parameters.Add(new MySqlParameter("@coluninit", coluninit ?? ""));
                                // Appending "~", which sorts after letters and digits in ASCII,
                                // lets descriptions that begin with colunfinal fall inside the
                                // range: "C" becomes "C~", above "Cliente" under a byte-wise
                                // comparison. A null colunfinal gives "~", since null plus a
                                // string in C# is just that string.
                                cmd.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal + "~"));
                                //escreve consola
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - SQLcommand OK");
                                }

                                // Only three columns are selected, named exactly as the reader
                                // asks for them below.
                                using (var reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Each matching row becomes one Profile; a profile is listed
                                    // once for each usertype row its join condition matches.
                                    while (reader.Read())
                                    {
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine(
                                                "Debug: SQLProfile - getAll(): MYSQL - DATAREADER TEM REGISTOS!");
                                        }

                                        // Same mapping as the other readers: id-only User and
                                        // UserType, resolved after the connection closes.
                                        var item = new Profile(
                                            reader.GetDateTime(reader.GetOrdinal("DateCreate")),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserID"))),
                                            new UserType(reader.GetInt32(reader.GetOrdinal("UserTypeID"))));
                                        // The query has no ORDER BY, so the list order is whatever
                                        // the server returns.
                                        lst.Add(item);
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLProfile - getAll() - DataReader - MYSQL:" +
                                                              "\n DateCreate->" +
                                                              reader.GetDateTime(reader.GetOrdinal("DateCreate"))
                                                                  .ToString() +
                                                              "\n UserID->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserID")).ToString() +
                                                              "\n UserTypeId->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserTypeId"))
                                                                  .ToString());
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - getAll() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }

                // User lookups run after the reader and connection are gone.
                foreach (Profile profile in lst)
                {
                    profile.User = SQLUser.Get(profile.User.Id);
                }

                foreach (Profile profile in lst)
                {
                    // Replaces each id-only UserType with the full record from SQLUserType.Get.
                    profile.UserType = SQLUserType.Get(profile.UserType.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLProfile - getAll() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - GetAll() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
                // Null on any error, as opposed to an empty list when no description falls in the
                // range.
                return null;
            }

            return lst;
        }
        /// <summary>
        /// Filters by three inclusive ranges given in pairs: user type description, user name and
        /// creation date, built like SQLUserEstafetaVehicle's filter ("~" closes the text ranges,
        /// the end date counts in full). Returns null after showing a dialog on any error.
        /// </summary>
        public static List<Profile> GetAllFiltro(string coluninit, string colunfinal, string coluninit2, string colunfinal2, string coluninit3, string colunfinal3)
        {
            // Filled only in the MySQL branch and returned empty for any other DBMS.
            var lst = new List<Profile>();
            try
            {
                // The connection is disposed before the single lookup loop further down.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Unlike the other readers, this method writes no debug output.
                            using (var cmd = new MySqlCommand())
                            {
                                // Both joins are inner joins, so a profile whose user or user type
                                // row is missing never appears. The three BETWEEN tests sit in the
                                // ON clause of the second join and act as filters on the joined
                                // rows.
                                cmd.CommandText = "SELECT profile.UserTypeID, profile.UserID, profile.DateCreate FROM profile " +
                                    "Inner join usertype as usertype ON profile.UserTypeID = usertype.id Inner join user as user2 ON profile.UserID = user2.id " +
                                    "and usertype.Descri between @typeinit and @typefinal and user2.Name between @nameinit and @namefinal " +
                                    "and profile.DateCreate between @datainit and @datafinal;";
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // Each null start becomes an empty string, so a missing lower
                                // bound does not turn the comparison into NULL.
                                cmd.Parameters.Add(new MySqlParameter("@typeinit", coluninit ?? ""));
                                // The "~" suffix stretches the upper bound past every text that
                                // begins with the given end value, for both the type and the name
                                // range.
                                cmd.Parameters.Add(new MySqlParameter("@typefinal", colunfinal + "~"));
                                cmd.Parameters.Add(new MySqlParameter("@nameinit", coluninit2 ?? ""));
                                cmd.Parameters.Add(new MySqlParameter("@namefinal", colunfinal2 + "~"));
                                // The start date is sent as text and compared by MySQL against the
                                // DateCreate column.
                                cmd.Parameters.Add(new MySqlParameter("@datainit", coluninit3 ?? ""));
                                // " 23:59:59" is appended so that an end value holding only a day
                                // covers that whole day rather than stopping at its first second.
                                cmd.Parameters.Add(new MySqlParameter("@datafinal", colunfinal3 + " 23:59:59"));
                                using (var reader = cmd.ExecuteReader())
                                {
                                    // Rows map straight to Profiles with id-only User and
                                    // UserType, with no debug output.
                                    while (reader.Read())
                                    {
                                        lst.Add(new Profile(
                                            reader.GetDateTime(reader.GetOrdinal("DateCreate")),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserID"))),
                                            new UserType(reader.GetInt32(reader.GetOrdinal("UserTypeID")))));
                                    }
                                }
                            }
                            break;
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAllFiltro()",
                                "SQLProfile - GetAllFiltro() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }

                // One loop resolves both the user and the type of each profile, instead of the two
                // passes the other readers use; the number of lookups is the same.
                foreach (Profile profile in lst)
                {
                    profile.User = SQLUser.Get(profile.User.Id);
                    profile.UserType = SQLUserType.Get(profile.UserType.Id);
                }
            }
            catch (Exception ex)
            {
                // The error goes to the console and a dialog, and the method then returns null.
                Console.WriteLine("Erro: SQLProfile - GetAllFiltro() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - GetAllFiltro() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - GetAllFiltro() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
                return null;
            }

            return lst;
        }
        public static List<Profile> GetAll(int nPag, int nItems)
        {
            // This GetAll overload pages the table: nPag is the row offset and nItems the page
            // size.
            var lst = new List<Profile>();
            // Assigned in the MySQL branch from the two integers.
            string sql = "";

            //escreve console
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // The connection is disposed before the lookup passes below.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Both numbers go straight into LIMIT, so nPag counts rows, not pages:
                            // nPag 20 and nItems 10 give "limit 20, 10", rows 21 to 30. They are
                            // ints, so only digits and a minus sign can enter the text, and a
                            // negative value gives SQL that MySQL rejects, ending in the catch and
                            // a null return.
                            sql = "SELECT * FROM profile limit " + nPag + ", " + nItems + ";";
                            //escreve console
                            using (var cmd = new MySqlCommand())
                            {
                                //parametros do comando
                                cmd.CommandText = sql;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection) conn;
                                //escreve consola
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - SQLcommand OK");
                                }

                                // A page past the end of the table returns no rows and therefore
                                // an empty list.
                                using (var reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // With no ORDER BY, which rows make up a given page is left to
                                    // the server.
                                    while (reader.Read())
                                    {
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine(
                                                "Debug: SQLProfile - getAll(): MYSQL - DATAREADER TEM REGISTOS!");
                                        }

                                        // Same mapping as the other readers, resolved after the
                                        // connection closes.
                                        var item = new Profile(
                                            reader.GetDateTime(reader.GetOrdinal("DateCreate")),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserID"))),
                                            new UserType(reader.GetInt32(reader.GetOrdinal("UserTypeID"))));
                                        lst.Add(item);
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLProfile - getAll() - DataReader - MYSQL:" +
                                                              "\n DateCreate->" +
                                                              reader.GetDateTime(reader.GetOrdinal("DateCreate"))
                                                                  .ToString() +
                                                              "\n UserID->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserID")).ToString() +
                                                              "\n UserTypeId->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserTypeId"))
                                                                  .ToString());
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - getAll() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }

                // Costs one user lookup per row on the page, so at most nItems calls.
                foreach (Profile profile in lst)
                {
                    profile.User = SQLUser.Get(profile.User.Id);
                }

                foreach (Profile profile in lst)
                {
                    // Costs one type lookup per row on the page.
                    profile.UserType = SQLUserType.Get(profile.UserType.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLProfile - getAll() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - GetAll() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
                // Null on failure; callers tell it apart from an empty page by the null check.
                return null;
            }

            return lst;
        }
        
        
        public static List<Profile> GetAll(string coluninit, string colunfinal, string adc)
        {
            // This overload searches by user name and sorts by name. It reads coluninit and adc;
            // colunfinal does not enter the query.
            var lst = new List<Profile>();
            // Built in the MySQL branch, where the sort direction is joined into the text.
            string sql = "";

            //escreve console
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Only adc equal to "desc" in any case, after trimming, gives DESC;
                            // null, empty or any other text gives ASC. Picking one of two fixed
                            // words keeps caller text out of the concatenated SQL.
                            string ordem = adc != null && adc.Trim().Equals("DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
                            // The inner join keeps only profiles whose user exists and whose name
                            // matches, and it orders them by that name; a user with several
                            // profiles appears once per profile.
                            sql = "SELECT profile.UserTypeID, profile.UserID, profile.DateCreate FROM profile as profile Inner JOIN user as user2 ON profile.UserID = user2.id and user2.Name like @nome Order by user2.Name " + ordem + ";";
                            //escreve console
                            using (var cmd = new MySqlCommand())
                            {
                                //parametros do comando
                                cmd.CommandText = sql;
                                // Plain text command; the name pattern is bound as the @nome
                                // parameter below.
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection) conn;
                                // Runs of "%" act as one wildcard in LIKE, so coluninit "ana"
                                // gives "%%%ana%%", matching any name that contains "ana". A null
                                // coluninit gives "%%%%%", which matches every non-NULL name.
                                cmd.Parameters.Add(new MySqlParameter("@nome", "%%%" + coluninit + "%%"));
                                //escreve consola
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - SQLcommand OK");
                                }

                                // Rows arrive already sorted by name, and the list keeps that
                                // order.
                                using (var reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // No match leaves the list empty, and that empty list is
                                    // returned.
                                    while (reader.Read())
                                    {
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine(
                                                "Debug: SQLProfile - getAll(): MYSQL - DATAREADER TEM REGISTOS!");
                                        }

                                        // Same mapping as the other readers; DateCreate comes from
                                        // the profile row.
                                        var item = new Profile(
                                            reader.GetDateTime(reader.GetOrdinal("DateCreate")),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserID"))),
                                            new UserType(reader.GetInt32(reader.GetOrdinal("UserTypeID"))));
                                        lst.Add(item);
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLProfile - getAll() - DataReader - MYSQL:" +
                                                              "\n DateCreate->" +
                                                              reader.GetDateTime(reader.GetOrdinal("DateCreate"))
                                                                  .ToString() +
                                                              "\n UserID->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserID")).ToString() +
                                                              "\n UserTypeId->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserTypeId"))
                                                                  .ToString());
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - getAll() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }

                // The lookups run after the connection closes and keep the name order.
                foreach (Profile profile in lst)
                {
                    profile.User = SQLUser.Get(profile.User.Id);
                }

                foreach (Profile profile in lst)
                {
                    // Every profile here came through the inner join, so each has a type id to
                    // resolve.
                    profile.UserType = SQLUserType.Get(profile.UserType.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLProfile - getAll() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - GetAll() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
                // Null on failure, while an empty list means no name matched.
                return null;
            }

            return lst;
        }
        public static List<Profile> GetAllUsers(string coluninit, string colunfinal, string adc, int nPag, int nItems)
        {
            // GetAllUsers starts from the User table and left-joins Profile, so it lists users,
            // not profiles. A user with no profile still gets one row with NULL profile columns,
            // and a user with several profiles gets one row for each.
            var lst = new List<Profile>();
            // Built in the MySQL branch from the sort word and the two paging integers.
            string sql = "";

            //escreve console
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // The connection is disposed before the lookup passes below.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Same rule as the name search: only a trimmed "desc" in any case
                            // sorts descending, and anything else sorts ascending.
                            string ordem = adc != null && adc.Trim().Equals("DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
                            // user.ID is aliased as UserID, so the reader finds the user id even
                            // when no profile row joined. The UserType join adds no selected
                            // column. The same LIMIT rule applies as in the paged GetAll: nPag is
                            // a row offset, not a page number.
                            sql = "SELECT profile.UserTypeID, user.ID as UserID, profile.DateCreate FROM User as user Left Join Profile as profile ON profile.UserID = user.ID Left Join UserType on profile.UserTypeID = UserType.ID where user.Name like @nome Order by user.Name " + ordem + " limit " + nPag + ", " + nItems + ";";
                            //escreve console
                            using (var cmd = new MySqlCommand())
                            {
                                //parametros do comando
                                cmd.CommandText = sql;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection) conn;
                                // Same LIKE pattern as the name search: "%%%" plus the text plus
                                // "%%" matches any name that contains the text.
                                cmd.Parameters.Add(new MySqlParameter("@nome", "%%%" + coluninit + "%%"));
                                //escreve consola
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - SQLcommand OK");
                                }

                                // Rows come back sorted by user name and limited to one page.
                                using (var reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Each row is one user, paired with at most one of that user's
                                    // profiles.
                                    while (reader.Read())
                                    {
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine(
                                                "Debug: SQLProfile - getAll(): MYSQL - DATAREADER TEM REGISTOS!");
                                        }

                                        // Starts every item as if it had no profile: the current
                                        // time as a placeholder date and a null UserType. The two
                                        // checks below overwrite these when a profile row joined.
                                        var item = new Profile(
                                            DateTime.Now,
                                            new User(reader.GetInt32(reader.GetOrdinal("UserID"))),
                                            null);
                                        // The creation date is read only when a profile joined;
                                        // without a match every Profile column is NULL together,
                                        // so UserTypeID being NULL signals that case.
                                        if (!reader.IsDBNull(reader.GetOrdinal("UserTypeID")))
                                        {
                                            item.DateCreate = reader.GetDateTime(reader.GetOrdinal("DateCreate"));
                                        }

                                        // The type id is set only when present, so a user without
                                        // a profile keeps a null UserType in the returned list.
                                        if (!reader.IsDBNull(reader.GetOrdinal("UserTypeID")))
                                        {
                                            item.UserType = new UserType(reader.GetInt32(reader.GetOrdinal("UserTypeID")));
                                        }

                                        // Users without a profile are added too, with the
                                        // placeholder date and a null type.
                                        lst.Add(item);
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLProfile - getAll() - DataReader - MYSQL:" +
                                                              "\n DateCreate->" +
                                                              reader.GetDateTime(reader.GetOrdinal("DateCreate"))
                                                                  .ToString() +
                                                              "\n UserID->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserID")).ToString() +
                                                              "\n UserTypeId->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserTypeId"))
                                                                  .ToString());
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - getAll() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }

                // Each user is resolved, including those without a profile, because UserID is
                // always filled from user.ID.
                foreach (Profile profile in lst)
                {
                    profile.User = SQLUser.Get(profile.User.Id);
                }

                foreach (Profile profile in lst)
                {
                    // The null check skips users without a profile; calling SQLUserType.Get on
                    // them would dereference the null UserType.
                    if (profile.UserType != null)
                    {
                        profile.UserType = SQLUserType.Get(profile.UserType.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one in a lookup, discards the page and returns null.
                Console.WriteLine("Erro: SQLProfile - getAll() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - GetAll() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
                return null;
            }

            return lst;
        }
                /// <summary>
                /// Same row shape as GetAllUsers, with no name filter, no order and no limit. Every
                /// user appears, those without a profile with a placeholder date and no type.
                /// </summary>
                public static List<Profile> GetAllUsers()
        {
            // Filled only in the MySQL branch and returned empty for any other DBMS.
            var lst = new List<Profile>();
            // Assigned the unfiltered left-join query in the MySQL branch.
            string sql = "";

            //escreve console
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // The connection is disposed before the lookup passes below.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Same joins and alias as the paged GetAllUsers; with no ORDER BY the
                            // row order is left to the server.
                            sql = "SELECT profile.UserTypeID, user.ID as UserID, profile.DateCreate FROM User as user Left Join Profile as profile ON profile.UserID = user.ID Left Join UserType on profile.UserTypeID = UserType.ID;";
                            //escreve console
                            using (var cmd = new MySqlCommand())
                            {
                                //parametros do comando
                                cmd.CommandText = sql;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection) conn;
                                //escreve consola
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - SQLcommand OK");
                                }

                                // The whole User table is read in one pass.
                                using (var reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLProfile - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Each row is one user with at most one of that user's
                                    // profiles, so a user with two profiles gives two items.
                                    while (reader.Read())
                                    {
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine(
                                                "Debug: SQLProfile - getAll(): MYSQL - DATAREADER TEM REGISTOS!");
                                        }

                                        // Placeholder values for users without a profile, replaced
                                        // below when a profile joined.
                                        var item = new Profile(
                                            DateTime.Now,
                                            new User(reader.GetInt32(reader.GetOrdinal("UserID"))),
                                            null);
                                        // A NULL UserTypeID means no profile row joined, so
                                        // DateCreate is left at the placeholder.
                                        if (!reader.IsDBNull(reader.GetOrdinal("UserTypeID")))
                                        {
                                            item.DateCreate = reader.GetDateTime(reader.GetOrdinal("DateCreate"));
                                        }

                                        // The type id is filled only for users that have a
                                        // profile.
                                        if (!reader.IsDBNull(reader.GetOrdinal("UserTypeID")))
                                        {
                                            item.UserType = new UserType(reader.GetInt32(reader.GetOrdinal("UserTypeID")));
                                        }

                                        // Every user row is added, with or without a profile.
                                        lst.Add(item);
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLProfile - getAll() - DataReader - MYSQL:" +
                                                              "\n DateCreate->" +
                                                              reader.GetDateTime(reader.GetOrdinal("DateCreate"))
                                                                  .ToString() +
                                                              "\n UserID->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserID")).ToString() +
                                                              "\n UserTypeId->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserTypeId"))
                                                                  .ToString());
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - getAll() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }

                // One user lookup per row, so the cost grows with the size of the User table.
                foreach (Profile profile in lst)
                {
                    profile.User = SQLUser.Get(profile.User.Id);
                }

                // Skips rows with a null UserType, which belong to users that have no profile.
                foreach (Profile profile in lst)
                {
                    if (profile.UserType != null)
                    {
                        profile.UserType = SQLUserType.Get(profile.UserType.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLProfile - getAll() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - GetAll() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
                // Null on failure; an empty list is returned only on a non-MySQL DBMS or when the
                // User table is empty.
                return null;
            }

            return lst;
        }
        public static Profile Get(int userid, int usertypeid)
        {
            // Get looks up the single profile for one user and user type pair. It stays null when
            // no row matches, and it is also null after an error, so the return value cannot tell
            // the two cases apart.
            Profile Profile = null;

            //escreve console
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // The connection is disposed before the user and type lookups below.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:


                            // The command takes its connection explicitly, while Add, Set and Del
                            // create theirs with CreateCommand.
                            using (var cmd = new MySqlCommand())
                            {
                                //parametros do comando
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // Both parts of the key are bound as parameters; if several rows
                                // shared the pair, only the first one read would be used.
                                cmd.CommandText =
                                    "SELECT * FROM profile where UserID=@UserID and UserTypeID=@UserTypeID;";
                                cmd.Parameters.Add(new MySqlParameter("@UserID", userid));
                                cmd.Parameters.Add(new MySqlParameter("@UserTypeID", usertypeid));
                                //escreve consola
                                using (var reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        // Runs only when both debug flags are true, like every
                                        // trace in the class.
                                        Console.WriteLine("Debug: SQLProfile - get() - MYSQL - DataReader CRIADO: ");
                                    }

                                    // Read returns false when nothing matches, leaving Profile
                                    // null.
                                    if (reader.Read())
                                    {
                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine(
                                                "Debug: SQLProfile - get() MYSQL: DATAREADER TEM REGISTO!");
                                        }

                                        // The result starts with an id-only User and UserType,
                                        // resolved below once the connection is closed.
                                        Profile = new Profile(
                                            reader.GetDateTime(reader.GetOrdinal("DateCreate")),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserID"))),
                                            new UserType(reader.GetInt32(reader.GetOrdinal("UserTypeID"))));

                                        //escreve consola
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLProfile - get() - DataReader - MYSQL:" +
                                                              "\n DateCreate->" +
                                                              reader.GetDateTime(reader.GetOrdinal("DateCreate"))
                                                                  .ToString() +
                                                              "\n UserID->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserID")).ToString() +
                                                              "\n UserTypeId->" +
                                                              reader.GetInt32(reader.GetOrdinal("UserTypeId"))
                                                                  .ToString());
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - Get() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }

                // The guard keeps a missing row from causing a null dereference; in that case no
                // lookup is made.
                if (Profile != null)
                {
                    Profile.User = SQLUser.Get(Profile.User.Id);
                    // Any exception from either lookup reaches the catch, and the method then
                    // returns null.
                    Profile.UserType = SQLUserType.Get(Profile.UserType.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLProfile - get() - \n" + ex);
                System.Windows.MessageBox.Show("SQLProfile - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" +
                                               ex, "SQLProfile - Get() - Catch",
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                // Null here looks the same to the caller as "not found".
                return null;
            }
            // Returns the resolved profile, or null when no row matched.
            return Profile;
        }

        //Query - CRUD - UPDATE | DEVE RECEBER OS DADOS DO OBJETO, NÃO DA JANELA
        public static void Set(Profile Profile)
        {
            // Set rewrites the row keyed by Settings.ProfileTemp's user and type ids with the
            // values in Profile, so ProfileTemp must hold the key of the row to change before the
            // call.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            // The outer catch handles connection failures and missing objects; a failure of the
            // update itself is handled by the inner try below.
            try
            {
                // The connection is disposed when the switch ends, whether or not the update
                // succeeded.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Created from the cast connection, so the command is already bound to
                            // it.
                            using (var cmd = ((MySqlConnection) conn).CreateCommand())
                            {
                                cmd.CommandType = System.Data.CommandType.Text;
                                // The new values can change the key itself. Example: ProfileTemp
                                // with user 5 and type 2, and Profile with user 5 and type 3, move
                                // that row from type 2 to type 3, keeping user 5.
                                cmd.CommandText =
                                    "UPDATE profile SET  UserID = @userid, UserTypeID = @usertypeid, DateCreate = @datecreate WHERE UserID = @userid2 and UserTypeID = @usertypeid2;";
                                // New values from the object being saved.
                                cmd.Parameters.Add(new MySqlParameter("@userid", Profile.User.Id));
                                cmd.Parameters.Add(new MySqlParameter("@usertypeid", Profile.UserType.Id));
                                cmd.Parameters.Add(new MySqlParameter("@datecreate", Profile.DateCreate));
                                // The old key comes from the shared Settings.ProfileTemp, not from
                                // the Profile argument; a null ProfileTemp throws here and reaches
                                // the outer catch.
                                cmd.Parameters.Add(new MySqlParameter("@userid2", Settings.ProfileTemp.User.Id));
                                cmd.Parameters.Add(new MySqlParameter("@usertypeid2", Settings.ProfileTemp.UserType.Id));
                                // Any exception from the update, whether a database error or a row
                                // count other than one, is caught here and shown as the warning
                                // that the user already has this user type; the outer catch never
                                // sees it.
                                try
                                {
                                    // Zero rows, when ProfileTemp's key no longer exists, also
                                    // ends in the warning, because the thrown exception is caught
                                    // just below.
                                    if (cmd.ExecuteNonQuery() != 1)
                                        throw new InvalidProgramException("SQLFavorite - set() - mysql: ");
                                }
                                catch (Exception)
                                {
                                    // The warning text reads Profile.User.Name and
                                    // Profile.UserType.Descri, so those objects must be loaded,
                                    // not id-only, for the message to show the names.
                                    System.Windows.MessageBox.Show("O Utilizador " + Profile.User.Name + " já está associado ao Tipo de Utilizador " + Profile.UserType.Descri , "Aviso", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                                }
                            }

                            break;
                        // On a non-MySQL DBMS, Set shows a dialog and changes nothing.
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - Set() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for failures outside the update call, such as opening the connection or
                // reading a null Profile member.
                Console.WriteLine("Erro: SQLProfile - set() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - Set() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
            }
        }
        
        
        

        //Query - CRUD - DELETE | DEVE RECEBER OS DADOS DO OBJETO, NÃO DA JANELA
        public static void Del(Profile Profile)
        {
            // Del removes the row keyed by Profile.User.Id and Profile.UserType.Id; it reads only
            // the ids, so id-only objects are enough.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLProfile - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLProfile - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            // Every failure below, including deleting no row, ends in the catch dialog and is not
            // passed to the caller.
            try
            {
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Built from the cast connection, as in Add and Set.
                            using (var cmd = ((MySqlConnection) conn).CreateCommand())
                            {
                                cmd.CommandType = System.Data.CommandType.Text;
                                // The key pair limits the delete to one user and type link; other
                                // profiles of the same user stay.
                                cmd.CommandText =
                                    "DELETE FROM profile WHERE UserID=@userid and UserTypeID=@usertypeid;";
                                cmd.Parameters.Add(new MySqlParameter("@userid", Profile.User.Id));
                                cmd.Parameters.Add(new MySqlParameter("@usertypeid", Profile.UserType.Id));
                                // Zero rows, when the profile no longer exists, or more than one
                                // row both throw, so the catch dialog reports them like a database
                                // error.
                                if (cmd.ExecuteNonQuery() != 1)
                                    throw new InvalidProgramException("SQLProfile - del() - mysql: ");
                            }
                            break;
                        // On a non-MySQL DBMS, nothing is deleted and only a dialog is shown.
                        default:
                            System.Windows.MessageBox.Show("O DBMS Ativo não está definido: SQLProfile - GetAll()",
                                "SQLProfile - Del() - switch(dbms)", System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception goes to the console and a dialog; Del returns normally either way.
                Console.WriteLine("Erro: SQLProfile - del() - \n" + ex);
                System.Windows.MessageBox.Show(
                    "SQLProfile - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex,
                    "SQLProfile - Del() - Catch", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
            }
        }
    }
}
