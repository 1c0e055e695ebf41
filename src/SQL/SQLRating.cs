/*
 * Reads and writes the rows of the MySQL "rating" table and turns each row into a Rating object.
 * Every public method follows the same steps: it opens a connection through
 * SQL_Connection.OpenConnection, checks SQL_Connection.DBMS_ACTIVE, runs one parameterised command
 * in the shared MySQL branch, and disposes the command, reader and connection through nested using
 * blocks. No method lets an exception escape; each one logs it to the console and shows it in a
 * message box, and the query methods then return null. CheckRelationalIntegrityViolation is meant
 * to be called before Del: it counts user-rating rows that point at a rating and warns the user.
 */
using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;

namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// Holds only static methods and keeps no state between calls, so each call opens and closes
    /// its own connection and the methods can be called in any order.
    /// </summary>
    class SQLRating
    {
        /// <summary>
        /// Debug tracing in this class runs only when both Settings.DEBUG_GERAL and this constant
        /// are true, so turning tracing on here needs both flags set.
        /// </summary>
        private const bool DEBUG_LOCAL = false;

        /// <summary>
        /// Inserts Descri, Value and Color as a new row and does not write the Id, so the table has
        /// to supply it. The Rating passed in is not given the new Id, so a caller that needs the
        /// Id must read the row back, for example through GetAll.
        /// </summary>
        public static void Add(Rating Rating)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLRating - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLRating - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // The connection is disposed when this block ends, including when an exception
                // jumps to the catch below, so a failed insert does not leave a connection open.
                using (var conn = SQL_Connection.OpenConnection())
                {
                    // All five MySQL connection profiles run the same SQL; they differ only in how
                    // OpenConnection reaches the server. A new MySQL profile has to be added as a
                    // case label here and in every other method, or it falls through to the
                    // default branch.
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // The connection is cast to MySqlConnection because OpenConnection's
                            // return value is used as a MySQL connection in this branch; the cast
                            // fails, and the catch reports it, if a different provider is
                            // returned.
                            using (var command = ((MySqlConnection)conn).CreateCommand())
                            {
                                command.CommandType = CommandType.Text;
                                command.CommandText = "INSERT INTO rating(Descri, Value, Color)" +
                                    "VALUES(@descri,@value,@color);";

                                command.Parameters.Add(new MySqlParameter("@descri", Rating.Descri));
                                command.Parameters.Add(new MySqlParameter("@value", Rating.Value));
                                command.Parameters.Add(new MySqlParameter("@color", Rating.Color));

                                // A single-row insert must report exactly one affected row; any
                                // other count is turned into an exception so that it reaches the
                                // same catch and message box as a connection failure.
                                if (command.ExecuteNonQuery() != 1)
                                    throw new InvalidProgramException("SQLRating - add() - mysql: ");
                            }
                            break;
                        // For an unknown DBMS value nothing is written and no exception is raised,
                        // so the caller cannot tell this case apart from a successful insert.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLRating - add()", "SQLRating - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                // Errors are swallowed here after being shown, including the row-count exception
                // thrown above, so Add returns normally whether or not the insert worked.
                Console.WriteLine("Erro: SQLRating_mors - add() - \n" + erro.ToString());
                MessageBox.Show("SQLRating - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLRating - Add() - Catch", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }


        /*---------------------------------Métodos usados nos listbox ou em lists-----------------------------*/
        public static List<Rating> GetAll()
        {
            // The list is created before the query so that an unknown DBMS, or a table with no
            // rows, gives an empty list; null is returned only from the catch.
            List<Rating> lista = new List<Rating>();

            string queryComandos = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLRating - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLRating - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            // LIMIT 0, 10 returns at most the first ten rows. There is no ORDER
                            // BY, so which ten rows come back is up to the server.
                            queryComandos = "SELECT * FROM rating limit 0, 10;";

                            using (MySqlCommand command = new MySqlCommand())
                            {
                                command.CommandText = queryComandos;
                                command.CommandType = CommandType.Text;
                                command.Connection = (MySqlConnection)conn;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLRating - getAll() - MYSQL - SQLcommand OK");
                                }

                                // The reader is advanced one row at a time, and each row becomes
                                // one Rating before the next Read, so the list keeps the server's
                                // row order.
                                using (var reader = command.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLRating - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLRating - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Color -> " + reader["Color"].ToString());
                                        }

                                        // The mapping reads column names ID, Descri, Value and
                                        // Color, and all four query methods use this same mapping.
                                        // GetInt32 throws if ID or Value is NULL in the database,
                                        // which ends the loop in the catch and returns null.
                                        // Descri and Color go through ToString, which gives an
                                        // empty string for a database NULL.
                                        Rating Rating = new Rating(reader.GetInt32(reader.GetOrdinal("ID")), reader["Descri"].ToString(), reader.GetInt32(reader.GetOrdinal("Value")), reader["Color"].ToString());
                                        lista.Add(Rating);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLRating - add()", "SQLRating - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + erro.ToString());
                MessageBox.Show("SQLRating - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLRating - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Hand);

                // Returning null here, instead of the partly filled list, means callers get either
                // every row read or nothing, and must check for null before using the result.
                return null;
            }

            return lista;
        }

        /// <summary>
        /// The first argument is the row offset that MySQL's LIMIT expects, not a page number. For
        /// example, GetAll(20, 10) skips 20 rows and returns up to 10, and GetAll(0, int.MaxValue)
        /// returns every row.
        /// </summary>
        public static List<Rating> GetAll(int nPag, int nItems)
        {
            List<Rating> lista = new List<Rating>();
            string queryComandos = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLRating - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLRating - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            // The two ints are written straight into the SQL text, which MySQL's
                            // LIMIT offset, count form accepts. A value MySQL rejects, such as a
                            // negative number, makes the query fail, and the method then returns
                            // null through the catch.
                            queryComandos = "SELECT * FROM rating limit " + nPag + ", " + nItems + ";";
                            using (MySqlCommand command = new MySqlCommand())
                            {
                                command.CommandText = queryComandos;
                                command.CommandType = CommandType.Text;
                                command.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLRating - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (var reader = command.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLRating - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLRating - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Color -> " + reader["Color"].ToString());
                                        }
                                        Rating Rating = new Rating(reader.GetInt32(reader.GetOrdinal("ID")), reader["Descri"].ToString(), reader.GetInt32(reader.GetOrdinal("Value")), reader["Color"].ToString());
                                        lista.Add(Rating);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLRating - add()", "SQLRating - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + erro.ToString());
                MessageBox.Show("SQLRating - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLRating - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Hand);
                return null;
            }
            return lista;
        }

        /// <summary>
        /// Returns ratings whose Descri, Color and Value each fall within the given text range.
        /// Passing null for every bound leaves each range open. Returns null on any
        /// database error, an empty list when nothing matches.
        /// </summary>
        public static List<Rating> GetAllFiltro(string colunint, string colunfinal, string colunint2, string colunfinal2, string colunint3, string colunfinal3)
        {
            // Like the other queries, this list stays empty when no row matches or the DBMS is
            // unknown, and is replaced by null only on an exception.
            List<Rating> lista = new List<Rating>();
            string queryComandos = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLRating - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLRating - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            // All three conditions must hold, and BETWEEN includes both ends.
                            // Results are sorted by Descri in ascending order, unlike the two
                            // GetAll overloads. With colunint "A", colunfinal "C" and every other
                            // bound null, the rows kept are those whose Descri sorts from "A" up
                            // to "C~", whatever their Color and Value.
                            queryComandos = "SELECT * FROM rating " +
                          "Where rating.Descri between @colunint and @colunfinal " +
                          "and rating.Color between @colunint2 and @colunfinal2 " +
                          "and rating.Value between @colunint3 and @colunfinal3 " +
                          "Order by rating.Descri asc;";
                            using (MySqlCommand command = new MySqlCommand())
                            {
                                command.CommandText = queryComandos;
                                command.CommandType = CommandType.Text;
                                command.Connection = (MySqlConnection)conn;
                                // A null lower bound becomes the empty string, which no string
                                // sorts below, so that side of the range stays open.
                                command.Parameters.Add(new MySqlParameter("@colunint", colunint ?? ""));
                                // The "~" appended to each upper bound lets rows that merely start
                                // with that bound pass BETWEEN, since "~" sorts after letters and
                                // digits in ASCII-ordered collations. With colunfinal "B" the
                                // bound becomes "B~", so "Bom" matches while "C" does not. A null
                                // upper bound becomes just "~", because C# concatenation treats
                                // null as empty. For the numeric Value column "~" would read as 0,
                                // so a null upper Value is the same very large number the rating
                                // list sends for an empty one.
                                command.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal + "~"));
                                // Color is filtered the same way as Descri: null at the bottom
                                // becomes an empty string, and the top bound gets "~" so that
                                // prefix matches pass.
                                command.Parameters.Add(new MySqlParameter("@colunint2", colunint2 ?? ""));
                                command.Parameters.Add(new MySqlParameter("@colunfinal2", colunfinal2 + "~"));
                                // Value is an integer column compared against a string parameter.
                                // A null lower bound becomes the empty string, which MySQL reads
                                // as 0 when comparing with a number.
                                command.Parameters.Add(new MySqlParameter("@colunint3", colunint3 ?? ""));
                                command.Parameters.Add(new MySqlParameter("@colunfinal3", (colunfinal3 ?? "999999999999999999999999") + "~"));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLRating - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (var reader = command.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLRating - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLRating - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Color -> " + reader["Color"].ToString());
                                        }
                                        // Rows arrive already sorted by Descri, so adding them in
                                        // read order keeps the list in that order for the caller.
                                        Rating Rating = new Rating(reader.GetInt32(reader.GetOrdinal("ID")), reader["Descri"].ToString(), reader.GetInt32(reader.GetOrdinal("Value")), reader["Color"].ToString());
                                        lista.Add(Rating);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLRating - add()", "SQLRating - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + erro.ToString());
                MessageBox.Show("SQLRating - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLRating - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Hand);
                return null;
            }
            return lista;
        }

        /// <summary>
        /// Returns the matching row as a Rating, or null. Null comes back when no row has that Id,
        /// when the DBMS is unknown, or after an error, so a null result alone does not say which
        /// of these happened.
        /// </summary>
        public static Rating Get(int id)
        {
            Rating Rating = null;

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLRating - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLRating - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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

                            using (MySqlCommand command = new MySqlCommand())
                            {
                                command.CommandType = CommandType.Text;
                                command.Connection = (MySqlConnection)conn;

                                // The SQL text spells the placeholder @Id while the parameter
                                // below is named @id; the two are matched as the same placeholder.
                                command.CommandText = "SELECT * FROM rating where Id=@Id;";

                                command.Parameters.Add(new MySqlParameter("@id", id));

                                using (var reader = command.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLRating - get() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Only the first row is read. Any further rows with the same
                                    // Id are ignored.
                                    if (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLRating - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + reader["Descri"].ToString());
                                            Console.WriteLine("Color -> " + reader["Color"].ToString());
                                        }

                                        // Rating stays null unless a row was read, and that null
                                        // is what the method returns for a missing Id.
                                        Rating = new Rating(reader.GetInt32(reader.GetOrdinal("ID")), reader["Descri"].ToString(), reader.GetInt32(reader.GetOrdinal("Value")), reader["Color"].ToString());
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLRating - add()", "SQLRating - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLRating - get() - \n" + erro.ToString());
                MessageBox.Show("SQLRating - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLRating - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Hand);

                return null;
            }

            return Rating;
        }

        /// <summary>
        /// Overwrites Descri, Value and Color of the row whose Id equals Rating.Id. The Id itself
        /// is never changed, so the object must come from a row that exists, for example one
        /// returned by Get or GetAll.
        /// </summary>
        public static void Set(Rating Rating)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLRating - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLRating - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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

                            using (var command = ((MySqlConnection)conn).CreateCommand())
                            {
                                command.CommandType = CommandType.Text;
                                command.CommandText = "UPDATE rating SET " +
                                    " Descri = @descri, Value = @value, Color = @color WHERE Id = @id;";


                                // Parameters are bound by name, so the order in which they are
                                // added does not have to follow their order in the SQL text.
                                command.Parameters.Add(new MySqlParameter("@id", Rating.Id));
                                command.Parameters.Add(new MySqlParameter("@descri", Rating.Descri));
                                command.Parameters.Add(new MySqlParameter("@value", Rating.Value));
                                command.Parameters.Add(new MySqlParameter("@color", Rating.Color));

                                // When no row has that Id the count is not 1, so the exception
                                // raised here is only shown to the user, and Set still returns
                                // normally to its caller.
                                if (command.ExecuteNonQuery() != 1)
                                    throw new InvalidProgramException("SQLRating - set() - mysql: ");
                            }
                            break;
                        default:
                            // Same as in Add: for an unknown DBMS nothing is updated and the
                            // caller gets no error.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLRating - add()", "SQLRating - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                // As in Add, every error ends here and is not rethrown, so callers of Set have no
                // return value or exception to show whether it worked.
                Console.WriteLine("Erro: SQLRating - set() - \n" + erro.ToString());
                MessageBox.Show("SQLRating - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLRating - Set() - Catch", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Deletes by Rating.Id alone; the other fields of the object are not used. Del does not
        /// call CheckRelationalIntegrityViolation itself, so a caller that wants the user-rating
        /// check has to run it first and stop when it returns true.
        /// </summary>
        public static void Del(Rating Rating)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLRating - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLRating - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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

                            using (var command = ((MySqlConnection)conn).CreateCommand())
                            {
                                command.CommandType = CommandType.Text;
                                command.CommandText = "DELETE FROM rating WHERE Id=@id;";

                                // Only Id is read from the Rating, so an object built with just
                                // the right Id is enough to delete its row.
                                command.Parameters.Add(new MySqlParameter("@id", Rating.Id));

                                // Deleting an Id that no longer exists affects zero rows and is
                                // reported through the same exception path as a database failure.
                                if (command.ExecuteNonQuery() != 1)
                                    throw new InvalidProgramException("SQLRating - del() - mysql: ");
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLRating - add()", "SQLRating - Del() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLRating - del() - \n" + erro.ToString());
                MessageBox.Show("SQLRating - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLRating - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /*------------------------------------Methods considered as Extras-----------------------------
         * -Validations before performing some operations (ex: relational integrity validation before deleting);
         * */

        public static bool CheckRelationalIntegrityViolation(Rating Rating)
        {
            // Returns true, after showing the user a warning, when at least one user-rating row
            // refers to this rating. It returns false otherwise, and then shows nothing.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserTypes - checkRelationalIntegrityViolation() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserTypes - checkRelationalIntegrityViolation() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            // The message is built ahead of time with a heading line, and a line for each kind of
            // dependent row is added only when its count is above zero.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Para eliminar este registo, precisa primeiro de eliminar os seus movimentos em:");

            bool existemProblemas = false;
            int cntuserrating = 0;

            // Every user-rating row is loaded by passing offset 0 and int.MaxValue as the count,
            // and the matching is done in memory. For example, three rows whose Rating.Id equals 5
            // give cntuserrating 3, the message line "- UserRating (3); " and a return of true.
            foreach (var ur in SQLUserRating.GetAll(0, int.MaxValue))
            {
                if (ur.Rating.Id == Rating.Id)
                {
                    cntuserrating++;
                    existemProblemas = true;
                }
            }
            if (cntuserrating > 0)
                sb.AppendLine("- UserRating (" + cntuserrating + "); ");

            // existemProblemas is set in the same place that cntuserrating is increased, so here
            // it means the count is above zero. The warning is shown before returning true, so
            // callers only need to cancel the delete and do not need to show their own message.
            if (existemProblemas)
            {
                MessageBox.Show(sb.ToString(), "Violação de Integridade Relacional", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return true;
            }
            else return false;
        }
    }
}
