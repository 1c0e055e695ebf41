/*
 * Reads and writes rows of the MySQL table reportstate, turning each row into a ReportState built
 * from its ID and Descri columns. Each data-access method follows one pattern: it opens a fresh
 * connection through SQL_Connection.OpenConnection, branches on SQL_Connection.DBMS_ACTIVE, runs
 * one command in the MySQL branch, and lets nested using blocks dispose the reader, command and
 * connection. Failures do not reach the caller: these methods catch every exception, write it to
 * the console and show it in a MessageBox. After that, the readers return null and the write
 * methods simply return. CheckRelationalIntegrityViolation works above this layer and counts how
 * many reports from SQLReport point at a given state.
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
    /// All members are static and no method keeps data between calls. Each database method opens
    /// and disposes its own connection, so the methods can be called in any order and share nothing
    /// but the static settings they read.
    /// </summary>
    class SQLReportState
    {

        private const bool DEBUG_LOCAL  =false;

        /// <summary>
        /// Ação para adicionar um ReportState.
        /// </summary>        
        /// <param name="ReportState">ReportState com os dados a adicionar</param>        
        /// <returns></returns>
        public static void Add(ReportState ReportState)
        {
            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportState - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportState - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            // The try covers the whole insert, including opening the connection, so a failure at
            // any step ends in the catch below. The caller sees no exception and gets no return
            // value telling it the row was not written.
            try
            {
                // MYSQL --------------------- CONN
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    // The connection is opened before this switch. Even a DBMS_ACTIVE value that
                    // matches no case therefore opens a connection and disposes it after the
                    // default branch has reported the problem.
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {

                        // All five MySQL constants fall through to this one branch, so each of
                        // them runs exactly the same SQL below.
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // MYSQL --------------------- STRING QUERY
                            using (MySqlCommand cmd = ((MySqlConnection)conn).CreateCommand())
                            {
                                // The command comes from CreateCommand on the connection cast to
                                // MySqlConnection, which ties it to that connection. If
                                // OpenConnection handed back any other DbConnection type, the cast
                                // throws InvalidCastException, and the catch reports it like any
                                // database error.
                                cmd.CommandType = CommandType.Text;
                                // Only Descri is supplied. The Id column is not part of this
                                // insert, and the ReportState passed in keeps whatever Id it had,
                                // because this method never writes back to it.
                                cmd.CommandText = "INSERT INTO reportstate(Descri)" +
                                    "VALUES(@descri);";

                                // Binding the description as a parameter keeps its text out of the
                                // SQL string, so quotes or other special characters in Descri need
                                // no escaping. A null ReportState argument fails here with
                                // NullReferenceException, which also ends in the catch.
                                cmd.Parameters.Add(new MySqlParameter("@descri", ReportState.Descri));



                                // ExecuteNonQuery returns the number of rows affected. Any count
                                // other than exactly one inserted row is turned into an exception,
                                // so the catch shows an error instead of the method finishing
                                // quietly.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLReportState - add() - mysql: ");
                                }
                            }

                            break;




                        // Reached when DBMS_ACTIVE matches none of the five MySQL constants. The
                        // user sees an informational box, nothing is written, and the method
                        // returns normally.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReportState - add()", "SQLReportState - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception Exc)
            {
                // Logs the full exception text, stack trace included, to the console, then shows
                // the same text to the user; Add then returns as if it had finished.
                Console.WriteLine("Erro: SQLReportState_mors - add() - \n" + Exc.ToString());
                MessageBox.Show("SQLReportState - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + Exc.ToString(), "SQLReportState - Add() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }



        /// <summary>
        ///Devolve uma lista de TodosReportStates
        /// </summary>
        /// <returns>Lista de TodosReportStates</returns>
        public static List<ReportState> GetAll()
        {
            // The list is created up front, which gives two different outcomes. A DBMS_ACTIVE
            // value with no matching case returns this empty list, while an exception returns null
            // from the catch, so callers must handle both an empty list and null.
            List<ReportState> lista_ReportStates = new List<ReportState>();


            string query = "";

            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // MYSQL --------------------- CONN
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {

                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // In MySQL, LIMIT 0, 10 means skip no rows and return at most ten.
                            // With no ORDER BY, this overload yields the first ten rows in
                            // whatever order the server produces; a table with fewer rows returns
                            // all of them.
                            query = "SELECT * FROM reportstate limit 0, 10;";

                            // MYSQL --------------------- COMMAND
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                // The command is created without a connection and linked
                                // afterwards by assigning Connection. The cast carries the same
                                // requirement as in Add: the opened connection must be a
                                // MySqlConnection.
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && false)
                                {
                                    Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - SQLcommand OK");
                                }

                                // MYSQL --------------------- DATA READER
                                using (MySqlDataReader sqlReader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && false)
                                    {
                                        Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Each Read moves to the next row and returns false once none
                                    // are left. An empty table therefore leaves the loop at once
                                    // and returns an empty list rather than null.
                                    while (sqlReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && false)
                                        {
                                            Console.WriteLine("Debug: SQLReportState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + sqlReader.GetInt32(sqlReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + sqlReader["Descri"]);

                                        }
                                        // ID is found by name through GetOrdinal and read as a
                                        // 32-bit integer. Descri is read through the indexer and
                                        // converted with ToString, so a NULL description arrives
                                        // as an empty string, because DBNull converts to "".
                                        ReportState ReportState = new ReportState(
                                            sqlReader.GetInt32(sqlReader.GetOrdinal("ID")),
                                            sqlReader["Descri"].ToString()
                                        );

                                        // Lista de ReportStates
                                        lista_ReportStates.Add(ReportState);


                                    }
                                }

                            }

                            break;




                        default:
                            // After this box the switch ends and the still-empty list is returned
                            // below, not null.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReportState - add()", "SQLReportState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception Exc)
            {
                Console.WriteLine("Erro: SQLReportState - getAll() - \n" + Exc.ToString());
                MessageBox.Show("SQLReportState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + Exc.ToString(), "SQLReportState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Returning null here separates a failed query from one that simply found no rows,
                // which returns an empty list below.
                return null;
            }
            return lista_ReportStates;
        }




        /// <summary>
        ///Devolve uma lista de TodosReportStates limitando a nº de elementos 
        /// </summary>
        /// <returns>Lista de TodosReportStates</returns>
        public static List<ReportState> GetAll(int nPag, int nItems)
        {
            // Same flow as the parameterless GetAll; only the LIMIT values differ, and they come
            // from the caller.
            List<ReportState> lista_ReportStates = new List<ReportState>();


            string query = "";

            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // MYSQL --------------------- CONN
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {

                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // MySQL reads LIMIT a, b as offset a and count b, so nPag is the
                            // number of rows skipped, not a page index. For example, nPag 20 with
                            // nItems 10 returns the 21st to 30th rows the server yields, and page
                            // p of size n needs nPag = p * n. Both values are ints, so the
                            // concatenation adds only digits or a minus sign. A negative value
                            // makes the statement invalid, the server rejects it, and the catch
                            // returns null.
                            query = "SELECT * FROM reportstate limit " + nPag.ToString() + ", " + nItems.ToString() +  ";";

                            // MYSQL --------------------- COMMAND
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && false)
                                {
                                    Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - SQLcommand OK");
                                }

                                // MYSQL --------------------- DATA READER
                                using (MySqlDataReader sqlReader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && false)
                                    {
                                        Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    while (sqlReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && false)
                                        {
                                            Console.WriteLine("Debug: SQLReportState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + sqlReader.GetInt32(sqlReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + sqlReader["Descri"]);

                                        }
                                        // Rows are mapped exactly as in the parameterless GetAll:
                                        // integer ID by ordinal, and Descri as text, with NULL
                                        // becoming an empty string.
                                        ReportState ReportState = new ReportState(
                                            sqlReader.GetInt32(sqlReader.GetOrdinal("ID")),
                                            sqlReader["Descri"].ToString()
                                        );

                                        // Lista de ReportStates
                                        lista_ReportStates.Add(ReportState);


                                    }
                                }

                            }

                            break;




                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReportState - add()", "SQLReportState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception Exc)
            {
                // On failure this overload also logs, shows the box and returns null; it never
                // returns a partially filled list.
                Console.WriteLine("Erro: SQLReportState - getAll() - \n" + Exc.ToString());
                MessageBox.Show("SQLReportState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + Exc.ToString(), "SQLReportState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return lista_ReportStates;
        }




        /// <summary>
        ///Devolve uma lista de TodosReportStates em ordem ascendente;
        /// </summary>
        /// <returns>Lista de TodosReportStates</returns>
        public static List<ReportState> GetAllAsc()
        {
            // Same flow as GetAll, but with no row limit and a fixed sort on the description.
            List<ReportState> lista_ReportStates = new List<ReportState>();


            string query = "";

            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // MYSQL --------------------- CONN
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {

                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // There is no LIMIT here, so every row in the table is returned,
                            // sorted on Descri from lowest to highest under the column's
                            // collation. Rows with equal descriptions come back in no guaranteed
                            // order relative to each other.
                            query = "SELECT * FROM reportstate Order by reportstate.Descri asc;";

                            // MYSQL --------------------- COMMAND
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && false)
                                {
                                    Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - SQLcommand OK");
                                }

                                // MYSQL --------------------- DATA READER
                                using (MySqlDataReader sqlReader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && false)
                                    {
                                        Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    while (sqlReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && false)
                                        {
                                            Console.WriteLine("Debug: SQLReportState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + sqlReader.GetInt32(sqlReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + sqlReader["Descri"]);

                                        }
                                        // Each row becomes a ReportState in the order the sorted
                                        // result arrives, so the list keeps the ascending order
                                        // set by the query.
                                        ReportState ReportState = new ReportState(
                                            sqlReader.GetInt32(sqlReader.GetOrdinal("ID")),
                                            sqlReader["Descri"].ToString()
                                        );

                                        // Lista de ReportStates
                                        lista_ReportStates.Add(ReportState);


                                    }
                                }

                            }

                            break;




                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReportState - add()", "SQLReportState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception Exc)
            {
                Console.WriteLine("Erro: SQLReportState - getAll() - \n" + Exc.ToString());
                MessageBox.Show("SQLReportState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + Exc.ToString(), "SQLReportState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return lista_ReportStates;
        }




        /// <summary>
        ///Devolve uma lista de TodosReportStates em ordem descendente
        /// </summary>
        /// <returns>Lista de TodosReportStates</returns>
        public static List<ReportState> GetAllDesc()
        {
            // Mirror of GetAllAsc; only the sort direction in the SQL differs.
            List<ReportState> lista_ReportStates = new List<ReportState>();


            string query = "";

            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // MYSQL --------------------- CONN
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {

                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Returns all rows sorted on Descri from highest to lowest, so the
                            // list is in the reverse order of GetAllAsc wherever the descriptions
                            // differ.
                            query = "SELECT * FROM reportstate Order by reportstate.Descri desc;";

                            // MYSQL --------------------- COMMAND
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && false)
                                {
                                    Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - SQLcommand OK");
                                }

                                // MYSQL --------------------- DATA READER
                                using (MySqlDataReader sqlReader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && false)
                                    {
                                        Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    while (sqlReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && false)
                                        {
                                            Console.WriteLine("Debug: SQLReportState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + sqlReader.GetInt32(sqlReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + sqlReader["Descri"]);

                                        }
                                        // Mapping matches the other readers, and the list keeps
                                        // the descending order the server sent.
                                        ReportState ReportState = new ReportState(
                                            sqlReader.GetInt32(sqlReader.GetOrdinal("ID")),
                                            sqlReader["Descri"].ToString()
                                        );

                                        // Lista de ReportStates
                                        lista_ReportStates.Add(ReportState);


                                    }
                                }

                            }

                            break;




                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReportState - add()", "SQLReportState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception Exc)
            {
                Console.WriteLine("Erro: SQLReportState - getAll() - \n" + Exc.ToString());
                MessageBox.Show("SQLReportState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + Exc.ToString(), "SQLReportState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return lista_ReportStates;
        }




        /// <summary>
        ///Devolve uma lista de ReportStates organizados Asc ou Desc por coluninicial- ou por um intervalo colunIni até colunFinal
        /// </summary>
        /// <returns>Lista de ReportStates filtrado</returns>
        public static List<ReportState> GetAllFiltro(int query2, string colunIni, string colunFinal)
        {
            // query2 chooses the statement. A value of 1 selects descriptions between colunIni and
            // colunFinal, and a value of 11 selects descriptions from colunIni upward; both sort
            // ascending on Descri.
            List<ReportState> lista_ReportStates = new List<ReportState>();


            string query = "";

            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportState - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportState - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // MYSQL --------------------- CONN
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {

                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // The inner switch only sets the SQL text. Any query2 other than 1 or
                            // 11 matches no case and leaves query as the empty string assigned
                            // above, which is then used as the command text.
                            switch (query2){
                                case 1: //- OrderBy Asc por intervalo de letras, fornecido por colunIni e colunFinal
                                // BETWEEN is inclusive at both ends and compares text under the
                                // Descri column's collation. Example: colunIni "B" and colunFinal
                                // "D" give the range "B" to "D~", so "B", "Banco" and "D" are
                                // included, while a description sorting below "B" is not.
                                query = "SELECT reportstate.Id, reportstate.Descri " +
                                "FROM reportstate " +
                                "Where reportstate.Descri between @colunIni and @colunFinal " +
                                "Order by reportstate.Descri asc;";
                                break;

                            case 11://- OrderBy Asc a partir de colunIni
                                // The fixed literal '~' acts as the upper bound, so this case
                                // keeps every description that sorts at or above colunIni and at
                                // or below '~'. The @colunFinal value bound below is not
                                // referenced by this text.
                                query = "SELECT reportstate.Id, reportstate.Descri " +
                                "FROM reportstate " +
                                "Where reportstate.Descri between @colunIni and '~' " +
                                "Order by reportstate.Descri asc;";
                                break;
                            }
                            // MYSQL --------------------- COMMAND
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // A null colunIni is replaced by the empty string, so the lower
                                // bound then starts as low as a text value can.
                                cmd.Parameters.Add(new MySqlParameter("@colunIni", colunIni ?? ""));
                                // Appending '~' lifts the upper bound past colunFinal itself. With
                                // colunFinal "C" the bound becomes "C~", and in plain byte order,
                                // where '~' comes after all letters and digits, "Carro" also falls
                                // at or below it; the exact reach depends on the column's
                                // collation. A null colunFinal concatenates as empty, leaving just
                                // "~". Both parameters are added whichever case was chosen.
                                cmd.Parameters.Add(new MySqlParameter("@colunFinal", colunFinal + "~"));
                                if (Settings.DEBUG_GERAL && false)
                                {
                                    Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - SQLcommand OK");
                                }

                                // MYSQL --------------------- DATA READER
                                using (MySqlDataReader sqlReader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && false)
                                    {
                                        Console.WriteLine("Debug: SQLReportState - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    while (sqlReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && false)
                                        {
                                            Console.WriteLine("Debug: SQLReportState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + sqlReader.GetInt32(sqlReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + sqlReader["Descri"]);

                                        }
                                        // Rows are mapped as in the other readers; the statement
                                        // selects Id and Descri explicitly, and the "ID" lookup
                                        // through GetOrdinal finds the Id column returned here.
                                        ReportState ReportState = new ReportState(
                                            sqlReader.GetInt32(sqlReader.GetOrdinal("ID")),
                                            sqlReader["Descri"].ToString()
                                        );

                                        // Lista de ReportStates
                                        lista_ReportStates.Add(ReportState);


                                    }
                                }

                            }

                            break;




                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReportState - add()", "SQLReportState - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception Exc)
            {
                Console.WriteLine("Erro: SQLReportState - getAll() - \n" + Exc.ToString());
                MessageBox.Show("SQLReportState - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + Exc.ToString(), "SQLReportState - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Like the other readers, a failure here, including one caused by the command
                // text, returns null after the message box.
                return null;
            }
            return lista_ReportStates;
        }



        /// <summary>        
        /// Devolve um ReportState
        /// </summary>        
        /// <param name="id">Id do ReportState que queremos devolver</param>        
        /// <returns></returns>
        public static ReportState Get(int id)
        {
            // Starts as null, so an Id with no row returns null. An exception also returns null,
            // so the return value alone cannot tell "not found" from "failed".
            ReportState ReportState = null;


            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportState - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportState - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            try
            {
                // MYSQL --------------------- CONN
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {

                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // MYSQL --------------------- COMMAND
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                cmd.CommandText = "SELECT * FROM reportstate where Id=@Id;";
                                // The id is passed as a bound parameter rather than concatenated
                                // into the SQL text.
                                cmd.Parameters.Add(new MySqlParameter("@id", id));


                                // MYSQL --------------------- DATA READER
                                using (MySqlDataReader sqlReader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && false)
                                    {
                                        Console.WriteLine("Debug: SQLReportState - get() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Only one Read is done, so at most one row is used. Zero rows
                                    // leave ReportState null, and any further rows matching the
                                    // same Id would be ignored.
                                    if (sqlReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && false)
                                        {
                                            Console.WriteLine("Debug: SQLReportState - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + sqlReader.GetInt32(sqlReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + sqlReader["ReportStatename"]);

                                        }
                                        // Builds the single result from the ID and Descri columns,
                                        // with the same NULL-to-empty-string behaviour as in the
                                        // list readers.
                                        ReportState = new ReportState(
                                            sqlReader.GetInt32(sqlReader.GetOrdinal("ID")),
                                            sqlReader["Descri"].ToString()

                                        );

                                    }
                                }

                            }

                            break;




                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReportState - add()", "SQLReportState - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception Exc)
            {
                Console.WriteLine("Erro: SQLReportState - get() - \n" + Exc.ToString());
                MessageBox.Show("SQLReportState - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + Exc.ToString(), "SQLReportState - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return ReportState;
        }




        /// <summary>
        /// Ação para alterar um ReportState
        /// </summary>        
        /// <param name="ReportState">ReportState com os dados alterados</param>        
        /// <returns></returns>
        public static void Set(ReportState ReportState)
        {
            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportState - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportState - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            // As in Add, every failure, including a missing row detected below, ends in the catch
            // and is shown to the user; Set itself returns nothing.
            try
            {
                // MYSQL --------------------- CONN
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {

                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // MYSQL --------------------- STRING QUERY
                            using (MySqlCommand cmd = ((MySqlConnection)conn).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                // Only Descri is changed. Id selects the row and is never
                                // rewritten, so Set cannot move a state to a different key.
                                cmd.CommandText = "UPDATE reportstate " +
                                    "SET " +
                                    " Descri = @descri " +
                                    "WHERE Id = @id;";
                                // Id and description are both bound parameters, so the stored text
                                // is taken exactly as given in ReportState.Descri.
                                cmd.Parameters.Add(new MySqlParameter("@id",
                                ReportState.Id));
                                cmd.Parameters.Add(new MySqlParameter("@descri",
                                    ReportState.Descri));

                                // An Id that matches no row affects zero rows, and that becomes an
                                // exception reported through the catch instead of being silently
                                // ignored.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLReportState - set() - mysql: ");
                                }

                            }

                            break;




                        // A DBMS_ACTIVE value with no matching case leaves the row unchanged and
                        // only shows the informational box.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReportState - add()", "SQLReportState - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception Exc)
            {
                Console.WriteLine("Erro: SQLReportState - set() - \n" + Exc.ToString());
                MessageBox.Show("SQLReportState - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + Exc.ToString(), "SQLReportState - Set() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }




        /// <summary>
        /// Ação para eliminar um ReportState
        /// </summary>        
        /// <param name="ReportState">ReportState a remover</param>        
        /// <returns></returns>
        public static void Del(ReportState ReportState)
        {
            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportState - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportState - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            // Same error handling as Add and Set: the caller is never told through an exception or
            // return value whether the row was removed.
            try
            {
                // MYSQL --------------------- CONN
                using (DbConnection conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {

                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // MYSQL --------------------- STRING QUERY
                            using (MySqlCommand cmd = ((MySqlConnection)conn).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                // Deletes by Id alone; the Descri held by the passed object plays
                                // no part in choosing the row.
                                cmd.CommandText = "DELETE FROM reportstate WHERE Id=@id;";
                                cmd.Parameters.Add(new MySqlParameter("@id", ReportState.Id));

                                // Deleting an Id that no longer exists affects zero rows, which is
                                // raised as an exception and shown in the catch's error box.
                                // Delete counts above one are treated the same way.
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    throw new InvalidProgramException("SQLReportState - del() - mysql: ");
                                }
                            }

                            break;




                        // With an unrecognised DBMS_ACTIVE value nothing is deleted, and only the
                        // informational box appears.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLReportState - add()", "SQLReportState - Del() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception Exc)
            {
                Console.WriteLine("Erro: SQLReportState - del() - \n" + Exc.ToString());
                MessageBox.Show("SQLReportState - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + Exc.ToString(), "SQLReportState - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }






        // Outros





        /// <summary>
        /// Verificar Integridade Relacional Antes de apagar estado
        /// </summary>        
        /// <returns></returns>
        public static bool CheckRelationalIntegrityViolation(ReportState ReportState)
        {
            if (Settings.DEBUG_GERAL && false)
            {
                Console.WriteLine("Debug: SQLReportStates - checkRelationalIntegrityViolation() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLReportStates - checkRelationalIntegrityViolation() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }

            // The message is started before the scan, but its heading is only shown if at least
            // one matching report is found.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Para eliminar este registo, precisa primeiro de eliminar os seus movimentos em:");

            // The flag and the counter are set together in the loop, so the flag is true exactly
            // when the count is above zero.
            bool existeViolacaoRI = false;
            int nMovimentosCliente = 0;
            // Loads every report in one call and filters in memory, so the work grows with the
            // whole report list, not just with the matches. Nothing in this method catches
            // exceptions, so any exception thrown by this call or by the loop goes straight to the
            // caller.
            List<Report> ListaReport = SQLReport.GetAllUnpaged();

            foreach (Report Report in ListaReport)
            {
                // Matches by Id, so a ReportState whose Id equals the stored one matches even if
                // its Descri differs. Example: if three reports point at state 4, the count ends
                // at 3.
                if (Report.ReportState.Id == ReportState.Id) {
                    nMovimentosCliente++;
                    existeViolacaoRI = true;

                }
                    
            }
            // With three matching reports, the message gains the line "- Report (3); " under the
            // heading.
            if (nMovimentosCliente > 0) sb.AppendLine("- Report (" + nMovimentosCliente + "); ");
            // Returning true means at least one report uses this state and the user has already
            // been shown the message. Returning false means none was found and no box appears.
            if (existeViolacaoRI == true) { MessageBox.Show(sb.ToString(), "Violação de Integridade Relacional", MessageBoxButton.OK, MessageBoxImage.Information); return true; }
            else
                return false;
        }
    }
}
