/*
 * Reads and writes rows of the MySQL table userestafetavehicle, each pairing a UserEstafetaID and
 * a VeiculoID with a Matricula text and a Data value. Every public method opens its own connection
 * through SQL_Connection.OpenConnection and branches on SQL_Connection.DBMS_ACTIVE. A method acts
 * only for the five MySQL constants; any other value shows an information box and does nothing.
 * The readers build UserEstafetaVehicle objects whose User and VehicleType carry only an id. The
 * three list readers then replace those with objects from SQLVehicleType.Get and SQLUser.Get once
 * their own reader is closed, while Get leaves them as ids. No exception leaves a method: each one
 * is logged to the console and shown in a message box, then reads return null and writes return
 * normally.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows;
using System.Data.Common;
using System.Data;

namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// All members are static and the class keeps no state apart from the DEBUG_LOCAL switch, so
    /// its methods can be called in any order and each one stands alone with its own connection.
    /// </summary>
    class SQLUserEstafetaVehicle
    {
        /// <summary>
        /// Local trace switch. The console traces in this class print only when both
        /// Settings.DEBUG_GERAL and this flag are true, and because this is a const set to false,
        /// every trace block here is skipped until the value is changed in this line.
        /// </summary>
        const bool DEBUG_LOCAL = false;

        /// <summary>
        /// Inserts one row built from the object's Data, Matricula, User.Id and VehicleType.Id. The
        /// object's Id is not sent and is not written back afterwards, so after Add the caller
        /// still holds an object without the new row's Id. User and VehicleType must be non-null,
        /// because their Id is read while the parameters are built; a null one throws inside the
        /// try and ends in the error box, not at the caller.
        /// </summary>
        public static void Add(UserEstafetaVehicle UserEstafetaVehicle)
        {
            /* DEBUG LOCAL!*/
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                // Entry trace; it shows which DBMS constant is active before the switch below
                // chooses a branch.
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            /* DEBUG LOCAL! */

            try
            {
                // Nothing here calls Open, and ExecuteNonQuery needs an open connection, so
                // OpenConnection must hand back a connection that is already open. The using block
                // disposes it on every path, including when an exception jumps to the catch.
                using (DbConnection cmd = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // CreateCommand binds the command to this connection, so no Connection
                            // assignment is needed, unlike in the readers below. The cast throws
                            // InvalidCastException if the connection is not a MySQL one, and that
                            // exception lands in the catch.
                            using (MySqlCommand command = (MySqlCommand)cmd.CreateCommand())
                            {
                                command.CommandType = System.Data.CommandType.Text;
                                command.CommandText = "INSERT INTO `userestafetavehicle`(Data, Matricula, UserEstafetaID, VeiculoID)" +
                                                        "VALUES(@data,@matricula,@userestafetaid,@vehicleid);";

                                // The values go in as named parameters rather than as SQL text, so
                                // Matricula needs no quoting. Each name must match a placeholder
                                // in CommandText, or MySQL reports a missing parameter when the
                                // command runs.
                                command.Parameters.Add(new MySqlParameter("@data", UserEstafetaVehicle.Data));
                                command.Parameters.Add(new MySqlParameter("@matricula", UserEstafetaVehicle.Matricula));
                                command.Parameters.Add(new MySqlParameter("@userestafetaid", UserEstafetaVehicle.User.Id));
                                command.Parameters.Add(new MySqlParameter("@vehicleid", UserEstafetaVehicle.VehicleType.Id));

                                // ExecuteNonQuery returns the number of affected rows, and an
                                // insert of a single VALUES row gives 1. Any other count is turned
                                // into an exception so that it reaches the same catch and message
                                // box as a connection fault.
                                if (command.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLUserEstafetaVehicle - add() - mysql: ");
                                }
                            }
                            break;

                        // Reached when DBMS_ACTIVE names no MySQL target. The user sees a notice,
                        // nothing is written, and the method returns normally.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserEstafetaVehicle - add()",
                                    "SQLUserEstafetaVehicle - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure ends here, including the row-count exception above and a failed
                // cast. It is written to the console and shown with its full text, then swallowed,
                // so callers of Add get no exception and cannot tell a failed insert from a good
                // one.
                Console.WriteLine("Erro: SQLUserEstafetaVehicle_mors - add() - \n" + e.ToString());
                MessageBox.Show("SQLUserEstafetaVehicle - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                                "SQLUserEstafetaVehicle - Add() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns at most the first 10 rows of the table, with User and VehicleType replaced by
        /// follow-up lookups. It returns an empty list when the table is empty or DBMS_ACTIVE is
        /// not a MySQL constant, and null when anything throws.
        /// </summary>
        public static List<UserEstafetaVehicle> GetAll()
        {
            List<UserEstafetaVehicle> list = new List<UserEstafetaVehicle>();
            // The text is set only inside the MySQL branch; on the default branch it stays empty
            // and is never run.
            string strCommand = "";

            /* DEBUG LOCAL!*/
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            /* DEBUG LOCAL! */

            try
            {
                using (DbConnection cmd = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // LIMIT 0, 10 skips 0 rows and returns up to 10. There is no ORDER BY,
                            // so which 10 rows come back is left to the server.
                            strCommand = "SELECT * FROM `userestafetavehicle` limit 0, 10;";
                            using (MySqlCommand sqlcommand = new MySqlCommand())
                            {
                                sqlcommand.CommandText = strCommand;
                                sqlcommand.CommandType = CommandType.Text;
                                // The cast ties this command to the connection opened above. If
                                // the connection is not a MySQL one, the cast throws here and the
                                // catch below returns null.
                                sqlcommand.Connection = (MySqlConnection)cmd;

                                /* DEBUG LOCAL!*/
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - MYSQL - SQLcommand OK");
                                }
                                /* DEBUG LOCAL! */

                                using (MySqlDataReader reader = sqlcommand.ExecuteReader())
                                {
                                    /* DEBUG LOCAL!*/
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        // Printed once the reader exists, before any row is read,
                                        // so a trace that stops here means the query returned no
                                        // rows or failed while reading.
                                        Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    /* DEBUG LOCAL! */

                                    while (reader.Read())
                                    {
                                        /* DEBUG LOCAL!*/
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            // Per-row trace of each column. It only runs when both
                                            // debug switches are on, which is never the case while
                                            // DEBUG_LOCAL stays false.
                                            Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Matricula -> " + reader["Matricula"].ToString());
                                            Console.WriteLine("Data -> " + reader.GetDateTime(reader.GetOrdinal("Data").ToString()).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("UserEstafetaID")).ToString());
                                            Console.WriteLine("VeiculoID -> " + reader.GetInt32(reader.GetOrdinal("VeiculoID")).ToString());
                                        }
                                        /* DEBUG LOCAL! */

                                        UserEstafetaVehicle UserEstafetaVehicle = new UserEstafetaVehicle(
                                            reader.GetInt32(reader.GetOrdinal("ID")),
                                            reader.GetDateTime(reader.GetOrdinal("Data")),
                                            reader["Matricula"].ToString(),
                                            new VehicleType(reader.GetInt32(reader.GetOrdinal("VeiculoID"))),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserEstafetaID")))
                                            );

                                        // Each object's VehicleType and User are built from the id
                                        // columns alone, and they stay as id-only objects until
                                        // the loops after the connection block replace them.
                                        list.Add(UserEstafetaVehicle);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserEstafetaVehicle - add()",
                                    "SQLUserEstafetaVehicle - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // These loops start after the using block has disposed this method's reader and
                // connection. Each item costs one SQLVehicleType.Get call here and one SQLUser.Get
                // call in the next loop, so 10 rows mean 20 further lookups. Whatever those calls
                // return replaces the id-only object, so a null result leaves that field null.
                foreach (UserEstafetaVehicle item in list)
                {
                    item.VehicleType = SQLVehicleType.Get(item.VehicleType.Id);
                }

                // Users are filled in a second pass over the same list, so every vehicle type has
                // been replaced before the first user lookup begins.
                foreach (UserEstafetaVehicle item in list)
                {
                    item.User = SQLUser.Get(item.User.Id);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUserEstafetaVehicle - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUserEstafetaVehicle - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                                "SQLUserEstafetaVehicle - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // A failure at any step, including a lookup in the loops above, drops the partial
                // list and returns null. Callers must therefore check for null before iterating
                // the result.
                return null;
            }
            return list;
        }

        /// <summary>
        /// Works like the parameterless GetAll, but the window comes from the caller. nPag is used
        /// directly as the LIMIT offset, the number of rows skipped, and nItems as the row count.
        /// For example, nPag 20 and nItems 10 give rows 21 to 30 in server order, while nPag 2
        /// skips only two rows, not two pages.
        /// </summary>
        public static List<UserEstafetaVehicle> GetAll(int nPag, int nItems)
        {
            List<UserEstafetaVehicle> list = new List<UserEstafetaVehicle>();
            string strCommand = "";

            /* DEBUG LOCAL!*/
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            /* DEBUG LOCAL! */

            try
            {
                using (DbConnection cmd = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Both ints are written into the SQL text through ToString, not passed
                            // as parameters. MySQL does not accept a negative value in LIMIT, so a
                            // negative argument makes the query fail and end in the catch, which
                            // returns null.
                            strCommand = "SELECT * FROM `userestafetavehicle` limit " + nPag.ToString() + ", " + nItems.ToString() + ";";
                            using (MySqlCommand sqlcommand = new MySqlCommand())
                            {
                                sqlcommand.CommandText = strCommand;
                                sqlcommand.CommandType = CommandType.Text;
                                // As in the parameterless GetAll, the connection must be a MySQL
                                // one for this cast to succeed.
                                sqlcommand.Connection = (MySqlConnection)cmd;

                                /* DEBUG LOCAL!*/
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - MYSQL - SQLcommand OK");
                                }
                                /* DEBUG LOCAL! */

                                using (MySqlDataReader reader = sqlcommand.ExecuteReader())
                                {
                                    /* DEBUG LOCAL!*/
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    /* DEBUG LOCAL! */

                                    while (reader.Read())
                                    {
                                        /* DEBUG LOCAL!*/
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Matricula -> " + reader["Matricula"].ToString());
                                            Console.WriteLine("Data -> " + reader.GetDateTime(reader.GetOrdinal("Data").ToString()).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("UserEstafetaID")).ToString());
                                            Console.WriteLine("VeiculoID -> " + reader.GetInt32(reader.GetOrdinal("VeiculoID")).ToString());
                                        }
                                        /* DEBUG LOCAL! */

                                        UserEstafetaVehicle UserEstafetaVehicle = new UserEstafetaVehicle(
                                            reader.GetInt32(reader.GetOrdinal("ID")),
                                            reader.GetDateTime(reader.GetOrdinal("Data")),
                                            reader["Matricula"].ToString(),
                                            new VehicleType(reader.GetInt32(reader.GetOrdinal("VeiculoID"))),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserEstafetaID")))
                                            );

                                        list.Add(UserEstafetaVehicle);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserEstafetaVehicle - add()",
                                    "SQLUserEstafetaVehicle - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // As in the parameterless GetAll, every returned row costs one vehicle-type lookup
                // and one user lookup after the reader is closed, so nItems 50 can mean up to 100
                // further calls.
                foreach (UserEstafetaVehicle item in list)
                {
                    item.VehicleType = SQLVehicleType.Get(item.VehicleType.Id);
                }

                foreach (UserEstafetaVehicle item in list)
                {
                    item.User = SQLUser.Get(item.User.Id);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUserEstafetaVehicle - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUserEstafetaVehicle - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                                "SQLUserEstafetaVehicle - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Any exception, whether from the query or from a lookup, discards the list and
                // yields null.
                return null;
            }
            return list;
        }

        /// <summary>
        /// Returns the rows whose user Name, vehicle type Descri, Matricula and Data each fall
        /// inside an inclusive range. The four ranges come as init/final string pairs in that
        /// order. This reader has no LIMIT, so every matching row is returned, and each one then
        /// costs two follow-up lookups.
        /// </summary>
        public static List<UserEstafetaVehicle> GetAll(string coluninit, string colunfinal, string coluninit2, string colunfinal2, string coluninit3, string colunfinal3, string coluninit4, string colunfinal4) 
        {
            List<UserEstafetaVehicle> list = new List<UserEstafetaVehicle>();
            string strCommand = "";

            /* DEBUG LOCAL!*/
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            /* DEBUG LOCAL! */

            try
            {
                using (DbConnection cmd = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The inner joins drop any row whose UserEstafetaID or VeiculoID has
                            // no match in user or vehicletype. All four range tests sit in the ON
                            // clause of the second inner join, which for inner joins filters the
                            // same way a WHERE clause would. BETWEEN includes both ends, and the
                            // texts are compared by MySQL's rules for each column's type and
                            // collation.
                            strCommand = "SELECT uv.ID, uv.UserEstafetaID, uv.VeiculoID, uv.Matricula, uv.Data FROM userestafetavehicle as uv Inner join user as user ON uv.UserEstafetaID = user.id Inner JOIN vehicletype as vt ON uv.VeiculoID = vt.id and user.Name between @nameinit and @namefinal and vt.Descri between @descriinit and @descrifinal and uv.Matricula between @matriculainit and @matriculafinal and uv.Data between @datainit and @datafinal;";
                            using (MySqlCommand sqlcommand = new MySqlCommand())
                            {
                                sqlcommand.CommandText = strCommand;
                                sqlcommand.CommandType = CommandType.Text;
                                sqlcommand.Connection = (MySqlConnection)cmd;
                                // A null lower bound becomes the empty text, which sorts before
                                // any other string, so that end of the name range is left open.
                                sqlcommand.Parameters.Add(new MySqlParameter("@nameinit", coluninit ?? ""));
                                // The appended '~' widens the upper bound to also cover values
                                // that start with the given text, in collations that sort '~'
                                // after letters and digits. For example, an upper value of AB
                                // becomes AB~, so ABC falls inside the range, while a plain AB
                                // bound would leave it out. A null upper value gives just '~',
                                // because concatenating null yields the empty string.
                                sqlcommand.Parameters.Add(new MySqlParameter("@namefinal", colunfinal + "~"));
                                // Same open-lower-bound rule as the name range, applied to the
                                // vehicle type description.
                                sqlcommand.Parameters.Add(new MySqlParameter("@descriinit", coluninit2 ?? ""));
                                sqlcommand.Parameters.Add(new MySqlParameter("@descrifinal", colunfinal2 + "~"));
                                // Same rule for Matricula. With every pair null, each text range
                                // runs from the empty text to '~'.
                                sqlcommand.Parameters.Add(new MySqlParameter("@matriculainit", coluninit3 ?? ""));
                                sqlcommand.Parameters.Add(new MySqlParameter("@matriculafinal", colunfinal3 + "~"));
                                // A null lower date bound also becomes the empty text.
                                sqlcommand.Parameters.Add(new MySqlParameter("@datainit", coluninit4 ?? ""));
                                // Appending a time turns a date-only upper bound into the last
                                // second of that day, so records stamped later on the final day
                                // still match. The caller should therefore pass only a date part
                                // here, because a value that already holds a time would get a
                                // second time added. A null value yields ' 23:59:59' alone.
                                sqlcommand.Parameters.Add(new MySqlParameter("@datafinal", colunfinal4 + " 23:59:59"));

                                /* DEBUG LOCAL!*/
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - MYSQL - SQLcommand OK");
                                }
                                /* DEBUG LOCAL! */

                                using (MySqlDataReader reader = sqlcommand.ExecuteReader())
                                {
                                    /* DEBUG LOCAL!*/
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    /* DEBUG LOCAL! */

                                    while (reader.Read())
                                    {
                                        /* DEBUG LOCAL!*/
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Matricula -> " + reader["Matricula"].ToString());
                                            Console.WriteLine("Data -> " + reader.GetDateTime(reader.GetOrdinal("Data").ToString()).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("UserEstafetaID")).ToString());
                                            Console.WriteLine("VeiculoID -> " + reader.GetInt32(reader.GetOrdinal("VeiculoID")).ToString());
                                        }
                                        /* DEBUG LOCAL! */

                                        UserEstafetaVehicle UserEstafetaVehicle = new UserEstafetaVehicle(
                                            reader.GetInt32(reader.GetOrdinal("ID")),
                                            reader.GetDateTime(reader.GetOrdinal("Data")),
                                            reader["Matricula"].ToString(),
                                            new VehicleType(reader.GetInt32(reader.GetOrdinal("VeiculoID"))),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserEstafetaID")))
                                            );

                                        list.Add(UserEstafetaVehicle);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserEstafetaVehicle - add()",
                                    "SQLUserEstafetaVehicle - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // Runs after the reader is closed. With no LIMIT on this query, N matching rows
                // lead to N vehicle-type lookups here and N user lookups in the next loop.
                foreach (UserEstafetaVehicle item in list)
                {
                    item.VehicleType = SQLVehicleType.Get(item.VehicleType.Id);
                }

                foreach (UserEstafetaVehicle item in list)
                {
                    item.User = SQLUser.Get(item.User.Id);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUserEstafetaVehicle - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUserEstafetaVehicle - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                                "SQLUserEstafetaVehicle - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // As in the other list readers, any failure returns null rather than a partial
                // list.
                return null;
            }
            return list;
        }

        /// <summary>
        /// Reads the single row with the given Id. Unlike the list readers, it does not call
        /// SQLVehicleType.Get or SQLUser.Get, so the returned User and VehicleType carry only their
        /// ids. It returns null when no row matches, when DBMS_ACTIVE is not a MySQL constant, or
        /// when anything throws.
        /// </summary>
        public static UserEstafetaVehicle Get(int id)
        {
            UserEstafetaVehicle UserEstafetaVehicle = null;

            /* DEBUG LOCAL!*/
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            /* DEBUG LOCAL! */

            try
            {
                using (DbConnection cmd = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand sqlcommand = new MySqlCommand())
                            {
                                sqlcommand.CommandType = System.Data.CommandType.Text;
                                sqlcommand.Connection = (MySqlConnection)cmd;
                                sqlcommand.CommandText = "SELECT * FROM `userestafetavehicle` where Id=@Id;";
                                // The id travels as a parameter, so any int is accepted; an Id
                                // that matches no row simply produces an empty reader.
                                sqlcommand.Parameters.Add(new MySqlParameter("@id", id));

                                // Only the first row is read, using if rather than while, because
                                // Id is expected to identify at most one row. When the reader is
                                // empty, the variable keeps its initial null.
                                using (MySqlDataReader reader = sqlcommand.ExecuteReader())
                                {

                                    /* DEBUG LOCAL!*/
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLUserEstafetaVehicle - get() - MYSQL - DATAREADER CRIADO");
                                    }
                                    /* DEBUG LOCAL! */

                                    if (reader.Read())
                                    {
                                        /* DEBUG LOCAL!*/
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            // Per-row trace, reached only when both debug switches
                                            // are on.
                                            Console.WriteLine("Debug: SQLUserEstafetaVehicle - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Matricula -> " + reader["Matricula"].ToString());
                                            Console.WriteLine("Data -> " + reader.GetDateTime(reader.GetOrdinal("Data").ToString()).ToString());
                                            Console.WriteLine("UserEstafetaID -> " + reader.GetInt32(reader.GetOrdinal("UserEstafetaID")).ToString());
                                            Console.WriteLine("VeiculoID -> " + reader.GetInt32(reader.GetOrdinal("VeiculoID")).ToString());
                                        }
                                        /* DEBUG LOCAL! */

                                        UserEstafetaVehicle = new UserEstafetaVehicle(
                                            reader.GetInt32(reader.GetOrdinal("ID")),
                                            reader.GetDateTime(reader.GetOrdinal("Data")),
                                            reader["Matricula"].ToString(),
                                            new VehicleType(reader.GetInt32(reader.GetOrdinal("VeiculoID"))),
                                            new User(reader.GetInt32(reader.GetOrdinal("UserEstafetaID")))
                                            );
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserEstafetaVehicle - add()",
                                    "SQLUserEstafetaVehicle - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUserEstafetaVehicle - get() - \n" + e.ToString());
                MessageBox.Show("SQLUserEstafetaVehicle - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                                "SQLUserEstafetaVehicle - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            // Null here means either no matching row or a non-MySQL DBMS_ACTIVE; the exception
            // case has already returned above.
            return UserEstafetaVehicle;
        }

        /// <summary>
        /// Overwrites Data, Matricula, VeiculoID and UserEstafetaID of the row whose Id equals the
        /// object's Id. The object must carry the Id of an existing row, such as one returned by
        /// Get or GetAll, because Add never fills it in. User and VehicleType must be non-null for
        /// their Id to be read.
        /// </summary>
        public static void Set(UserEstafetaVehicle UserEstafetaVehicle)
        {
            /* DEBUG LOCAL!*/
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            /* DEBUG LOCAL! */

            try
            {
                using (DbConnection cmd = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Like Add, the command is created from the connection, so it is
                            // already bound to it.
                            using (MySqlCommand command = (MySqlCommand)cmd.CreateCommand())
                            {
                                command.CommandType = System.Data.CommandType.Text;
                                command.CommandText = "UPDATE `userestafetavehicle` SET " +

                                    " Data = @data, Matricula = @matricula, VeiculoID = @vehicletypeid, UserEstafetaID = @userestafetaid WHERE Id = @id;";

                                // The parameters are named, so their order here does not need to
                                // match the order in the SQL. @id selects the row, and the other
                                // four supply its new values.
                                command.Parameters.Add(new MySqlParameter("@id", UserEstafetaVehicle.Id));
                                command.Parameters.Add(new MySqlParameter("@data", UserEstafetaVehicle.Data));
                                command.Parameters.Add(new MySqlParameter("@matricula", UserEstafetaVehicle.Matricula));
                                command.Parameters.Add(new MySqlParameter("@userestafetaid", UserEstafetaVehicle.User.Id));
                                command.Parameters.Add(new MySqlParameter("@vehicletypeid", UserEstafetaVehicle.VehicleType.Id));

                                // A count other than 1, such as 0 when no row has this Id, is
                                // turned into an exception. The catch logs it, shows it and then
                                // swallows it like any other failure.
                                if (command.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLUserEstafetaVehicle - set() - mysql: ");
                                }
                            }
                            break;

                        // On a non-MySQL DBMS_ACTIVE the row is left unchanged and the method
                        // returns normally after the notice.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserEstafetaVehicle - add()",
                                    "SQLUserEstafetaVehicle - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are reported to the user but not rethrown, so the caller cannot tell
                // whether the update took place.
                Console.WriteLine("Erro: SQLUserEstafetaVehicle - set() - \n" + e.ToString());
                MessageBox.Show("SQLUserEstafetaVehicle - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                                "SQLUserEstafetaVehicle - Set() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Deletes the row whose Id equals the object's Id. Only Id is read from the object, so its
        /// User and VehicleType may be id-only or null, but the object itself must not be null.
        /// </summary>
        public static void Del(UserEstafetaVehicle UserEstafetaVehicle)
        {
            /* DEBUG LOCAL!*/
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLUserEstafetaVehicle - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            /* DEBUG LOCAL! */

            try
            {
                using (DbConnection cmd = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand command = (MySqlCommand)cmd.CreateCommand())
                            {
                                command.CommandType = System.Data.CommandType.Text;
                                // Id is the only condition, so at most the one row with that Id is
                                // removed.
                                command.CommandText = "DELETE FROM `userestafetavehicle` WHERE Id=@id;";
                                command.Parameters.Add(new MySqlParameter("@id", UserEstafetaVehicle.Id));

                                // Deleting an Id that is already gone affects 0 rows, which is
                                // turned into an exception and ends in the error box rather than
                                // passing silently.
                                if (command.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLUserEstafetaVehicle - del() - mysql: ");
                                }
                            }
                            break;

                        default:
                            // On a non-MySQL DBMS_ACTIVE nothing is deleted, and the method
                            // returns after the notice.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUserEstafetaVehicle - add()",
                                    "SQLUserEstafetaVehicle - Del() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // As in Add and Set, the error is logged and shown, then swallowed, so Del never
                // throws to its caller.
                Console.WriteLine("Erro: SQLUserEstafetaVehicle - del() - \n" + e.ToString());
                MessageBox.Show("SQLUserEstafetaVehicle - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                                "SQLUserEstafetaVehicle - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
