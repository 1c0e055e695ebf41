/*
 * Reads and writes the usertype table for the desktop screens. Each public method is one round
 * trip: it gets a connection from SQL_Connection, chooses the statement by the active DBMS, runs
 * it, and turns each row's ID and Descri columns into a ClassesEntidade.UserType. The five list
 * readers differ only in their SELECT text: the first ten rows, a caller-given offset and count,
 * the full table sorted by Descri in either direction, or a Descri range chosen by a code. Between
 * calls the class keeps nothing besides what SQL_Connection holds.
 * CheckRelationalIntegrityViolation runs no SQL of its own here; it counts matching profiles
 * through SQLProfile and reports them in a dialog.
 */
using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Windows;

namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// Static data access for the usertype table. Every method opens its own connection and runs
    /// SQL only when SQL_Connection.DBMS_ACTIVE is one of the MySQL servers. Exceptions are never rethrown: they are
    /// written to the console and shown in a message box. Add, Set and Del therefore return
    /// normally even when the statement failed, and the list and Get methods return null.
    /// </summary>
    class SQLUserType
    {
        /* CONTANTES | CONSTANTS */
        private const bool DEBUG_LOCAL = false;

        /**
         * Inserir um tipo de user na base de dados a partir de um objeto ClassesEntidade.UserType
         * 
         * @param userType, objeto da classe ClassesEntidade.UserType
         * @return
         */
        public static void Add(UserType userType)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserType - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserType - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try
            {
                // The using block disposes the connection, which closes it. This happens on a
                // normal exit and also when an exception leaves the block, so the catch below runs
                // with the connection already released.
                using (DbConnection SQLconn = SQL_Connection.OpenConnection())
                {
                    // Only the listed MySQL targets have a statement. Any other DBMS_ACTIVE value
                    // falls to default, where nothing is inserted.
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The cast to MySqlConnection works because this branch is only
                            // reached for MySQL targets. If OpenConnection handed back another
                            // connection type, the cast would throw InvalidCastException, and the
                            // catch below would report it.
                            using (MySqlCommand SQLcomando = ((MySqlConnection)SQLconn).CreateCommand())
                            {
                                SQLcomando.CommandType = System.Data.CommandType.Text;
                                // Only Descri is written. The Id column is left out of the insert,
                                // and the Id on the passed object is neither read nor updated
                                // afterwards.
                                SQLcomando.CommandText = "INSERT INTO usertype(Descri)VALUES(@descri);";
                                // Descri is bound as a parameter instead of being spliced into the
                                // SQL text, so quotes and other special characters reach the
                                // column exactly as entered.
                                SQLcomando.Parameters.Add(new MySqlParameter("@descri", userType.Descri));
                                // An insert of one row must report exactly one affected row. Any
                                // other count raises InvalidProgramException with the add() text,
                                // which goes to the catch below and is shown in the same dialog as
                                // a connection error.
                                if (SQLcomando.ExecuteNonQuery() != 1)
                                    throw new InvalidProgramException("SQLuserType - add() - mysql: ");
                            }
                            break;
                        default:
                            // This is an informational dialog only. No exception is raised, so the
                            // catch is not reached and Add returns with no row inserted.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLuserType - add()", "SQLuserType - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                // ToString is used instead of Message, so the console and the dialog both get the
                // exception type, its message and the stack trace.
                Console.WriteLine("Erro: SQLuserType_mors - add() - \n" + erro.ToString());
                MessageBox.Show("SQLuserType - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLuserType - Add() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /**
         * Obter a lista de tipos de user a partir da base de dados
         * 
         * @return List<UserType>
         */
        public static List<UserType> GetAll()
        {
            // The list is created before the try. If no MySQL target is active, the default branch
            // leaves it empty and it is returned empty. After a caught exception the method
            // returns null instead, so callers can tell the two cases apart.
            List<UserType> userTypes = new List<UserType>();
            string mysql = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            // BY, so which ten come back is left to the server. A table with more
                            // than ten types is therefore only partly listed by this overload.
                            mysql = "SELECT * FROM usertype limit 0, 10;";
                            using (MySqlCommand SQLcomando = new MySqlCommand("", (MySqlConnection)SQLconn))
                            {
                                SQLcomando.CommandText = mysql;
                                SQLcomando.CommandType = System.Data.CommandType.Text;
                                SQLcomando.Connection = (MySqlConnection)SQLconn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - SQLcommand OK");
                                // MYSQL - DATAREADER \\
                                using (MySqlDataReader SQLdataReader = SQLcomando.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - DATAREADER CRIADO");
                                    // Each Read adds one UserType, in the order the server returns
                                    // the rows. An empty table skips the loop, and the empty list
                                    // is returned.
                                    while (SQLdataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLuserType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + SQLdataReader["Descri"].ToString());
                                        }

                                        // Id is read with GetInt32 at the ordinal of the ID
                                        // column. A value that cannot be read as a 32-bit integer
                                        // throws, and the whole call then returns null. Descri
                                        // comes through the indexer and ToString, which turns a
                                        // NULL description (DBNull) into an empty string.
                                        UserType userType = new UserType(SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")),
                                                                                 SQLdataReader["Descri"].ToString());
                                        userTypes.Add(userType);
                                    }
                                }
                            }
                            break;

                        default:
                            // Leaves the list empty. The method returns an empty list here, not
                            // null.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLuserType - add()", "SQLuserType - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + erro.ToString());
                MessageBox.Show("SQLuserType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLuserType - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Any rows already added before the failure are discarded. The caller gets null,
                // never a partial list.
                return null;
            }
            return userTypes;
        }

        /**
         * Obter a lista de tipos de user a partir da base de dados
         * 
         * @return List<UserType>
         */
        public static List<UserType> GetAll(int nPag, int nItems)
        {
            // The same empty-list-versus-null rule as in GetAll() applies: an unknown DBMS returns
            // this empty list, and an exception returns null.
            List<UserType> userTypes = new List<UserType>();
            string mysql = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            // The two integers go into LIMIT as offset, then count, so nPag is a
                            // number of rows to skip. For example, GetAll(20, 10) builds LIMIT 20,
                            // 10 and returns at most rows 21 to 30, while GetAll(2, 10) skips only
                            // two rows. A caller that pages must pass page times page size itself.
                            // MySQL rejects a negative value in LIMIT, so such a call ends in the
                            // catch and returns null.
                            mysql = "SELECT * FROM usertype limit " + nPag + ", " + nItems + ";";
                            using (MySqlCommand SQLcomando = new MySqlCommand("", (MySqlConnection)SQLconn))
                            {
                                SQLcomando.CommandText = mysql;
                                SQLcomando.CommandType = System.Data.CommandType.Text;
                                SQLcomando.Connection = (MySqlConnection)SQLconn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - SQLcommand OK");
                                // MYSQL - DATAREADER \\
                                using (MySqlDataReader SQLdataReader = SQLcomando.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - DATAREADER CRIADO");
                                    // The loop and the mapping below match GetAll(). An offset
                                    // past the last row simply gives an empty list.
                                    while (SQLdataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLuserType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + SQLdataReader["Descri"].ToString());
                                        }

                                        UserType userType = new UserType(SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")),
                                                                                 SQLdataReader["Descri"].ToString());
                                        userTypes.Add(userType);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLuserType - add()", "SQLuserType - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + erro.ToString());
                MessageBox.Show("SQLuserType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLuserType - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Returns null and discards any rows read before the failure.
                return null;
            }
            return userTypes;
        }


        /**
         * Obter a lista de tipos de user a partir da base de dados, Order by Asc
         * 
         * @return List<UserType>
         */
        public static List<UserType> GetAllAsc()
        {
            // There is no LIMIT in this method, so every row of usertype is loaded into the list
            // in one call.
            List<UserType> userTypes = new List<UserType>();
            string mysql = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            // Rows are sorted by Descri only. Rows with equal descriptions come
                            // back in no defined order relative to each other, and the comparison
                            // follows the column's collation.
                            mysql = "SELECT * FROM usertype Order by usertype.Descri asc;";
                            using (MySqlCommand SQLcomando = new MySqlCommand("", (MySqlConnection)SQLconn))
                            {
                                SQLcomando.CommandText = mysql;
                                SQLcomando.CommandType = System.Data.CommandType.Text;
                                SQLcomando.Connection = (MySqlConnection)SQLconn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - SQLcommand OK");
                                // MYSQL - DATAREADER \\
                                using (MySqlDataReader SQLdataReader = SQLcomando.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - DATAREADER CRIADO");
                                    // Rows are appended in the order they are read, so the list
                                    // keeps the ascending order the server produced.
                                    while (SQLdataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLuserType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + SQLdataReader["Descri"].ToString());
                                        }

                                        UserType userType = new UserType(SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")),
                                                                                 SQLdataReader["Descri"].ToString());
                                        userTypes.Add(userType);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLuserType - add()", "SQLuserType - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + erro.ToString());
                MessageBox.Show("SQLuserType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLuserType - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Returns null on failure, as the other readers do.
                return null;
            }
            return userTypes;
        }

        /**
         * Obter a lista de tipos de user a partir da base de dados, Order by Desc
         * 
         * @return List<UserType>
         */
        public static List<UserType> GetAllDesc()
        {
            // The empty-list-versus-null rule is the same as in GetAll(): an unknown DBMS returns
            // this empty list, and an exception returns null.
            List<UserType> userTypes = new List<UserType>();
            string mysql = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            // This is the same query as GetAllAsc with the order reversed, so the
                            // descriptions that sort last come first. There is also no LIMIT, so
                            // every row is loaded.
                            mysql = "SELECT * FROM usertype Order by usertype.Descri desc;";
                            using (MySqlCommand SQLcomando = new MySqlCommand("", (MySqlConnection)SQLconn))
                            {
                                SQLcomando.CommandText = mysql;
                                SQLcomando.CommandType = System.Data.CommandType.Text;
                                SQLcomando.Connection = (MySqlConnection)SQLconn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - SQLcommand OK");
                                // MYSQL - DATAREADER \\
                                using (MySqlDataReader SQLdataReader = SQLcomando.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - DATAREADER CRIADO");
                                    // The list keeps the descending order of the reader; nothing
                                    // is sorted again in C#.
                                    while (SQLdataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLuserType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + SQLdataReader["Descri"].ToString());
                                        }

                                        UserType userType = new UserType(SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")),
                                                                                 SQLdataReader["Descri"].ToString());
                                        userTypes.Add(userType);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLuserType - add()", "SQLuserType - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + erro.ToString());
                MessageBox.Show("SQLuserType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLuserType - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Returns null on failure and discards any partly filled list.
                return null;
            }
            return userTypes;
        }


        /**
        * Obter a lista de tipos de user filtrada por intervalo de descrição, Order by Asc
        * 
        * @return List<UserType>
        */
        public static List<UserType> GetAllFiltro(int query2, string colunIni, string colunFinal)
        {
            // The result list is filled row by row below and returned empty if no Descri falls
            // inside the range.
            List<UserType> userType = new List<UserType>();
            string mysql = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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


                            // query2 chooses the statement. The value 1 bounds Descri on both
                            // sides, and 11 bounds it only from below. Any other value sets
                            // neither case, so mysql keeps the value given above and no filtering
                            // statement is chosen.
                            switch (query2)
                            {
                                case 1:
                                    // BETWEEN includes both ends, so a Descri equal to colunIni,
                                    // or equal to colunFinal with '~' appended, is part of the
                                    // result. Results are sorted ascending by Descri.
                                    mysql = "SELECT usertype.Id, usertype.Descri " +
                                       "FROM usertype " +
                                       "Where usertype.Descri between @colunIni and @colunFinal Order by usertype.Descri asc;";
                                    break;
                                case 11:
                                    // The upper bound here is the literal '~', not the parameter.
                                    // colunFinal therefore has no effect on this case, and every
                                    // Descri from colunIni up to '~' in the column's collation
                                    // order is returned.
                                    mysql = "SELECT usertype.Id, usertype.Descri " +
                                       "FROM usertype " +
                                       "Where usertype.Descri between @colunIni and '~' Order by usertype.Descri asc;";
                                    break;

                            }
                            // This command is created without text or connection; both are
                            // assigned on the next lines before it runs.
                            using (MySqlCommand SQLcomando = new MySqlCommand())
                            {
                                SQLcomando.CommandText = mysql;
                                SQLcomando.CommandType = System.Data.CommandType.Text;
                                SQLcomando.Connection = (MySqlConnection)SQLconn;
                                // colunIni is bound as entered. It is the lower bound for both
                                // statements.
                                SQLcomando.Parameters.Add(new MySqlParameter("@colunIni", colunIni));
                                // A '~' is appended to the upper bound. In ASCII order '~' sorts
                                // after letters and digits. For example, with colunIni 'A' and
                                // colunFinal 'C', the range 'A' to 'C~' also admits descriptions
                                // that start with C, such as 'Cliente', which an upper bound of
                                // plain 'C' would leave out. How this works out depends on the
                                // column's collation. A null colunFinal concatenates to just "~".
                                SQLcomando.Parameters.Add(new MySqlParameter("@colunFinal", colunFinal + "~"));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - SQLcommand OK");
                                // MYSQL - DATAREADER \\
                                using (MySqlDataReader SQLdataReader = SQLcomando.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: SQLuserType - getAll() - MYSQL - DATAREADER CRIADO");
                                    // Each row in the range adds one UserType, in the sorted order
                                    // of the query.
                                    while (SQLdataReader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLuserType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + SQLdataReader["Descri"].ToString());
                                        }

                                        UserType userTypeAux = new UserType(SQLdataReader.GetInt32(SQLdataReader.GetOrdinal("ID")),
                                                                                    SQLdataReader["Descri"].ToString());
                                        userType.Add(userTypeAux);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLuserType - add()", "SQLuserType - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLuserType - getAll() - \n" + erro.ToString());
                MessageBox.Show("SQLuserType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLuserType - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Returns null on failure, as the other readers do.
                return null;
            }
            return userType;
        }

        /**
         * Obter um tipo de user através da base de dados
         * 
         * @return UserType
         */
        public static UserType Get(int id)
        {
            // userType stays null unless a row is found. An Id with no match, an inactive MySQL
            // target and a caught exception all give null. Only the last two also show a dialog,
            // so the return value alone does not say which case happened.
            UserType userType = null;

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserType - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserType - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            using (MySqlCommand SQLcomando = new MySqlCommand())
                            {
                                SQLcomando.CommandType = System.Data.CommandType.Text;
                                SQLcomando.Connection = (MySqlConnection)SQLconn;
                                // Looks up one row by its Id column, with the Id bound as a
                                // parameter.
                                SQLcomando.CommandText = "SELECT * FROM usertype where Id=@Id;";
                                SQLcomando.Parameters.Add(new MySqlParameter("@id", id));
                                using (MySqlDataReader SQLreader = SQLcomando.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        Console.WriteLine("Debug: SQLuserType - get() - MYSQL - DATAREADER CRIADO");
                                    // Uses if instead of while, so only the first returned row is
                                    // mapped. Any further rows are not read.
                                    if (SQLreader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLuserType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + SQLreader.GetInt32(SQLreader.GetOrdinal("ID")));
                                            Console.WriteLine("Descri -> " + SQLreader["userTypename"].ToString());
                                        }

                                        // The mapping is the same as in the list readers: ID
                                        // through GetInt32, and Descri through the indexer and
                                        // ToString.
                                        userType = new UserType(SQLreader.GetInt32(SQLreader.GetOrdinal("ID")),
                                                                        SQLreader["Descri"].ToString());
                                    }
                                }
                            }
                            break;

                        default:
                            // Shows the dialog and leaves userType as null, which is then
                            // returned.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLuserType - add()", "SQLuserType - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                Console.WriteLine("Erro: SQLuserType - get() - \n" + erro.ToString());
                MessageBox.Show("SQLuserType - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLuserType - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return userType;
        }

        /**
         * Atualizar um tipo user na base de dados
         * 
         * @param tipo user a alterar
         * @return
         */
        public static void Set(UserType userType)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserType - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserType - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            using (MySqlCommand SQLcomando = ((MySqlConnection)SQLconn).CreateCommand())
                            {
                                SQLcomando.CommandType = System.Data.CommandType.Text;
                                // The row is located by userType.Id, and its Descri is replaced by
                                // the object's value. No other column is written.
                                SQLcomando.CommandText = "UPDATE usertype SET  Descri = @descri WHERE Id = @id;";
                                // Both values come from the passed object. Its Id must match an
                                // existing row for the update to count.
                                SQLcomando.Parameters.Add(new MySqlParameter("@id", userType.Id));
                                SQLcomando.Parameters.Add(new MySqlParameter("@descri", userType.Descri));
                                // A count other than one raises InvalidProgramException with the
                                // set() text, which goes to the catch below. For example, an Id
                                // that is not in the table affects zero rows, so the failure is
                                // reported in a dialog instead of passing silently.
                                if (SQLcomando.ExecuteNonQuery() != 1)
                                    throw new InvalidProgramException("SQLuserType - set() - mysql: ");
                            }
                            break;
                        default:
                            // Shows a dialog only. No update happens and Set returns.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLuserType - add()", "SQLuserType - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                // Like Add, Set logs and shows the full exception text, and then falls through to
                // the return.
                Console.WriteLine("Erro: SQLuserType - set() - \n" + erro.ToString());
                MessageBox.Show("SQLuserType - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLuserType - Set() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return;
        }

        /**
         * Eliminar um tipo de user na base de dados
         * 
         * @param UserType a eliminar
         * @return Apaga um tipo de user na BD
         */
        public static void Del(UserType userType)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserType - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserType - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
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
                            using (MySqlCommand SQLcomando = ((MySqlConnection)SQLconn).CreateCommand())
                            {
                                SQLcomando.CommandType = System.Data.CommandType.Text;
                                // Only the Id of the passed object is used; its Descri plays no
                                // part. Del makes no check of its own for profiles that use this
                                // type; that is done separately by
                                // CheckRelationalIntegrityViolation.
                                SQLcomando.CommandText = "DELETE FROM usertype WHERE Id=@id;";
                                // The Id is bound as a parameter, so the statement affects at most
                                // the rows whose Id equals it.
                                SQLcomando.Parameters.Add(new MySqlParameter("@id", userType.Id));
                                // Deleting an Id that is not in the table affects zero rows. That
                                // count raises InvalidProgramException with the del() text, and
                                // the failure ends up in the error dialog.
                                if (SQLcomando.ExecuteNonQuery() != 1)
                                    throw new InvalidProgramException("SQLuserType - del() - mysql: ");
                            }
                            break;
                        default:
                            // Shows a dialog only. Nothing is deleted and Del returns.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLuserType - add()", "SQLuserType - Del() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                    }
                }
            }
            catch (Exception erro)
            {
                // The full exception text is written to the console and repeated in the dialog
                // below.
                Console.WriteLine("Erro: SQLuserType - del() - \n" + erro.ToString());
                MessageBox.Show("SQLuserType - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + erro.ToString(), "SQLuserType - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /**
         * Verificar se existe alguma violação de integridade relacional num UserType para o eliminar
         * 
         * @param UserType - userType
         * @return bool
         */
        public static bool CheckRelationalIntegrityViolation(UserType userType)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLuserTypes - checkRelationalIntegrityViolation() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLuserTypes - checkRelationalIntegrityViolation() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            // The message is built up front, starting with its header line. Lines for referencing
            // tables are appended below it, and the dialog is shown only when a violation was
            // found.
            StringBuilder listaMovimentos = new StringBuilder();
            listaMovimentos.AppendLine("Para eliminar este registo, precisa primeiro de eliminar os seus movimentos em:");
            bool existeViolacao = false;
            //  profile
            int nProfiles = 0;
            // Loads every profile through SQLProfile.GetAllUnpaged and compares them in memory
            // instead of asking the database for a count. The cost grows with the size of the
            // profile table. Each profile's UserType must be set for the comparison. This method
            // has no try block, so any exception raised here reaches the caller instead of a
            // dialog.
            foreach (Profile profile in SQLProfile.GetAllUnpaged())
            {
                // Profiles are matched by Id alone; descriptions are not compared.
                if (profile.UserType.Id == userType.Id)
                {
                    nProfiles++;
                    existeViolacao = true;
                }
            }
            // Adds a count line for the table. For example, three profiles that point at this type
            // append "- Profile (3); " under the header.
            if (nProfiles > 0) listaMovimentos.AppendLine("- Profile (" + nProfiles + "); ");

            // A return of true means the dialog was shown because at least one profile still
            // refers to the type. A return of false means no profile matched, and nothing was
            // displayed.
            if (existeViolacao)
            {
                MessageBox.Show(listaMovimentos.ToString(), "Violação de Integridade Relacional", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return true;
            }
            else
                return false;
        }
    }
}
