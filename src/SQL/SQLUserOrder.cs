/*
 * Reads and writes rows of the MySQL table userorder as UserOrder objects. Each query method opens
 * its own connection through SQL_Connection.OpenConnection and runs SQL only when
 * SQL_Connection.DBMS_ACTIVE names one of the five MySQL servers; otherwise it shows a notice and
 * runs no query. The list methods work in two phases. The reader first builds orders whose users
 * and state are placeholders holding only ids, and after the connection closes each placeholder is
 * replaced through SQLUser.Get or SQLOrderState.Get. Errors are caught inside each method, printed
 * and shown in a message box; list methods and Get then return null.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows;
using System.Data;
using PAP_GoFast_Desktop.ClassesEntidade;

namespace PAP_GoFast_Desktop.SQL {
    class SQLUserOrder {
        /// <summary>
        /// Debug output runs only when both this and Settings.DEBUG_GERAL are true. Being a const
        /// false, it switches off every debug block in this class whatever the global setting is;
        /// set it to true to get console traces of the active DBMS, the command and reader steps
        /// and each row's values.
        /// </summary>
        const bool DEBUG_LOCAL = false;


        /*
         * Aceitar apenas asc ou desc na ordenação
         */
        private static string SortOrder(string order) {
            // The result is pasted straight into the ORDER BY text of the paged and reference
            // queries, so it is reduced to exactly one of two words. Case and surrounding spaces
            // are ignored: " DESC " gives "desc", while null, "", "descending" or any other text
            // gives "asc".
            return order != null && order.Trim().Equals("desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
        }


        /*
         * Inserir um UserOrder
         */
        public static void Add(UserOrder Order) {
            // Add writes a new row from Order's fields. Id is not part of the INSERT, so the
            // passed object's Id is neither used nor updated by this call.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - add() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            // Any exception inside lands in the catch: a failed cast, a null UserClient,
            // UserEstafeta or OrderState, or the row-count check below. Add then only logs and
            // shows it, never rethrows, and returns normally.
            try {
                // The using block disposes the connection when the switch finishes or throws,
                // whichever branch ran.
                using (var conn = SQL_Connection.OpenConnection()) {
                    // Only the five MySQL constants listed below lead to a query; any other value
                    // of DBMS_ACTIVE falls to default.
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Criar uma query para dar INSERT na base de dados para uma Order - MYSQL
                         * Aplicar nesse sql os parametros com os valores do Order
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        // The five MySQL servers share this code. The connection must therefore
                        // be a MySqlConnection, or the cast below throws and is reported by the
                        // catch.
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // CreateCommand binds the new command to this connection, so unlike
                            // the list methods no Connection assignment is needed afterwards.
                            using (MySqlCommand cmd = (MySqlCommand)((MySqlConnection)conn).CreateCommand()) {
                                cmd.CommandType = CommandType.Text;
                                // Values travel as parameters, so quotes or other SQL characters
                                // in Obs or Reference reach the table as typed text. The two
                                // verbatim strings are joined with no space between ")" and
                                // "VALUES", which MySQL accepts; the column list and the VALUES
                                // list must stay in the same order.
                                cmd.CommandText =
                                    @"INSERT INTO userorder(Obs, Reference, Weight, UserClientID, UserEstafetaID, OrderStateID)" +
                                    @"VALUES(@obs,@reference,@weight,@userclientid,@userestafetaid,@orderstateid);";
                                cmd.Parameters.Add(new MySqlParameter("@obs", Order.Obs));
                                cmd.Parameters.Add(new MySqlParameter("@reference", Order.Reference));
                                cmd.Parameters.Add(new MySqlParameter("@weight", Order.Weight));
                                // Only the Id of each linked object is stored. The three
                                // references must be non-null, or this line or one of the next two
                                // throws NullReferenceException before anything is written, and
                                // the catch reports it.
                                cmd.Parameters.Add(new MySqlParameter("@userclientid", Order.UserClient.Id));
                                cmd.Parameters.Add(new MySqlParameter("@userestafetaid", Order.UserEstafeta.Id));
                                cmd.Parameters.Add(new MySqlParameter("@orderstateid", Order.OrderState.Id));
                                // Exactly one inserted row is the only accepted result. Any other
                                // count is turned into an exception so it reaches the same catch
                                // and message box as a connection failure.
                                if (cmd.ExecuteNonQuery() != 1) {
                                    throw new InvalidProgramException("SQLOrder - add() - mysql: ");
                                }
                            }
                            break;
                        default:
                            // Reached when DBMS_ACTIVE names no MySQL server: nothing is written,
                            // the user sees this notice and Add returns without error.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - Add() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);

                            break;
                    }
                }
            } catch (Exception e) {
                // The full exception text, stack trace included, goes both to the console and into
                // the message box.
                Console.WriteLine("Erro: SQLOrder_mors - add() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - Add() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - Add() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }





        /// <summary>
        /// Returns at most the first ten rows of userorder, each with its users and state fully
        /// loaded. The query has no ORDER BY, so which ten rows come back is up to the server. The
        /// result is null after an error and an empty list when DBMS_ACTIVE is not a MySQL server
        /// or the table is empty, so callers need to handle both cases.
        /// </summary>
        public static List<UserOrder> GetAll() {
            // Filled inside the switch and enriched after it; the list is returned even when the
            // default branch left it empty.
            List<UserOrder> Orders = new List<UserOrder>();
            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Procurar todos os registos na base de dados Order
                         * Depois percorrer com o data reader para adicionar a Order à lista de Orders para 
                         * mostrar no datagrid ou outro lado que seja precisso!
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // LIMIT 0, 10 means offset 0 and count 10: with 25 rows in the table
                            // the list holds 10 orders, and with 4 rows it holds 4.
                            query = "SELECT * FROM userorder limit 0, 10;";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                // A command created with new has no connection until this line
                                // assigns one. The cast fails, and the catch reports it, if
                                // OpenConnection returned something other than a MySqlConnection.
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    // Each Read advances one row. The loop ends when the reader
                                    // runs out, so an empty table leaves Orders empty without
                                    // error.
                                    while (dr.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLOrder - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dr.GetInt32(dr.GetOrdinal("ID")));
                                            Console.WriteLine("Obs -> " + dr["Obs"]);
                                            Console.WriteLine("Reference -> " + dr["Reference"]);
                                            Console.WriteLine("Weight -> " + dr.GetDouble(dr.GetOrdinal("Weight")));
                                            Console.WriteLine("UserClientID -> " + dr.GetInt32(dr.GetOrdinal("UserClientID")));
                                            Console.WriteLine("UserEstafetaID -> " + dr.GetInt32(dr.GetOrdinal("UserEstafetaID")));
                                            Console.WriteLine("OrderStateID -> " + dr.GetInt32(dr.GetOrdinal("OrderStateID")));
                                        }
                                        // Columns are looked up by name, so SELECT * works
                                        // whatever the table's column order is. The User and
                                        // OrderState objects made here carry only ids and serve as
                                        // placeholders for the lookups after the switch. A NULL
                                        // Obs or Reference becomes "" through DBNull's ToString,
                                        // while a NULL in ID, Weight or any of the three id
                                        // columns makes the typed getters throw, which ends in the
                                        // catch with null returned.
                                        UserOrder Order = new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                    new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                    dr["Obs"].ToString(),
                                                                    dr["Reference"].ToString(),
                                                                    dr.GetDouble(dr.GetOrdinal("Weight"))
                            );
                                        Orders.Add(Order);
                                    }
                                }
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // Runs after the using block has closed the reader and the connection, so none of
                // these lookups overlaps this method's open reader. Each order costs three extra
                // calls: ten orders mean twenty calls to SQLUser.Get and ten to SQLOrderState.Get,
                // each made with the id kept in the placeholder.
                foreach (UserOrder Order in Orders) {
                    Order.UserClient = SQLUser.Get(Order.UserClient.Id);
                }
                // This loop can run separately because each loop replaces only its own property,
                // so UserEstafeta.Id still holds the id read from the row.
                foreach (UserOrder Order in Orders) {
                    Order.UserEstafeta = SQLUser.Get(Order.UserEstafeta.Id);
                }
                // After this loop the three linked objects of each order hold whatever SQLUser.Get
                // and SQLOrderState.Get returned, and these are what callers of the list methods
                // see.
                foreach (UserOrder Order in Orders) {
                    Order.OrderState = SQLOrderState.Get(Order.OrderState.Id);
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - GetAll() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Null, not an empty list, marks an error, and any orders already read before the
                // exception are dropped.
                return null;
            }
            return Orders;
        }


        /* 
            * TODOS Admin
            */
        public static List<UserOrder> GetAllUnpaged() {
            // Follows the same path as GetAll(), but the query has no LIMIT. Every row of
            // userorder is read and then looked up three more times, so both the time taken and
            // the number of lookups grow with the table.
            List<UserOrder> Orders = new List<UserOrder>();
            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Procurar todos os registos na base de dados Order
                         * Depois percorrer com o data reader para adicionar a Order à lista de Orders para 
                         * mostrar no datagrid ou outro lado que seja precisso!
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Neither an ORDER BY nor a LIMIT is applied, so the row order is left
                            // to the server.
                            query = "SELECT * FROM userorder;";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - SQLcommand OK");
                                }
                                // The reader is disposed at the end of this block, before the
                                // lookup loops below start.
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (dr.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLOrder - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dr.GetInt32(dr.GetOrdinal("ID")));
                                            Console.WriteLine("Obs -> " + dr["Obs"]);
                                            Console.WriteLine("Reference -> " + dr["Reference"]);
                                            Console.WriteLine("Weight -> " + dr.GetDouble(dr.GetOrdinal("Weight")));
                                            Console.WriteLine("UserClientID -> " + dr.GetInt32(dr.GetOrdinal("UserClientID")));
                                            Console.WriteLine("UserEstafetaID -> " + dr.GetInt32(dr.GetOrdinal("UserEstafetaID")));
                                            Console.WriteLine("OrderStateID -> " + dr.GetInt32(dr.GetOrdinal("OrderStateID")));
                                        }
                                        // Built the same way as in GetAll(): ids only for the
                                        // client, the UserEstafeta user and the state, with text
                                        // fields read through ToString.
                                        UserOrder Order = new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                    new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                    dr["Obs"].ToString(),
                                                                    dr["Reference"].ToString(),
                                                                    dr.GetDouble(dr.GetOrdinal("Weight"))
                            );
                                        Orders.Add(Order);
                                    }
                                }
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // As in GetAll(), the placeholders are swapped for full records only after the
                // connection has been closed.
                foreach (UserOrder Order in Orders) {
                    Order.UserClient = SQLUser.Get(Order.UserClient.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.UserEstafeta = SQLUser.Get(Order.UserEstafeta.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.OrderState = SQLOrderState.Get(Order.OrderState.Id);
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - GetAll() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // An error returns null, whereas an empty table returns an empty list.
                return null;
            }
            return Orders;
        }



        /* 
            * Ordens da Estafeta/Empregado
            */
        public static List<UserOrder> GetAllEstafeta(String nome) {
            // Returns every order whose UserEstafeta has exactly the Name nome, under the column's
            // collation and with no wildcards added. If two users share that name, the orders of
            // both come back in one list.
            List<UserOrder> Orders = new List<UserOrder>();
            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Procurar todos os registos na base de dados Order
                         * Depois percorrer com o data reader para adicionar a Order à lista de Orders para 
                         * mostrar no datagrid ou outro lado que seja precisso!
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The join doubles as the filter: only orders whose UserEstafetaID
                            // points at a user row with that Name survive the inner join. Only
                            // userorder columns are selected, so the reader sees the same column
                            // names as in GetAll().
                            query = "SELECT userorder.ID, userorder.UserClientID, userorder.UserEstafetaID, " +
                            "userorder.OrderStateID, userorder.Obs, userorder.Reference, userorder.Weight " +
                            "FROM userorder inner join user as UserTemp on UserOrder.UserEstafetaID = UserTemp.ID " +
                            "and UserTemp.Name = @nome;";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // The name is bound as a parameter, never pasted into the query
                                // text.
                                cmd.Parameters.Add(new MySqlParameter("@nome", nome));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    // Without an ORDER BY the rows arrive in the server's own
                                    // order; the paged overload below sorts them.
                                    while (dr.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLOrder - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dr.GetInt32(dr.GetOrdinal("ID")));
                                            Console.WriteLine("Obs -> " + dr["Obs"]);
                                            Console.WriteLine("Reference -> " + dr["Reference"]);
                                            Console.WriteLine("Weight -> " + dr.GetDouble(dr.GetOrdinal("Weight")));
                                            Console.WriteLine("UserClientID -> " + dr.GetInt32(dr.GetOrdinal("UserClientID")));
                                            Console.WriteLine("UserEstafetaID -> " + dr.GetInt32(dr.GetOrdinal("UserEstafetaID")));
                                            Console.WriteLine("OrderStateID -> " + dr.GetInt32(dr.GetOrdinal("OrderStateID")));
                                        }
                                        // Same construction as in GetAll(). The UserEstafeta
                                        // placeholder gets its id from the row, even though the
                                        // join has already matched that user.
                                        UserOrder Order = new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                    new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                    dr["Obs"].ToString(),
                                                                    dr["Reference"].ToString(),
                                                                    dr.GetDouble(dr.GetOrdinal("Weight"))
                            );
                                        Orders.Add(Order);
                                    }
                                }
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // The placeholders are replaced after the connection has closed, as in GetAll();
                // the UserEstafeta lookup loads by id the same user the join selected by name.
                foreach (UserOrder Order in Orders) {
                    Order.UserClient = SQLUser.Get(Order.UserClient.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.UserEstafeta = SQLUser.Get(Order.UserEstafeta.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.OrderState = SQLOrderState.Get(Order.OrderState.Id);
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - GetAll() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Null on error; a name with no orders gives an empty list.
                return null;
            }
            return Orders;
        }



        /* 
            * Ordens da Estafeta/Empregado
            */
        public static List<UserOrder> GetAllEstafeta(String nome, string asc, int nPag, int nItems) {
            // Paged and sorted form of GetAllEstafeta(nome): the same courier-name join, ordered
            // by the numeric value of Reference and then cut by LIMIT.
            List<UserOrder> Orders = new List<UserOrder>();
            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Procurar todos os registos na base de dados Order
                         * Depois percorrer com o data reader para adicionar a Order à lista de Orders para 
                         * mostrar no datagrid ou outro lado que seja precisso!
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Only SortOrder's output and the two ints are pasted into the text,
                            // and the name stays a parameter. ABS(userorder.Reference) makes MySQL
                            // read Reference as a number, so "9" comes before "10", where text
                            // order would put "10" first. LIMIT takes nPag as a row offset: nPag
                            // 20 with nItems 10 returns rows 21 to 30 of the sorted result. A
                            // negative value makes the statement invalid, which ends in the catch
                            // and returns null.
                            query = "SELECT userorder.ID, userorder.UserClientID, userorder.UserEstafetaID, " +
                            "userorder.OrderStateID, userorder.Obs, userorder.Reference, userorder.Weight " +
                            "FROM userorder inner join user as UserTemp on UserOrder.UserEstafetaID = UserTemp.ID " +
                            $"and UserTemp.Name = @nome Order by ABS(userorder.Reference) {SortOrder(asc)} limit {nPag}, {nItems};";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // nome is the only parameter here; asc, nPag and nItems are
                                // already part of the text.
                                cmd.Parameters.Add(new MySqlParameter("@nome", nome));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (dr.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLOrder - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dr.GetInt32(dr.GetOrdinal("ID")));
                                            Console.WriteLine("Obs -> " + dr["Obs"]);
                                            Console.WriteLine("Reference -> " + dr["Reference"]);
                                            Console.WriteLine("Weight -> " + dr.GetDouble(dr.GetOrdinal("Weight")));
                                            Console.WriteLine("UserClientID -> " + dr.GetInt32(dr.GetOrdinal("UserClientID")));
                                            Console.WriteLine("UserEstafetaID -> " + dr.GetInt32(dr.GetOrdinal("UserEstafetaID")));
                                            Console.WriteLine("OrderStateID -> " + dr.GetInt32(dr.GetOrdinal("OrderStateID")));
                                        }
                                        // Same placeholder construction as the other list methods,
                                        // so reordering the SELECT columns does not affect it.
                                        UserOrder Order = new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                    new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                    dr["Obs"].ToString(),
                                                                    dr["Reference"].ToString(),
                                                                    dr.GetDouble(dr.GetOrdinal("Weight"))
                            );
                                        Orders.Add(Order);
                                    }
                                }
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // The orders of this page get their full records after the connection closes,
                // which makes at most three times nItems lookups.
                foreach (UserOrder Order in Orders) {
                    Order.UserClient = SQLUser.Get(Order.UserClient.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.UserEstafeta = SQLUser.Get(Order.UserEstafeta.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.OrderState = SQLOrderState.Get(Order.OrderState.Id);
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - GetAll() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Null on error; an offset past the last row gives an empty list.
                return null;
            }
            return Orders;
        }






        /* 
         * TODOS Admin COM items
         */
        public static List<UserOrder> GetAll(string asc, int nPag, int nItems) {

            // Paged and sorted list over all orders. It follows the paged GetAllEstafeta's ORDER
            // BY ABS(Reference) and LIMIT rules, without the name filter.
            List<UserOrder> Orders = new List<UserOrder>();
            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Procurar todos os registos na base de dados Order
                         * Depois percorrer com o data reader para adicionar a Order à lista de Orders para 
                         * mostrar no datagrid ou outro lado que seja precisso!
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Example: asc "desc", nPag 0 and nItems 5 give "... Order by
                            // ABS(userorder.Reference) desc limit 0, 5;", the five highest numeric
                            // references. A Reference that does not begin with digits converts to
                            // 0 under ABS, so such rows gather at one end of the order.
                            query = $"SELECT * FROM userorder Order by ABS(userorder.Reference) {SortOrder(asc)} limit {nPag}, {nItems};";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (dr.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLOrder - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dr.GetInt32(dr.GetOrdinal("ID")));
                                            Console.WriteLine("Obs -> " + dr["Obs"]);
                                            Console.WriteLine("Reference -> " + dr["Reference"]);
                                            Console.WriteLine("Weight -> " + dr.GetDouble(dr.GetOrdinal("Weight")));
                                            Console.WriteLine("UserClientID -> " + dr.GetInt32(dr.GetOrdinal("UserClientID")));
                                            Console.WriteLine("UserEstafetaID -> " + dr.GetInt32(dr.GetOrdinal("UserEstafetaID")));
                                            Console.WriteLine("OrderStateID -> " + dr.GetInt32(dr.GetOrdinal("OrderStateID")));
                                        }
                                        // Rows are read by column name, so the SELECT * column
                                        // order does not matter here either.
                                        UserOrder Order = new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                    new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                    dr["Obs"].ToString(),
                                                                    dr["Reference"].ToString(),
                                                                    dr.GetDouble(dr.GetOrdinal("Weight"))
                            );
                                        Orders.Add(Order);
                                    }
                                }
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // Runs after the using block, like in the other list methods, and so adds up to
                // three lookups per order on the page.
                foreach (UserOrder Order in Orders) {
                    Order.UserClient = SQLUser.Get(Order.UserClient.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.UserEstafeta = SQLUser.Get(Order.UserEstafeta.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.OrderState = SQLOrderState.Get(Order.OrderState.Id);
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - GetAll() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Null on error, as in the other list methods.
                return null;
            }
            return Orders;

        }


        /* 
            * Ordens da Estafeta/Empregado - Admin
            */
        public static List<UserOrder> GetAllByReference(String coluninit, String colunfinal, String adc) {
            // Returns every order whose Reference contains coluninit, sorted by its numeric value
            // in the direction SortOrder reads from adc. No LIMIT is applied, so all matches are
            // read and each one gets three lookups.
            List<UserOrder> Orders = new List<UserOrder>();
            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Procurar todos os registos na base de dados Order
                         * Depois percorrer com o data reader para adicionar a Order à lista de Orders para 
                         * mostrar no datagrid ou outro lado que seja precisso!
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // SortOrder limits the pasted text to "asc" or "desc"; the search text
                            // is bound as @coluninit.
                            query = "SELECT uo.ID, uo.UserClientID, uo.UserEstafetaID, " +
                            "uo.OrderStateID, uo.Obs, uo.Reference, uo.Weight " +
                            $"FROM userorder as uo Where uo.Reference like @coluninit Order by ABS(uo.Reference) {SortOrder(adc)};";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // Wrapping the text in % turns it into a substring search, and the
                                // repeated % signs act like single ones. Example: coluninit "12"
                                // becomes "%%%12%%", which matches "12", "A12" and "3120". A null
                                // coluninit is concatenated as empty, giving a pattern that
                                // matches every non-NULL Reference, and a % or _ in the input also
                                // acts as a wildcard.
                                cmd.Parameters.Add(new MySqlParameter("@coluninit", "%%%" + coluninit + "%%"));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (dr.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLOrder - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dr.GetInt32(dr.GetOrdinal("ID")));
                                            Console.WriteLine("Obs -> " + dr["Obs"]);
                                            Console.WriteLine("Reference -> " + dr["Reference"]);
                                            Console.WriteLine("Weight -> " + dr.GetDouble(dr.GetOrdinal("Weight")));
                                            Console.WriteLine("UserClientID -> " + dr.GetInt32(dr.GetOrdinal("UserClientID")));
                                            Console.WriteLine("UserEstafetaID -> " + dr.GetInt32(dr.GetOrdinal("UserEstafetaID")));
                                            Console.WriteLine("OrderStateID -> " + dr.GetInt32(dr.GetOrdinal("OrderStateID")));
                                        }
                                        // Placeholders with ids only, as in GetAll(); they are
                                        // replaced after the switch.
                                        UserOrder Order = new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                    new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                    dr["Obs"].ToString(),
                                                                    dr["Reference"].ToString(),
                                                                    dr.GetDouble(dr.GetOrdinal("Weight"))
                            );
                                        Orders.Add(Order);
                                    }
                                }
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // Full records are loaded only after the reader and the connection have closed, as
                // in the other list methods.
                foreach (UserOrder Order in Orders) {
                    Order.UserClient = SQLUser.Get(Order.UserClient.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.UserEstafeta = SQLUser.Get(Order.UserEstafeta.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.OrderState = SQLOrderState.Get(Order.OrderState.Id);
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - GetAll() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Null on error; no match gives an empty list.
                return null;
            }
            return Orders;
        }




        /// <summary>
        /// Filters by four inclusive ranges given in pairs: client name, courier name, reference and
        /// state description. Each range can be left open by passing "" or null at either end, since
        /// the upper bound gets "~" appended, as in SQLUserEstafetaVehicle's filter.
        /// </summary>
        public static List<UserOrder> GetAllFiltro(string coluninit, string colunfinal, string coluninit2, string colunfinal2, string coluninit3, string colunfinal3, string coluninit4, string colunfinal4) {
            // Unlike the other list methods, this one has no debug output and resolves all three
            // linked objects in a single loop after the switch.
            List<UserOrder> Orders = new List<UserOrder>();
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                // The range tests sit in the ON clause of the last inner join,
                                // which for inner joins filters rows just as a WHERE would, and
                                // all four ranges must hold at once. Orders missing a client,
                                // courier or state row are dropped by the joins. BETWEEN compares
                                // Reference as text: from "1" to "2" (sent as "2~") includes "10",
                                // "150" and "25", but not "9".
                                cmd.CommandText = "SELECT uo.ID, uo.UserClientID, uo.UserEstafetaID, uo.OrderStateID, uo.Obs, uo.Reference, uo.Weight " +
                                    "FROM userorder as uo Inner join user as client ON uo.UserClientID = client.ID " +
                                    "Inner join user as courier ON uo.UserEstafetaID = courier.ID " +
                                    "Inner join orderstate as os ON uo.OrderStateID = os.ID " +
                                    "and client.Name between @clientinit and @clientfinal and courier.Name between @courierinit and @courierfinal " +
                                    "and uo.Reference between @referenceinit and @referencefinal and os.Descri between @stateinit and @statefinal;";
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                cmd.Parameters.Add(new MySqlParameter("@clientinit", coluninit ?? ""));
                                // Example of the appended "~": colunfinal "Lis" becomes "Lis~", so
                                // a value such as "Lisboa" still falls inside, since "~" sorts
                                // after letters, digits and spaces in ASCII order. A null end
                                // becomes just "~". Lower ends go through ?? "", so a null start
                                // is the empty string, which sorts below every name.
                                cmd.Parameters.Add(new MySqlParameter("@clientfinal", colunfinal + "~"));
                                cmd.Parameters.Add(new MySqlParameter("@courierinit", coluninit2 ?? ""));
                                cmd.Parameters.Add(new MySqlParameter("@courierfinal", colunfinal2 + "~"));
                                cmd.Parameters.Add(new MySqlParameter("@referenceinit", coluninit3 ?? ""));
                                cmd.Parameters.Add(new MySqlParameter("@referencefinal", colunfinal3 + "~"));
                                cmd.Parameters.Add(new MySqlParameter("@stateinit", coluninit4 ?? ""));
                                cmd.Parameters.Add(new MySqlParameter("@statefinal", colunfinal4 + "~"));
                                // Same column-by-name construction as in GetAll(), with
                                // placeholders built from ids alone.
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    while (dr.Read()) {
                                        Orders.Add(new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                 new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                 new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                 new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                 dr["Obs"].ToString(),
                                                                 dr["Reference"].ToString(),
                                                                 dr.GetDouble(dr.GetOrdinal("Weight"))));
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - GetAllFiltro()",
                                            "SQLOrder - GetAllFiltro() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // One pass replaces all three placeholders for each order, with the same result as
                // the three separate loops in the other list methods, and it also runs after the
                // connection has closed.
                foreach (UserOrder Order in Orders) {
                    Order.UserClient = SQLUser.Get(Order.UserClient.Id);
                    Order.UserEstafeta = SQLUser.Get(Order.UserEstafeta.Id);
                    Order.OrderState = SQLOrderState.Get(Order.OrderState.Id);
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - GetAllFiltro() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - GetAllFiltro() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - GetAllFiltro() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Null on error; ranges that match nothing give an empty list.
                return null;
            }
            return Orders;
        }

        /*
            * Ordens da Estafeta/Empregado - Admin - por estado
            */
        public static List<UserOrder> GetAllByState(String coluninit) {
            // Returns the orders whose OrderStateID matches coluninit under LIKE, sorted by state
            // id in ascending order, with no LIMIT.
            List<UserOrder> Orders = new List<UserOrder>();
            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Procurar todos os registos na base de dados Order
                         * Depois percorrer com o data reader para adicionar a Order à lista de Orders para 
                         * mostrar no datagrid ou outro lado que seja precisso!
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            query = "SELECT uo.ID, uo.UserClientID, uo.UserEstafetaID, " +
                            "uo.OrderStateID, uo.Obs, uo.Reference, uo.Weight " +
                            "FROM userorder as uo Where uo.OrderStateID like @coluninit Order by uo.OrderStateID asc;";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // The value is bound unchanged, so its text decides the match
                                // exactly as given.
                                cmd.Parameters.Add(new MySqlParameter("@coluninit", coluninit));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (dr.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLOrder - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dr.GetInt32(dr.GetOrdinal("ID")));
                                            Console.WriteLine("Obs -> " + dr["Obs"]);
                                            Console.WriteLine("Reference -> " + dr["Reference"]);
                                            Console.WriteLine("Weight -> " + dr.GetDouble(dr.GetOrdinal("Weight")));
                                            Console.WriteLine("UserClientID -> " + dr.GetInt32(dr.GetOrdinal("UserClientID")));
                                            Console.WriteLine("UserEstafetaID -> " + dr.GetInt32(dr.GetOrdinal("UserEstafetaID")));
                                            Console.WriteLine("OrderStateID -> " + dr.GetInt32(dr.GetOrdinal("OrderStateID")));
                                        }
                                        // Placeholders with ids only; all rows share the matched
                                        // state id unless wildcards were passed.
                                        UserOrder Order = new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                    new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                    dr["Obs"].ToString(),
                                                                    dr["Reference"].ToString(),
                                                                    dr.GetDouble(dr.GetOrdinal("Weight"))
                            );
                                        Orders.Add(Order);
                                    }
                                }
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // After the switch every order gets a full OrderState; with no wildcards that is
                // the same state loaded once per order.
                foreach (UserOrder Order in Orders) {
                    Order.UserClient = SQLUser.Get(Order.UserClient.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.UserEstafeta = SQLUser.Get(Order.UserEstafeta.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.OrderState = SQLOrderState.Get(Order.OrderState.Id);
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - GetAll() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Null on error; a state with no orders gives an empty list.
                return null;
            }
            return Orders;
        }


        /* 
            * Ordens da Estafeta/Empregado - Admin
            */
        public static List<UserOrder> GetAllEstafetaByReference(String coluninit, String colunfinal, String adc, String nome) {
            // Combines GetAllEstafeta's courier-name join with GetAllByReference's substring match
            // and numeric sort on Reference. No LIMIT is applied.
            List<UserOrder> Orders = new List<UserOrder>();
            String query = "";
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - getAll() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Procurar todos os registos na base de dados Order
                         * Depois percorrer com o data reader para adicionar a Order à lista de Orders para 
                         * mostrar no datagrid ou outro lado que seja precisso!
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The name test is in the join's ON clause and the Reference test in
                            // WHERE, and with an inner join both must hold. The two parameters are
                            // bound by name, so the order of the two Add calls below does not
                            // matter.
                            query = "SELECT uo.ID, uo.UserClientID, uo.UserEstafetaID, " +
                            "uo.OrderStateID, uo.Obs, uo.Reference, uo.Weight " +
                            "FROM userorder as uo inner join user as UserTemp on uo.UserEstafetaID = UserTemp.ID " +
                            $"and UserTemp.Name = @nome Where uo.Reference like @coluninit Order by ABS(uo.Reference) {SortOrder(adc)};";
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandText = query;
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                cmd.Parameters.Add(new MySqlParameter("@nome", nome));
                                // Same wrapping as in GetAllByReference: "7" becomes "%%%7%%" and
                                // matches any Reference containing a 7, but only among this
                                // courier's orders.
                                cmd.Parameters.Add(new MySqlParameter("@coluninit", "%%%" + coluninit + "%%"));
                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                    Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - SQLcommand OK");
                                }
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLOrder - getAll() - MYSQL - DATAREADER CRIADO");
                                    }
                                    while (dr.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLOrder - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dr.GetInt32(dr.GetOrdinal("ID")));
                                            Console.WriteLine("Obs -> " + dr["Obs"]);
                                            Console.WriteLine("Reference -> " + dr["Reference"]);
                                            Console.WriteLine("Weight -> " + dr.GetDouble(dr.GetOrdinal("Weight")));
                                            Console.WriteLine("UserClientID -> " + dr.GetInt32(dr.GetOrdinal("UserClientID")));
                                            Console.WriteLine("UserEstafetaID -> " + dr.GetInt32(dr.GetOrdinal("UserEstafetaID")));
                                            Console.WriteLine("OrderStateID -> " + dr.GetInt32(dr.GetOrdinal("OrderStateID")));
                                        }
                                        // Placeholder construction as in the other list methods.
                                        UserOrder Order = new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                    new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                    dr["Obs"].ToString(),
                                                                    dr["Reference"].ToString(),
                                                                    dr.GetDouble(dr.GetOrdinal("Weight"))
                            );
                                        Orders.Add(Order);
                                    }
                                }
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - GetAll() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
                // Lookups run once the connection has closed, three per matching order.
                foreach (UserOrder Order in Orders) {
                    Order.UserClient = SQLUser.Get(Order.UserClient.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.UserEstafeta = SQLUser.Get(Order.UserEstafeta.Id);
                }
                foreach (UserOrder Order in Orders) {
                    Order.OrderState = SQLOrderState.Get(Order.OrderState.Id);
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - GetAll() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - GetAll() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Null on error; no match gives an empty list.
                return null;
            }
            return Orders;
        }











        /*
         * Encontrar o elemento na lista: Order para saber os seus atributos e mais
         */
        public static UserOrder Get(int id) {
            // Stays null unless a row is read, so null comes back when no order has this id, when
            // DBMS_ACTIVE is not a MySQL server and after an error; the result alone does not tell
            // these cases apart.
            UserOrder Order = null;
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - get() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        /*
                         * Criar query para encontrar um elemento na base de dados atraves do seu ID
                         */
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = new MySqlCommand()) {
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)conn;
                                // The id is bound as a parameter on the next line, so only the
                                // number itself reaches the server.
                                cmd.CommandText = "SELECT * FROM userorder where Id=@Id;";
                                cmd.Parameters.Add(new MySqlParameter("@id", id));
                                using (MySqlDataReader dr = cmd.ExecuteReader()) {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                        Console.WriteLine("Debug: SQLOrder - get() - MYSQL - DATAREADER CRIADO");
                                    }
                                    // An if rather than a loop: at most one row is read, and any
                                    // further rows with the same Id are ignored.
                                    if (dr.Read()) {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                                            Console.WriteLine("Debug: SQLOrder - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + dr.GetInt32(dr.GetOrdinal("ID")));
                                            Console.WriteLine("Obs -> " + dr["Obs"]);
                                            Console.WriteLine("Reference -> " + dr["Reference"]);
                                            Console.WriteLine("Weight -> " + dr.GetDouble(dr.GetOrdinal("Weight")));
                                            Console.WriteLine("UserClientID -> " + dr.GetInt32(dr.GetOrdinal("UserClientID")));
                                            Console.WriteLine("UserEstafetaID -> " + dr.GetInt32(dr.GetOrdinal("UserEstafetaID")));
                                            Console.WriteLine("OrderStateID -> " + dr.GetInt32(dr.GetOrdinal("OrderStateID")));
                                        }
                                        // Unlike the list methods, Get never calls SQLUser.Get or
                                        // SQLOrderState.Get. UserClient, UserEstafeta and
                                        // OrderState of the result stay the placeholders built
                                        // here from ids alone, so a caller needing more than the
                                        // ids has to resolve them itself.
                                        Order = new UserOrder(dr.GetInt32(dr.GetOrdinal("ID")),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserClientID"))),
                                                                    new User(dr.GetInt32(dr.GetOrdinal("UserEstafetaID"))),
                                                                    new OrderState(dr.GetInt32(dr.GetOrdinal("OrderStateID"))),
                                                                    dr["Obs"].ToString(),
                                                                    dr["Reference"].ToString(),
                                                                    dr.GetDouble(dr.GetOrdinal("Weight"))
                                                                    );
                                    }
                                }
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - Get() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
            } catch (Exception e) {
                Console.WriteLine("Erro: SQLOrder - get() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - Get() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - Get() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // Any orders state from before the exception is discarded; null is returned as for
                // a missing row.
                return null;
            }
            return Order;
        }

        /*
         * Alterar um elemento da lista de Orders
         */
        public static void Set(UserOrder Order) {
            // Overwrites all six stored columns of the row whose ID equals Order.Id with the
            // object's current values; Id itself is only used to find the row.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - set() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = (MySqlCommand)((MySqlConnection)conn).CreateCommand()) {
                                cmd.CommandType = CommandType.Text;
                                // Every column is written each time, so a caller changing one
                                // field passes an object whose other fields already hold the
                                // stored values, for example one read by Get(id) or a list method.
                                cmd.CommandText =
                                "UPDATE userorder " +
                                "SET " +
                                    " Obs = @obs, Reference = @reference, Weight = @weight," +
                                    " UserClientID = @userclientid, UserEstafetaID = @userestafetaid, OrderStateID = @orderstateid " +
                                "WHERE Id = @id;";
                                // @id selects the row; the other parameters carry the new values.
                                cmd.Parameters.Add(new MySqlParameter("@id", Order.Id));
                                cmd.Parameters.Add(new MySqlParameter("@obs", Order.Obs));
                                cmd.Parameters.Add(new MySqlParameter("@reference", Order.Reference));
                                cmd.Parameters.Add(new MySqlParameter("@weight", Order.Weight));
                                // The three linked objects are needed only for their Id. A null
                                // one throws here, before the UPDATE runs, so the row stays
                                // unchanged and the catch reports the error.
                                cmd.Parameters.Add(new MySqlParameter("@userclientid", Order.UserClient.Id));
                                cmd.Parameters.Add(new MySqlParameter("@userestafetaid", Order.UserEstafeta.Id));
                                cmd.Parameters.Add(new MySqlParameter("@orderstateid", Order.OrderState.Id));
                                // An affected-row count other than one, such as zero when no row
                                // has Order.Id, is turned into an exception and shown like a
                                // connection error.
                                if (cmd.ExecuteNonQuery() != 1) {
                                    throw new InvalidProgramException("SQLOrder - set() - mysql: ");
                                }
                            }
                            break;
                        default:
                            // Reached when DBMS_ACTIVE is not a MySQL server; nothing is updated
                            // and Set returns after the notice.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - Add() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                            break;
                    }
                }
            } catch (Exception e) {
                // Set returns normally after the message, whether or not the row was updated.
                Console.WriteLine("Erro: SQLOrder - set() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - Set() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - Set() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }


        /*
         * Remover elemetno na base de dados
         */
        public static void Del(UserOrder Order) {
            // Deletes the row whose ID equals Order.Id. No other field of Order is read, so an
            // object carrying only the right Id is enough, while a null Order throws and is
            // reported by the catch.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) {
                Console.WriteLine("Debug: SQLOrder - del() - <----Iniciar Query---->");
                Console.WriteLine("Debug: SQLOrder - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE);
            }
            try {
                using (var conn = SQL_Connection.OpenConnection()) {
                    switch (SQL_Connection.DBMS_ACTIVE) {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = (MySqlCommand)((MySqlConnection)conn).CreateCommand()) {
                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = "DELETE FROM userorder WHERE Id=@id;";
                                cmd.Parameters.Add(new MySqlParameter("@id", Order.Id));
                                // Deleting an id that is already gone affects zero rows and,
                                // through this check, produces an error message instead of passing
                                // silently.
                                if (cmd.ExecuteNonQuery() != 1) {
                                    throw new InvalidProgramException("SQLOrder - del() - mysql: ");
                                }
                            }
                            break;
                        default:
                            // With no MySQL server active nothing is deleted, and the user only
                            // sees this notice.
                            MessageBox.Show("O DBMS Ativo não está definido: SQLOrder - add()",
                                            "SQLOrder - Del() - Switch(DBMSactive)",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);

                            break;
                    }
                }
            } catch (Exception e) {
                // As in Add and Set, the error is printed and shown, and the method returns
                // without rethrowing.
                Console.WriteLine("Erro: SQLOrder - del() - \n" + e.ToString());
                MessageBox.Show("SQLOrder - Del() - \n " +
                    "Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLOrder - Del() - Catch",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }
    }
}
