/*
 * Reads and writes rows of the vehicletype table, each holding an Id and a Descri, and turns every
 * row read into a VehicleType object. Each public method opens its own connection through
 * SQL_Connection.OpenConnection, picks the MySQL path when SQL_Connection.DBMS_ACTIVE matches one
 * of five constants, runs one SQL statement and releases the connection when its using block ends,
 * so no state is kept between calls. Any exception is caught inside the method and shown in a
 * message box, so callers get null from the readers and nothing from the writers instead of an
 * exception. CheckRelationalIntegrityViolation counts UserEstafetaVehicle rows that reference a
 * type, letting a caller test for them before calling Del.
 */
#region BIBLIOTECAS
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Windows;

using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;
#endregion
namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// All members are static and share only the DEBUG_LOCAL constant, so calls do not depend on
    /// each other and can run in any order; the connection choice lives in SQL_Connection.
    /// </summary>
    class SQLVehicleType
    {
        #region VARIAVEIS GLOBAIS
        //NESTA CLASSE REPRESENTA A PRESENCA OU NÃO DO CONSOLE
        private const Boolean DEBUG_LOCAL = false;

        #endregion

        #region METODOS
        /// <summary>
        /// Adiciona uma nova vehicleType a base de dados
        /// </summary>
        /// <param name="vehicleType">Objeto vehicleType a ser inserida </param>
        public static void Add(VehicleType vehicleType)
        {
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                // Debug output needs both Settings.DEBUG_GERAL and DEBUG_LOCAL to be true; with
                // DEBUG_LOCAL a false constant, none of these debug blocks in the class run unless
                // that constant is changed.
                Console.WriteLine("Debug: SQLVehicleType - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLVehicleType - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            // The try spans opening the connection as well as running the command, so a failure to
            // connect lands in the same catch as a failed insert.
            try
            {
                // The using block disposes the connection on every exit, including the throw
                // raised when the row count is wrong.
                using (DbConnection conexaoSql = SQL_Connection.OpenConnection())
                {
                    // The five MySQL constants below share one code path; any other value of
                    // DBMS_ACTIVE falls to default and nothing is written.
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The cast assumes OpenConnection returned a MySqlConnection whenever
                            // one of the MySQL constants is active; a different connection type
                            // would throw InvalidCastException and end in the catch.
                            using (MySqlCommand Dbcmd = ((MySqlConnection)conexaoSql).CreateCommand())
                            {
                                Dbcmd.CommandType = CommandType.Text;
                                // Only Descri is supplied, so the Id of the new row comes from the
                                // database and is not copied back into the vehicleType object.
                                Dbcmd.CommandText = "INSERT INTO vehicletype(Descri)" +
                                                                   "VALUES(@descri);";
                                // The description travels as a parameter, so quotes or other
                                // special characters in Descri are sent as data rather than as
                                // part of the SQL text.
                                Dbcmd.Parameters.Add(new MySqlParameter("@descri", vehicleType.Descri));

                                //Confirmação de Operação
                                if (Dbcmd.ExecuteNonQuery() != 1)
                                {
                                    // An insert that affects any number of rows other than one
                                    // raises this exception, which the catch below turns into a
                                    // message box; the caller never sees it.
                                    throw new InvalidProgramException("SQLvehicleType - add() - mysql: ");
                                }
                            }
                            break;
                        // With no matching DBMS the method only informs the user and returns
                        // normally, so the caller cannot tell that nothing was inserted.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLvehicleType - add()",
                                            "SQLvehicleType - Add() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, goes both to the console and to
                // the message box shown to the user.
                Console.WriteLine("Erro: SQLvehicleType_mors - add() - \n" + e.ToString());
                MessageBox.Show("SQLvehicleType - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLvehicleType - Add() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }



		/// <summary>
		/// Fornece uma lista com todas as vehicleTypes da base de dados
		/// </summary>
		public static List<VehicleType> GetAll()
        {
            //Criar objeto para armazenar os dados
            List<VehicleType> listVehicleType = new List<VehicleType>();

            // The query text is chosen inside the switch, so it stays empty when the default
            // branch runs.
            String query = "";
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLvehicleType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLvehicleType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            // A failure anywhere in the try returns null, while the default DBMS branch returns
            // the empty list; callers need to handle both.
            try
            {
                using (DbConnection conexaoSql = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // LIMIT 0, 10 skips no rows and returns at most ten; with no ORDER BY,
                            // which ten rows come back is up to the server.
                            query = "SELECT * FROM vehicletype limit 0, 10;";
                            using (MySqlCommand comandoBD = new MySqlCommand())
                            {
                                comandoBD.CommandText = query;
                                comandoBD.CommandType = CommandType.Text;
                                // The command is built empty and then bound to the open connection
                                // by hand, unlike Add, which asks the connection to create the
                                // command.
                                comandoBD.Connection = (MySqlConnection)conexaoSql;
                                // DEBUG                       
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - SQLcommand OK");
                                }
                                // The reader must be closed before the connection is disposed; the
                                // nested using blocks release the reader first, then the command,
                                // then the connection.
                                using (MySqlDataReader leitorSql = comandoBD.ExecuteReader())
                                {
                                    // DEBUG                       
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Each Read advances one row; with no rows the loop never runs
                                    // and the list stays empty rather than null.
                                    while (leitorSql.Read())
                                    {
                                        // DEBUG                                           
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLvehicleType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + leitorSql.GetInt32(leitorSql.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + leitorSql["Descri"].ToString());
                                        }

                                        // ID is read as a 32-bit integer through its ordinal, and
                                        // Descri through ToString, so a database NULL in Descri
                                        // becomes an empty string instead of throwing.
                                        VehicleType vehicleType = new VehicleType(
                                            leitorSql.GetInt32(leitorSql.GetOrdinal("ID")),
                                            leitorSql["Descri"].ToString()
                                        );
                                        // Rows are added in the order the reader returns them,
                                        // which is the order the caller sees.
                                        listVehicleType.Add(vehicleType);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLvehicleType - add()",
                                            "SQLvehicleType - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLvehicleType - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLvehicleType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLvehicleType - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Returning null here separates a failed read from a successful read that found no
                // rows, which returns an empty list.
                return null;
            }
            return listVehicleType;
        }

        /// <summary>
        /// Returns one window of rows: nPag is the number of rows to skip and nItems the most rows
        /// to return, both passed straight into the LIMIT clause.
        /// </summary>
        public static List<VehicleType> GetAll(int nPag, int nItems)
        {
            //Criar objeto para armazenar os dados
            List<VehicleType> listVehicleType = new List<VehicleType>();

            String query = "";
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLvehicleType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLvehicleType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection conexaoSql = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The two integers are written into the SQL text itself; for example
                            // nPag 20 and nItems 10 give LIMIT 20, 10, which returns rows 21 to 30
                            // of the table, and GetAll(0, int.MaxValue) returns every row.
                            query = "SELECT * FROM vehicletype limit " + nPag + ", " + nItems + ";";
                            using (MySqlCommand comandoBD = new MySqlCommand())
                            {
                                comandoBD.CommandText = query;
                                comandoBD.CommandType = CommandType.Text;
                                comandoBD.Connection = (MySqlConnection)conexaoSql;
                                // DEBUG                       
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader leitorSql = comandoBD.ExecuteReader())
                                {
                                    // DEBUG                       
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Same mapping as in GetAll(): each row becomes one
                                    // VehicleType built from its ID and Descri columns.
                                    while (leitorSql.Read())
                                    {
                                        // DEBUG                                           
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLvehicleType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + leitorSql.GetInt32(leitorSql.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + leitorSql["Descri"].ToString());
                                        }

                                        VehicleType vehicleType = new VehicleType(
                                            leitorSql.GetInt32(leitorSql.GetOrdinal("ID")),
                                            leitorSql["Descri"].ToString()
                                        );
                                        listVehicleType.Add(vehicleType);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLvehicleType - add()",
                                            "SQLvehicleType - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLvehicleType - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLvehicleType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLvehicleType - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // As in the other readers, a caught exception yields null while an empty result
                // yields an empty list.
                return null;
            }
            return listVehicleType;
        }

        /// <summary>
        /// Returns the types whose Descri falls in a range, sorted by Descri; query2 selects the
        /// form of that range, and colunIni and colunFinal give its bounds.
        /// </summary>
        public static List<VehicleType> GetAllFiltro(int query2, string colunIni, string colunFinal)
        {
            //Criar objeto para armazenar os dados
            List<VehicleType> listVehicleType = new List<VehicleType>();

            String query = "";
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLvehicleType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLvehicleType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection conexaoSql = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Only the values 1 and 11 set a query text; case 1 uses both bounds,
                            // case 11 only the lower one.
                            switch (query2)
                            {
                                case 1:
                                    // BETWEEN includes both ends, and with the upper bound
                                    // extended by '~' in the parameter below, every description
                                    // that starts with colunFinal is kept: colunIni "B" and
                                    // colunFinal "C" give the range "B" to "C~", which keeps
                                    // "Carro" as well as "Bicicleta".
                                    query = "SELECT vehicletype.Id, vehicletype.Descri FROM vehicletype " +
                                            "Where vehicletype.Descri between @colunIni and @colunFinal " +
                                            "Order by vehicletype.Descri asc;";
                                    break;
                                case 11:
                                        // The upper bound here is the literal '~', which sorts
                                        // after letters and digits in ASCII, so the query returns
                                        // every description from colunIni upward; the @colunFinal
                                        // parameter is still bound but this text does not use it.
                                        query = "SELECT vehicletype.Id, vehicletype.Descri FROM vehicletype " +
                                            "Where vehicletype.Descri between @colunIni and '~' " +
                                            "Order by vehicletype.Descri asc;";
                                    break;
                            }

                            using (MySqlCommand comandoBD = new MySqlCommand())
                            {
                                comandoBD.CommandText = query;
                                comandoBD.CommandType = CommandType.Text;
                                comandoBD.Connection = (MySqlConnection)conexaoSql;
                                // A null lower bound becomes the empty string, the lowest possible
                                // value, so the range then starts at the first description.
                                comandoBD.Parameters.Add(new MySqlParameter("@colunIni", colunIni ?? ""));
                                // The '~' is appended to the upper bound so that longer
                                // descriptions starting with colunFinal still sort at or below it;
                                // with colunFinal null the bound is just "~".
                                comandoBD.Parameters.Add(new MySqlParameter("@colunFinal", colunFinal + "~"));
                                // DEBUG                       
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader leitorSql = comandoBD.ExecuteReader())
                                {
                                    // DEBUG                       
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Rows arrive already sorted by Descri, so the list keeps that
                                    // order without sorting in code.
                                    while (leitorSql.Read())
                                    {
                                        // DEBUG                                           
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLvehicleType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + leitorSql.GetInt32(leitorSql.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + leitorSql["Descri"].ToString());
                                        }

                                        VehicleType vehicleType = new VehicleType(
                                            leitorSql.GetInt32(leitorSql.GetOrdinal("ID")),
                                            leitorSql["Descri"].ToString()
                                        );
                                        listVehicleType.Add(vehicleType);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLvehicleType - add()",
                                            "SQLvehicleType - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLvehicleType - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLvehicleType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLvehicleType - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return null;
            }
            // An empty list means no description lies in the range; null means the query failed.
            return listVehicleType;
        }

        /// <summary>
        /// Returns every row with no LIMIT, sorted by Descri from A to Z.
        /// </summary>
        public static List<VehicleType> GetAllAsc()
        {
            //Criar objeto para armazenar os dados
            List<VehicleType> listVehicleType = new List<VehicleType>();

            String query = "";
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLvehicleType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLvehicleType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection conexaoSql = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Ties between equal descriptions come back in whatever order the
                            // server chooses, since Descri is the only sort key.
                            query = "SELECT * FROM vehicletype " +
                                    "Order by vehicletype.Descri asc;";
                            using (MySqlCommand comandoBD = new MySqlCommand())
                            {
                                comandoBD.CommandText = query;
                                comandoBD.CommandType = CommandType.Text;
                                comandoBD.Connection = (MySqlConnection)conexaoSql;
                                // DEBUG                       
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader leitorSql = comandoBD.ExecuteReader())
                                {
                                    // DEBUG                       
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Rows are copied into the list in sorted order, so index 0
                                    // holds the smallest description.
                                    while (leitorSql.Read())
                                    {
                                        // DEBUG                                           
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLvehicleType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + leitorSql.GetInt32(leitorSql.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + leitorSql["Descri"].ToString());
                                        }

                                        VehicleType vehicleType = new VehicleType(
                                            leitorSql.GetInt32(leitorSql.GetOrdinal("ID")),
                                            leitorSql["Descri"].ToString()
                                        );
                                        listVehicleType.Add(vehicleType);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLvehicleType - add()",
                                            "SQLvehicleType - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLvehicleType - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLvehicleType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLvehicleType - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return null;
            }
            return listVehicleType;
        }

        /// <summary>
        /// Same as GetAllAsc except that the order is reversed, from Z to A.
        /// </summary>
        public static List<VehicleType> GetAllDesc()
        {
            //Criar objeto para armazenar os dados
            List<VehicleType> listVehicleType = new List<VehicleType>();

            String query = "";
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLvehicleType - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLvehicleType - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection conexaoSql = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Only the sort direction differs from GetAllAsc, so equal
                            // descriptions may still appear in any order.
                            query = "SELECT * FROM vehicletype " +
                                    "Order by vehicletype.Descri desc;";
                            using (MySqlCommand comandoBD = new MySqlCommand())
                            {
                                comandoBD.CommandText = query;
                                comandoBD.CommandType = CommandType.Text;
                                comandoBD.Connection = (MySqlConnection)conexaoSql;
                                // DEBUG                       
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                {
                                    Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader leitorSql = comandoBD.ExecuteReader())
                                {
                                    // DEBUG                       
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLvehicleType - getAll() - MYSQL - DATAREADER CRIADO");
                                    }

                                    // Index 0 of the resulting list holds the largest description.
                                    while (leitorSql.Read())
                                    {
                                        // DEBUG                                           
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLvehicleType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + leitorSql.GetInt32(leitorSql.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + leitorSql["Descri"].ToString());
                                        }

                                        VehicleType vehicleType = new VehicleType(
                                            leitorSql.GetInt32(leitorSql.GetOrdinal("ID")),
                                            leitorSql["Descri"].ToString()
                                        );
                                        listVehicleType.Add(vehicleType);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLvehicleType - add()",
                                            "SQLvehicleType - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLvehicleType - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLvehicleType - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLvehicleType - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return null;
            }
            return listVehicleType;
        }

        /// <summary>
        /// Fornece um objeto correspondente ao id especificado
        /// </summary>
        /// <param name="id">Id proprietario</param>
        public static VehicleType Get(int id)
        {
            // Starts as null and stays null when no row matches, when the DBMS is not recognised,
            // or when the query fails, so null alone does not tell these cases apart.
            VehicleType vehicleType = null;
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLvehicleType - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLvehicleType - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try
            {
                using (DbConnection conexaoSql = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand comandoBD = new MySqlCommand())
                            {
                                comandoBD.CommandType = CommandType.Text;
                                comandoBD.Connection = (MySqlConnection)conexaoSql;
                                // The filter is the primary key, so at most one row is expected
                                // back.
                                comandoBD.CommandText = "SELECT * FROM vehicletype where Id=@Id;";
                                // The id is sent as a parameter, so no numeric text is built into
                                // the SQL.
                                comandoBD.Parameters.Add(new MySqlParameter("@id", id));

                                using (MySqlDataReader leitorSql = comandoBD.ExecuteReader())
                                {
                                    // DEBUG                       
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                    {
                                        Console.WriteLine("Debug: SQLVehicleType - get() - MYSQL - DATAREADER CRIADO");
                                    }
                                    // Only the first row is read; if Id were not unique, any
                                    // further rows would be ignored.
                                    if (leitorSql.Read())
                                    {
                                        // DEBUG                                           
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLVehicleType - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + leitorSql.GetInt32(leitorSql.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Descri -> " + leitorSql["Descri"].ToString());
                                        }

                                        // The object is built only when a row exists; for example
                                        // Get(7) with no row 7 returns null without any message.
                                        vehicleType = new VehicleType(
                                            leitorSql.GetInt32(leitorSql.GetOrdinal("ID")),
                                            leitorSql["Descri"].ToString()
                                        );
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLvehicleType - add()",
                                            "SQLvehicleType - Get() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLvehicleType - get() - \n" + e.ToString());
                MessageBox.Show("SQLvehicleType - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLvehicleType - Get() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return null;
            }
            // On success this is either the matching VehicleType or null when no row had that Id.
            return vehicleType;
        }

        /// <summary>
        /// Efetua as alterações do objeto vehicleType recebido, na base de dados
        /// </summary>
        /// <param name="vehicleType">Objeto vehicleType a ser alterado</param>
        public static void Set(VehicleType vehicleType)
        {
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLvehicleType - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLvehicleType - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }

            try
            {
                using (DbConnection conexaoSql = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // As in Add, the command comes from the connection and so is already
                            // bound to it.
                            using (MySqlCommand Dbcmd = ((MySqlConnection)conexaoSql).CreateCommand())
                            {
                                Dbcmd.CommandType = CommandType.Text;
                                // Only Descri is changed; Id serves only to find the row and is
                                // never modified.
                                Dbcmd.CommandText = "UPDATE vehicletype SET " +
                                                        " Descri = @descri " +
                                                        "WHERE Id = @id;";
                                // The Id must match an existing row; Id 0 or an id already deleted
                                // updates nothing and trips the check below.
                                Dbcmd.Parameters.Add(new MySqlParameter("@id", vehicleType.Id));
                                Dbcmd.Parameters.Add(new MySqlParameter("@descri", vehicleType.Descri));

                                //Confirmação de Operação
                                if (Dbcmd.ExecuteNonQuery() != 1)
                                {
                                    // Zero rows affected, such as for a missing Id, raises this
                                    // exception, which the catch below turns into a message box;
                                    // the method then returns normally.
                                    throw new InvalidProgramException("SQLvehicleType - set() - mysql: ");
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLvehicleType - add()",
                                            "SQLvehicleType - Add() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The error is reported here and not rethrown, so the caller cannot tell a failed
                // update from a successful one.
                Console.WriteLine("Erro: SQLvehicleType - set() - \n" + e.ToString());
                MessageBox.Show("SQLvehicleType - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLvehicleType - Set() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Elimina o objeto vehicleType da base de dados, do objeto recebido
        /// </summary>
        /// <param name="vehicleType">Objeto vehicleType a eliminar</param>
        public static void Del(VehicleType vehicleType)
        {
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLvehicleType - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLvehicleType - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            try
            {
                using (DbConnection conexaoSql = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Only the Id of the object is used; its Descri plays no part in
                            // choosing the row to delete.
                            using (MySqlCommand Dbcmd = ((MySqlConnection)conexaoSql).CreateCommand())
                            {
                                Dbcmd.CommandType = CommandType.Text;
                                // A matching row is removed outright;
                                // CheckRelationalIntegrityViolation is the method that looks for
                                // UserEstafetaVehicle rows referring to it, and Del does not call
                                // it.
                                Dbcmd.CommandText = "DELETE FROM vehicletype WHERE Id=@id;";
                                Dbcmd.Parameters.Add(new MySqlParameter("@id", vehicleType.Id));
                                // Confirmação de Operação                    
                                if (Dbcmd.ExecuteNonQuery() != 1)
                                {
                                    // Deleting an Id that no longer exists affects zero rows and
                                    // ends here, showing an error message box.
                                    throw new InvalidProgramException("SQLvehicleType - del() - mysql: ");
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLvehicleType - add()",
                                            "SQLvehicleType - Del() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors raised by the database during the delete, such as a refusal because other
                // rows still reference this Id, are shown here as well.
                Console.WriteLine("Erro: SQLvehicleType - del() - \n" + e.ToString());
                MessageBox.Show("SQLvehicleType - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLvehicleType - Del() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Faz a verificação se existe violação de integridade relacional
        /// </summary>
        public static Boolean CheckRelationalIntegrityViolation(VehicleType vehicleType)
        {
            //DEBUG            
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
            {
                Console.WriteLine("Debug: SQLvehicleTypes - checkRelationalIntegrityViolation() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLvehicleTypes - checkRelationalIntegrityViolation() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString());
            }
            // The builder collects the message shown to the user; its first line is always
            // present, and one line is added for each kind of related record found.
            System.Text.StringBuilder build = new System.Text.StringBuilder();
            build.AppendLine("Para eliminar este registo, precisa primeiro de eliminar os seus movimentos em:");

            // VERIFICA VIOLAÇÃO DE INTEGRIDADE RELACIONAL
            Boolean found = false;
            // found1 counts the matching UserEstafetaVehicle rows so the message can give the
            // number; found records whether any related record exists at all.
            Int32 found1 = 0;

            // GetAll(0, int.MaxValue) skips no rows and allows the largest possible count, so
            // every UserEstafetaVehicle row is loaded and compared in memory here rather than
            // filtered in SQL.
            foreach (var item in SQLUserEstafetaVehicle.GetAll(0, int.MaxValue))
            {
                // Matching is done on Id only, so a VehicleType object built with just the right
                // Id is enough for the check.
                if(item.VehicleType.Id == vehicleType.Id)
                {
                    found1++;
                    found = true;
                }
            }
            // For example, two vehicles of this type give the line "- UserEstafetaVehicle (2); ";
            // with none, no line is added.
            if (found1 > 0) build.AppendLine("- UserEstafetaVehicle (" + found1 + "); ");


            // Any related record blocks deletion: the user sees the list of tables with their
            // counts, and true is returned so the caller can skip Del.
            if (found)
            {
                MessageBox.Show(
                    build.ToString(),
                    "Violação de Integridade Relacional",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return true;
            }
            // False means no UserEstafetaVehicle row uses this type and no message was shown.
            return false;
        }
        #endregion
    }
}
