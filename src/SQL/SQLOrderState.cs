/*
 * Reads and writes rows of the orderstate table (an Id and a Descri text) and maps each row to an
 * OrderState object. Every method opens its own connection through
 * SQL_Connection.OpenConnection(), then switches on SQL_Connection.DBMS_ACTIVE; only the MySQL
 * targets run a query, and any other value shows an information box and skips the database work.
 * Errors are never passed to the caller: each method catches every exception, writes it to the
 * console and shows it in an error box. The list readers return null after an error, or an empty
 * list when the DBMS is not matched. CheckRelationalIntegrityViolation reads user orders instead,
 * so callers can run it before Del to see whether a state is still in use.
 */
using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows;

namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// Static-only data-access class: it holds no per-call state, so each method is independent and
    /// can be called in any order, with the connection created and disposed inside the call.
    /// </summary>
    class SQLOrderState
    {
        /// <summary>
        /// Local switch for the trace output; each debug block below runs only when both this
        /// constant and Settings.DEBUG_GERAL are true, so with this set to false none of the
        /// Console debug lines run.
        /// </summary>
        private const bool DEBUG_LOCAL = false;

        /// <summary>
        /// Inserts one row whose Descri comes from orderState; the Id is not sent, so the database
        /// must supply it, and the passed object is not updated with the new key.
        /// </summary>
        public static void Add(OrderState orderState)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLorderState - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLorderState - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                // The using block disposes the connection when the switch ends, whether or not the
                // query succeeded, so no connection outlives the call.
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        // The five MySQL servers share this branch.
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The command comes from the opened connection itself, so it is
                            // already bound to it and needs no Connection assignment, unlike the
                            // readers below that build a bare MySqlCommand.
                            using (MySqlCommand cmd = ((MySqlConnection)conn).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = "INSERT INTO orderstate(Descri)" +
                                           "VALUES(@descri);";
                                // Descri travels as a parameter rather than being pasted into the
                                // SQL text, so quotes or other characters in the description are
                                // sent as data.
                                cmd.Parameters.Add(new MySqlParameter("@descri", orderState.Descri));

                                // Exactly one affected row is expected; any other count is turned
                                // into an exception that the catch below reports, so the caller
                                // sees a message box but no return value or exception.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLorderState - add() - mysql: ");
                                }
                            }
                            break;
                        // Reached when DBMS_ACTIVE is not one of the MySQL targets; nothing is
                        // inserted and the method returns normally after the box is closed.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLorderState - add()",
                                "SQLorderState - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch also covers a failed OpenConnection and a null orderState, since both
                // happen inside the try; in every case the full exception text goes to the console
                // and to the user.
                Console.WriteLine("Erro: SQLorderState_mors - add() - \n" + ex.ToString());
                MessageBox.Show("SQLorderState - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLorderState - Add() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns at most the first ten rows of orderstate, built by reading ID and Descri from
        /// each row in reader order.
        /// </summary>
        public static List<OrderState> GetAll()
        {
            // Created before the try so the default branch can return it empty; only the catch
            // returns null, so a caller must treat null (error) and empty (no rows or no DBMS
            // matched) as different results.
            List<OrderState> orderstateList = new List<OrderState>();

            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLOrderState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrderState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // LIMIT 0, 10 means offset 0 and at most 10 rows; there is no ORDER
                            // BY, so which ten rows come back and in what order is left to the
                            // server.
                            query = "SELECT * FROM orderstate limit 0, 10;";

                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - SQLcommand OK");

                                using (MySqlDataReader dR = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - DATAREADER CRIADO");
                                    // Each Read() advances one row; when the table is empty the
                                    // loop body never runs and the empty list is returned.
                                    while (dR.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLOrderState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dR.GetInt32(dR.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + dR["Descri"]);
                                        }

                                        // Descri is read with ToString(), so a database NULL
                                        // becomes an empty string instead of throwing, while the
                                        // Id must be a non-null integer for GetInt32 to succeed.
                                        OrderState orderState = new OrderState(dR.GetInt32(dR.GetOrdinal("ID")), dR["Descri"].ToString());
                                        orderstateList.Add(orderState);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrderState - add()",
                                "SQLOrderState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLOrderState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLOrderState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Returning null here stops the method before the list is returned, even if some
                // rows were already added before the failure.
                return null;
            }
            return orderstateList;
        }

        /// <summary>
        /// Reads a slice of orderstate using MySQL LIMIT offset, count, where nPag is passed
        /// straight in as the offset and nItems as the row count.
        /// </summary>
        public static List<OrderState> GetAll(int nPag, int nItems)
        {
            List<OrderState> orderstateList = new List<OrderState>();

            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLOrderState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrderState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The two integers are concatenated into the SQL text; for example
                            // nPag = 20 and nItems = 10 gives LIMIT 20, 10, which skips 20 rows
                            // and returns up to rows 21 to 30. A caller working with page numbers
                            // must multiply before calling, because nPag is not scaled here.
                            query = "SELECT * FROM orderstate limit " + nPag + ", " + nItems + ";";

                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - SQLcommand OK");

                                using (MySqlDataReader dR = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - DATAREADER CRIADO");
                                    while (dR.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLOrderState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dR.GetInt32(dR.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + dR["Descri"]);
                                        }

                                        // Same mapping as the unpaged reader: Id from the ID
                                        // column and Descri as text, one OrderState per row in the
                                        // order the server returns them.
                                        OrderState orderState = new OrderState(dR.GetInt32(dR.GetOrdinal("ID")), dR["Descri"].ToString());
                                        orderstateList.Add(orderState);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrderState - add()",
                                "SQLOrderState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLOrderState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLOrderState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            // A slice starting past the last row simply produces no rows, so the result is an
            // empty list rather than null.
            return orderstateList;
        }

        /// <summary>
        /// Returns every row of orderstate sorted by Descri from low to high, with no row limit.
        /// </summary>
        public static List<OrderState> GetAllAsc()
        {
            List<OrderState> orderstateList = new List<OrderState>();

            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLOrderState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrderState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Unlike GetAll(), there is no LIMIT, so the whole table is loaded
                            // into the list; the sort order follows the column's collation on the
                            // server.
                            query = "SELECT * FROM orderstate Order by orderstate.Descri asc;";

                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - SQLcommand OK");

                                using (MySqlDataReader dR = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - DATAREADER CRIADO");
                                    while (dR.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLOrderState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dR.GetInt32(dR.GetOrdinal("Id")));
                                            Console.WriteLine("Descri -> " + dR["Descri"]);
                                        }

                                        // The Id column is located by the name "Id" here, while
                                        // the unpaged reader asks for "ID"; both read the same Id
                                        // column of orderstate.
                                        OrderState orderState = new OrderState(dR.GetInt32(dR.GetOrdinal("Id")), dR["Descri"].ToString());
                                        orderstateList.Add(orderState);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrderState - add()",
                                "SQLOrderState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLOrderState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLOrderState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            // Normal return path, also taken when the DBMS did not match, in which case the list
            // is empty.
            return orderstateList;
        }

        /// <summary>
        /// Returns every row of orderstate sorted by Descri from high to low, mirroring GetAllAsc
        /// with only the sort direction changed.
        /// </summary>
        public static List<OrderState> GetAllDesc()
        {
            List<OrderState> orderstateList = new List<OrderState>();

            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLOrderState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrderState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // No LIMIT is applied, so the entire table is read, with Descri values
                            // that compare highest coming first.
                            query = "SELECT * FROM orderstate Order by orderstate.Descri desc; ";

                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - SQLcommand OK");

                                using (MySqlDataReader dR = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - DATAREADER CRIADO");
                                    while (dR.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLOrderState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dR.GetInt32(dR.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + dR["Descri"]);
                                        }

                                        // Each row becomes a new OrderState added in the
                                        // descending order the reader delivers.
                                        OrderState orderState = new OrderState(dR.GetInt32(dR.GetOrdinal("Id")), dR["Descri"].ToString());
                                        orderstateList.Add(orderState);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrderState - add()",
                                "SQLOrderState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLOrderState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLOrderState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            // Null is returned only from the catch above; every other path reaches this line with
            // a list, possibly empty.
            return orderstateList;
        }

        /// <summary>
        /// Filters orderstate by Descri, with query2 choosing the shape of the WHERE clause and the
        /// sort: 1 is a range sorted ascending, 12 the same range sorted descending, 11 an exact
        /// match on colunIni, and 112 everything from colunIni up to the '~' bound, sorted
        /// descending.
        /// </summary>
        public static List<OrderState> GetAllFiltro(int query2, string colunIni, string colunFinal)
        {
            List<OrderState> orderstateList = new List<OrderState>();

            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLOrderState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrderState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Any query2 value other than 1, 12, 11 or 112 leaves query as the
                            // empty string set above, and that text is still handed to the command
                            // below.
                            switch (query2)
                            {
                                case 1://pesquisar de cima para baixo da A-Z
                                    // BETWEEN includes both ends; with colunIni "A" and colunFinal
                                    // "C", @colunFinal becomes "C~", so descriptions such as
                                    // "Cancel" that start with C also fall inside the range,
                                    // because '~' is above the ASCII letters.
                                    query = "SELECT orderstate.Id, orderstate.Descri FROM orderstate Where orderstate.Descri between @colunIni" +
                                        " and @colunFinal Order by orderstate.Descri asc;";
                                    break;
                                case 12://pesquisar de cima para baixo do Z-A
                                    query = "SELECT orderstate.Id, orderstate.Descri FROM orderstate Where orderstate.Descri between @colunIni" +
                                        " and @colunFinal Order by orderstate.Descri desc;";
                                    break;
                                case 11:
                                    // Only @colunIni is used in this shape; the @colunFinal
                                    // parameter is still added below but does not appear in this
                                    // SQL text.
                                    query = "SELECT orderstate.Id, orderstate.Descri FROM orderstate Where orderstate.Descri = @colunIni" +
                                        " Order by orderstate.Descri asc;";
                                    break;
                                case 112:
                                    // The upper bound is the literal '~' instead of a parameter,
                                    // so the range runs from colunIni to the top of the letter
                                    // range; for example colunIni "M" keeps descriptions from "M"
                                    // through "Z..." and lists them highest first.
                                    query = "SELECT orderstate.Id, orderstate.Descri FROM orderstate Where orderstate.Descri between @colunIni" +
                                        " and '~' Order by orderstate.Descri desc;";
                                    break;
                            }


                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // A null colunIni is replaced with an empty string, so the lower
                                // bound becomes the lowest possible text value and the range
                                // starts at the beginning.
                                cmd.Parameters.Add(new MySqlParameter("@colunIni", colunIni ?? ""));
                                // The '~' suffix widens the upper bound to every value that starts
                                // with colunFinal; if colunFinal is null, C# string concatenation
                                // gives just "~" as the bound.
                                cmd.Parameters.Add(new MySqlParameter("@colunFinal", colunFinal + "~"));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - SQLcommand OK");

                                using (MySqlDataReader dR = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - getAll() - MYSQL - DATAREADER CRIADO");
                                    while (dR.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLOrderState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dR.GetInt32(dR.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + dR["Descri"]);
                                        }

                                        // The filtered SELECT names orderstate.Id and
                                        // orderstate.Descri explicitly, so the reader has exactly
                                        // these two columns to map into each OrderState.
                                        OrderState orderState = new OrderState(dR.GetInt32(dR.GetOrdinal("Id")), dR["Descri"].ToString());
                                        orderstateList.Add(orderState);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrderState - add()",
                                "SQLOrderState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLOrderState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLOrderState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            // Returns the filtered rows in the order chosen by the query2 branch, or an empty list
            // when nothing matched or the DBMS was not matched.
            return orderstateList;
        }

        /// <summary>
        /// Looks up one order state by its Id and returns it, or null when no row has that Id, when
        /// the DBMS is not matched, or when any error occurs.
        /// </summary>
        public static OrderState Get(int id)
        {
            // Starts as null so every path that never reads a row returns null without extra
            // assignments.
            OrderState orderstate = null;
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLOrderState - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrderState - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                cmd.CommandText = "SELECT * FROM orderstate where Id=@Id;";
                                // The Id is sent as a parameter rather than concatenated into the
                                // SQL text.
                                cmd.Parameters.Add(new MySqlParameter("@id", id));

                                using (MySqlDataReader dR = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) Console.WriteLine("Debug: SQLOrderState - get() - MYSQL - DATAREADER CRIADO");
                                    // Only the first row is read; since the lookup is by Id, at
                                    // most one match is expected and any further rows are ignored.
                                    if (dR.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLOrderState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dR.GetInt32(dR.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + dR["userTypename"]);
                                        }
                                        // The object is built only when a row was found, so the
                                        // null set above stands when the Id does not exist.
                                        orderstate = new OrderState(dR.GetInt32(dR.GetOrdinal("ID")), dR["Descri"].ToString());
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrderState - add()",
                                "SQLOrderState - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLOrderState - get() - \n" + ex.ToString());
                MessageBox.Show("SQLOrderState - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLOrderState - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }

            return orderstate;
        }

        /// <summary>
        /// Updates the Descri of the row whose Id matches the given OrderState; the Id itself is
        /// only used to find the row and is not changed.
        /// </summary>
        public static void Set(OrderState OrderState)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLOrderState - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrderState - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = ((MySqlConnection)conn).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = "UPDATE orderstate " +
                                    "SET " +
                                    " Descri = @descri " +
                                    "WHERE Id = @id;";
                                // Both values come from the passed object, so the caller must have
                                // loaded or set a valid Id before calling; a null object throws
                                // inside the try and is reported by the catch.
                                cmd.Parameters.Add(new MySqlParameter("@id", OrderState.Id));
                                cmd.Parameters.Add(new MySqlParameter("@descri", OrderState.Descri));

                                // Exactly one row must be affected; an Id that matches no row
                                // gives another count, which is turned into an exception and shown
                                // by the catch, and the method still returns normally.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLOrderState - set() - mysql: ");
                                }
                            }
                            break;
                        // When the DBMS is not matched no update is made and nothing tells the
                        // caller apart from the information box.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrderState - add()",
                                "SQLOrderState - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLOrderState - set() - \n" + ex.ToString());
                MessageBox.Show("SQLOrderState - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLOrderState - Set() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Deletes the row whose Id matches the given OrderState; only the Id is read from the
        /// object.
        /// </summary>
        public static void Del(OrderState OrderState)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLOrderState - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrderState - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = ((MySqlConnection)conn).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                // The delete has no check of its own for orders that still use
                                // this state; CheckRelationalIntegrityViolation exists to run that
                                // check before calling this method.
                                cmd.CommandText = "DELETE FROM orderstate WHERE Id=@id;";
                                cmd.Parameters.Add(new MySqlParameter("@id", OrderState.Id));

                                // Anything other than one deleted row, such as an Id that no
                                // longer exists, is raised as an exception and reported by the
                                // catch, so the caller only sees the message box.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLOrderState - del() - mysql: ");
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrderState - add()",
                                "SQLOrderState - Del() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLOrderState - del() - \n" + ex.ToString());
                MessageBox.Show("SQLOrderState - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(), "SQLOrderState - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns true and shows a message when at least one user order still uses the given order
        /// state, and false when none do, so a caller can decide whether to go on with Del.
        /// </summary>
        public static Boolean CheckRelationalIntegrityViolation(OrderState OrderState)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserTypes - checkRelationalIntegrityViolation() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserTypes - checkRelationalIntegrityViolation() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            // The message header is written first; the count line is appended only if matches are
            // found, and the text is shown only when the check fails.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Para eliminar este registo, precisa primeiro de eliminar os seus movimentos em:");

            // Set to true on the first matching order; it becomes true in exactly the same cases
            // as nUserOrder > 0.
            Boolean resultMsgBox = false;

            // Counts how many user orders point at this order state, for the number shown in the
            // message.
            int nUserOrder = 0;

            // The filter runs in memory over every order returned by SQLUserOrder.GetAllUnpaged(), so
            // each check loads the full order list and its cost grows with it.
            foreach (UserOrder userOrderIteration in SQLUserOrder.GetAllUnpaged())
            {
                // Matches by Id rather than by object reference, so an OrderState loaded
                // separately from the one inside the order still counts as the same state.
                if (userOrderIteration.OrderState.Id == OrderState.Id)
                {
                    nUserOrder++;
                    resultMsgBox = true;
                }
            }
            // For example three matching orders add the line "- Order (3); " under the header;
            // with zero matches nothing is appended.
            if (nUserOrder > 0) sb.AppendLine("- Order (" + nUserOrder + "); ");

            if (resultMsgBox)
            {
                // The box is informational and blocks until closed; after it, true tells the
                // caller that deleting this state is not allowed yet.
                MessageBox.Show(sb.ToString(),
                    "Violação de Integridade Relacional", MessageBoxButton.OK, MessageBoxImage.Information);
                return true;
            }
            // No matching orders were found, so no message is shown and the caller may proceed
            // with the delete.
            return false;
        }
    }
}
