/*
 * Reads and writes rows of the MySQL favorite table and maps them to Favorite objects; each row
 * links a ClienteID user to an EstafetaID user and stores the date added. Every method opens its
 * own connection through SQL_Connection.OpenConnection and runs its SQL only when
 * SQL_Connection.DBMS_ACTIVE matches one of five MySQL cases; any other value only shows a message
 * box. The read methods first build each Favorite with User objects that hold only an id, let the
 * connection close, then replace both users through SQLUser.Get. Errors are caught, written to the
 * console and shown in a message box, so write methods return silently and read methods return
 * null. Set relies on Settings.FavoriteTemp holding the favorite as it was before the edit.
 */
using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;
using System;
using System.Collections.Generic;
using System.Windows;

namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// Holds only static methods and no per-call state; Get, Set and Del all match a row on the
    /// pair ClienteID and EstafetaID, so that pair acts as the row's key throughout this class.
    /// </summary>
    class SQLFavorite
    {
        /** @file SQLFavorite.cs
        *  @date 1/12/2019
        *  @version 1.0
        *  @brief Controla as transações à BD da entidade Favorire.
        */
        
        const bool DEBUG_LOCAL = false;//definido para a visualização de mensagens

        /**
        * @fn public static void Add(Favorite Favorite)
        * @brief Método para adicionar um novo Favorito à Base de dados.
        * @param Favorite é o objecto do tipo Favorite
        * @return Não retorna qualquer tipo de valor
        */
        public static void Add(Favorite Favorite)
        {
            // The outer catch also receives the exception thrown when the insert does not affect
            // exactly one row, so a failed insert ends in the same message box as a connection
            // error and the caller gets no return signal.
            try
            {
                using (var conn = SQL_Connection.OpenConnection())
                {

                    // All five listed constants share one MySQL branch, and the connection is cast
                    // to MySqlConnection only inside it, so adding another DBMS means adding
                    // another case with its own command type.
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa: // <-- Opção 1 da tabela "dbms"
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                                                   //SQL
                            using (var command = ((MySqlConnection)conn).CreateCommand())
                            {
                                command.CommandType = System.Data.CommandType.Text;
                                // Only the two user ids and the date are stored, so
                                // Favorite.UserClient and Favorite.UserEstafeta must be non-null;
                                // a null one throws when its Id is read, and the catch below
                                // reports it.
                                command.CommandText = "INSERT INTO favorite(ClienteID, EstafetaID, DateAdded)" +
                                    "VALUES(@clienteid, @estafetaid, @dateadded);";
                                command.Parameters.Add(new MySqlParameter("@clienteid", Favorite.UserClient.Id));
                                command.Parameters.Add(new MySqlParameter("@estafetaid", Favorite.UserEstafeta.Id));
                                // DateAdded is taken from the object as given; the insert does not
                                // let the database choose the date.
                                command.Parameters.Add(new MySqlParameter("@dateadded", Favorite.DateAdded));

                                // Não inseriu 1 registo? Lança exceção:
                                if (command.ExecuteNonQuery() != 1)
                                    throw new System.InvalidProgramException("SQLFavorite - add() - mysql: ");
                            }

                            break;
                        // Any other DBMS value leaves the table untouched and raises no exception,
                        // so the caller cannot tell that nothing was written.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLFavorite - GetAll()", "SQLFavorite - Add() - switch(dbms)", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes both to the console and
                // into the message box.
                Console.WriteLine("Erro: SQLFavorite_mors - add() - \n" + ex.ToString());
                MessageBox.Show("SQLFavorite - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(),
                      "SQLFavorite - Add() - Catch", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /**
        * @fn public static List<Favorite> GetAll()
        * @brief Método para obter os primeiros 10 Favoritos
        * @param N/A
        * @return Retorna a lista dos primeiros 10 Favoritos contidos na Base de Dados.
        */
        public static List<Favorite> GetAll()
        {
            // Starts empty so that a query with no matching rows returns an empty list, while any
            // exception returns null instead; callers must handle both results.
            List<Favorite> favorites = new List<Favorite>();
            string sqlstr = "";

            try
            {
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa: // <-- Opção 1 da tabela "dbms"
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                                                   // SQL
                            sqlstr = "SELECT * FROM favorite limit 0, 10;";

                            using (var command = new MySqlCommand())
                            {
                                command.CommandText = sqlstr;
                                command.CommandType = System.Data.CommandType.Text;
                                command.Connection = (MySqlConnection)conn;

                                // Each row becomes a Favorite whose two User objects carry only
                                // the id read from ClienteID or EstafetaID; every other user field
                                // is filled later.
                                using (MySqlDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        Favorite fav = new Favorite(reader.GetDateTime(reader.GetOrdinal("DateAdded"))
                                            , new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))));
                                        favorites.Add(fav);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLFavorite - GetAll()", "SQLFavorite - getAll() - switch(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // User details are loaded only after the using block has disposed this method's
                // reader and connection, so the SQLUser.Get calls never run while that reader is
                // open. Each favorite costs two lookups: ten favorites mean twenty calls.
                foreach(Favorite fav in favorites)
                {
                    fav.UserClient = SQLUser.Get(fav.UserClient.Id);
                }

                // The EstafetaID pass runs separately from the client pass; if either throws, the
                // catch returns null, so a partly filled list is never handed back.
                foreach (Favorite fav in favorites)
                {
                    fav.UserEstafeta = SQLUser.Get(fav.UserEstafeta.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLFavorite - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLFavorite - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(),
                      "SQLFavorite - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }

            return favorites; // <-- Retorna Favoritos.
        }

        /**
        * @fn public static List<Favorite> GetAll(int nPag, int nItems)
        * @brief Método to obter todos os Favoritos do número de página dada e número de itens
        * @param nPag é o número da página
        * @param nItems é o número de items por páginas
        * @return Retorna os Favoritos do número da página com o número de items por página da Base de dados.
        */
        public static List<Favorite> GetAll(int nPag, int nItems)
        {
            List<Favorite> favorites = new List<Favorite>();
            string sqlstr = "";

            try
            {
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa: // <-- Opção 1 da tabela "dbms"
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                                                   // SQL
                            sqlstr = "SELECT * FROM favorite limit " + nPag.ToString() + ", " + nItems.ToString() + ";";

                            using (var command = new MySqlCommand())
                            {
                                command.CommandText = sqlstr;
                                command.CommandType = System.Data.CommandType.Text;
                                command.Connection = (MySqlConnection)conn;

                                // Rows are mapped exactly as in GetAll(), with only ids in the two
                                // User objects.
                                using (MySqlDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        Favorite fav = new Favorite(reader.GetDateTime(reader.GetOrdinal("DateAdded"))
                                            , new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))));
                                        favorites.Add(fav);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLFavorite - GetAll()", "SQLFavorite - getAll() - switch(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // Same two-pass loading as GetAll(): two SQLUser.Get calls per favorite, made
                // after this method's connection is closed.
                foreach (Favorite fav in favorites)
                {
                    fav.UserClient = SQLUser.Get(fav.UserClient.Id);
                }

                foreach (Favorite fav in favorites)
                {
                    fav.UserEstafeta = SQLUser.Get(fav.UserEstafeta.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLFavorite - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLFavorite - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(),
                      "SQLFavorite - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }

            return favorites; // <-- Retorna Favoritos.
        }

        /**
        * @fn public static List<Favorite> GetAllFiltro(string coluninit, string colunfinal, string coluninit2, string colunfinal2, string coluninit3, string colunfinal3)
        * @brief Método to obter os Favoritos com base nos filtros nos critérios
        * @param coluninit é o nome inicial do cliente
        * @param colunfinal é o nome final do cliente
        * @param coluninit2 é o nome inicial do estafeta
        * @param colunfinal2 é o nome final do estafeta
        * @param coluninit3 é a data inicial da adição do favorito
        * @param colunfinal3 é a data final da adição do favorito
        * @return Retorna os favoritos com base na pesquise da Base de dados.
        */
        public static List<Favorite> GetAllFiltro(string coluninit, string colunfinal, string coluninit2, string colunfinal2, string coluninit3, string colunfinal3)
        {
            List<Favorite> favorites = new List<Favorite>();
            string sqlstr = "";

            try
            {
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa: // <-- Opção 1 da tabela "dbms"
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                                                   // SQL
                            sqlstr = "SELECT fa.ClienteID, fa.EstafetaID, fa.DateAdded FROM favorite as fa Inner join user as user ON fa.ClienteID = user.id " +
                           "Inner JOIN user as user2 ON fa.EstafetaID = user2.id and user.Name between @coluninit and @colunfinal and user2.Name between @coluninit2" +
                           " and @colunfinal2 and fa.DateAdded between @coluninit3 and @colunfinal3";

                            using (var command = new MySqlCommand())
                            {
                                command.CommandText = sqlstr;
                                command.CommandType = System.Data.CommandType.Text;
                                command.Connection = (MySqlConnection)conn;
                                // A null lower bound is sent as an empty string instead of NULL,
                                // because BETWEEN compared with NULL matches no row at all.
                                command.Parameters.Add(new MySqlParameter("@coluninit", coluninit ?? ""));
                                // The upper bound gets '~' appended, so 'Ab' becomes 'Ab~', which
                                // in character-code order sorts above names that start with 'Ab',
                                // such as 'Abc'; the exact reach follows the column's collation. A
                                // null upper bound becomes just '~', since C# string concatenation
                                // treats null as empty.
                                command.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal + "~"));
                                command.Parameters.Add(new MySqlParameter("@coluninit2", coluninit2 ?? ""));
                                command.Parameters.Add(new MySqlParameter("@colunfinal2", colunfinal2 + "~"));
                                // The dates travel as strings, so coluninit3 and colunfinal3 must
                                // be in a form MySQL can read as a date when comparing them with
                                // DateAdded.
                                command.Parameters.Add(new MySqlParameter("@coluninit3", coluninit3 ?? ""));
                                // Appending the time stretches the upper date to the end of its
                                // day: a date D becomes 'D 23:59:59', so favorites added during
                                // the final day are included, while the lower date without a time
                                // starts at midnight.
                                command.Parameters.Add(new MySqlParameter("@colunfinal3", colunfinal3 + " 23:59:59"));

                                using (MySqlDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        Favorite fav = new Favorite(reader.GetDateTime(reader.GetOrdinal("DateAdded"))
                                            , new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))));
                                        favorites.Add(fav);
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLFavorite - GetAll()", "SQLFavorite - getAll() - switch(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

                // As in the other list readers, both users are reloaded by id after the connection
                // has closed.
                foreach (Favorite fav in favorites)
                {
                    fav.UserClient = SQLUser.Get(fav.UserClient.Id);
                }

                foreach (Favorite fav in favorites)
                {
                    fav.UserEstafeta = SQLUser.Get(fav.UserEstafeta.Id);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLFavorite - getAll() - \n" + ex.ToString());
                MessageBox.Show("SQLFavorite - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(),
                      "SQLFavorite - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }

            return favorites; // <-- Retorna Favoritos.
        }


        /**
        * @fn public static Favorite Get(int userCid, int userEid)
        * @brief Método to obter Favorito dado o id do cliente e o id do estafeta.
        * @param userCid é o id do cliente
        * @param userEid é o id do estafeta
        * @return Retorna o favorito com base nos ids (1º Parâmetro- Id do Cliente; 2º Parâmetro- Id do Estafeta) da Base de dados.
        */
        public static Favorite Get(int userCid, int userEid)
        {
            // Stays null when no row matches, and the method then returns null just as it does
            // after an error, so the return value alone cannot tell a missing favorite from a
            // failure.
            Favorite fav = null;

            try
            {
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa: // <-- Opção 1 da tabela "dbms"
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:

                            // SQL
                            using (var command = new MySqlCommand())
                            {
                                command.CommandType = System.Data.CommandType.Text;
                                command.Connection = (MySqlConnection)conn;
                                // Matching on both ids picks out the pair; only the first row is
                                // read, even if more than one matches.
                                command.CommandText = "SELECT * FROM favorite where ClienteID=@ClienteID and EstafetaID=@EstafetaID;";
                                command.Parameters.Add(new MySqlParameter("@ClienteID", userCid));
                                command.Parameters.Add(new MySqlParameter("@EstafetaID", userEid));

                                using (MySqlDataReader reader = command.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        fav = new Favorite(reader.GetDateTime(reader.GetOrdinal("DateAdded"))
                                            , new User(reader.GetInt32(reader.GetOrdinal("ClienteID"))), new User(reader.GetInt32(reader.GetOrdinal("EstafetaID"))));
                                    }
                                }
                            }
                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLFavorite - GetAll()", "SQLFavorite - Get() - switch(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;

                    }
                }

                // The user lookups run only when a row was found; without this check, reading
                // fav.UserClient would throw on a null fav.
                if (fav != null)
                {
                    fav.UserClient = SQLUser.Get(fav.UserClient.Id);
                    fav.UserEstafeta = SQLUser.Get(fav.UserEstafeta.Id);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLFavorite - get() - \n" + ex.ToString());
                MessageBox.Show("SQLFavorite - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(),
                      "SQLFavorite - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null; // <-- Não retorna nada..
            }

            return fav; // <-- Retorna o Favorito da BD (ou vazio ). 
        }

        /**
        * @fn public static void Set(Favorite Favorite)
        * @brief Método to das alterações efetuadas ao Favorito
        * @param Favorite é o objeto do tipo Favorite
        * @return Não retorna qualquer tipo de valor
        */
        public static void Set(Favorite Favorite)
        {
            try
            {
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa: // <-- Opção 1 da tabela "dbms"
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                                                   // SQL
                            using (var command = ((MySqlConnection)conn).CreateCommand())
                            {
                                command.CommandType = System.Data.CommandType.Text;
                                // The WHERE clause uses the ids in Settings.FavoriteTemp, not the
                                // ids in the argument, so the caller must store the favorite's
                                // previous state there before editing; this lets one update move a
                                // favorite to a different client or EstafetaID user.
                                command.CommandText = "UPDATE favorite " +
                                                     "SET  ClienteID = @clienteid, " +
                                                     "EstafetaID = @estafetaid, " +
                                                     "DateAdded = @dateadded " +
                                                     "WHERE ClienteID = @clienteid2 and EstafetaID = @estafetaid2;";
                                command.Parameters.Add(new MySqlParameter("@clienteid", Favorite.UserClient.Id));
                                command.Parameters.Add(new MySqlParameter("@estafetaid", Favorite.UserEstafeta.Id));
                                command.Parameters.Add(new MySqlParameter("@dateadded", Favorite.DateAdded));
                                // @clienteid2 and @estafetaid2 locate the old row; if
                                // Settings.FavoriteTemp or its users are null, this line throws
                                // and the outer catch reports it as a connection problem.
                                command.Parameters.Add(new MySqlParameter("@clienteid2", Settings.FavoriteTemp.UserClient.Id));
                                command.Parameters.Add(new MySqlParameter("@estafetaid2", Settings.FavoriteTemp.UserEstafeta.Id));

                                // Não alterou 1 registo? Avisa que a associação já existe
                                try
                                {
                                    // The inner catch takes any failure here, whether a server
                                    // error from the update or a row count other than one, and
                                    // shows the same already-associated warning for all of them,
                                    // so the outer catch is never reached from this step.
                                    if (command.ExecuteNonQuery() != 1)
                                    {
                                        throw new System.InvalidProgramException("SQLFavorite - set() - mysql: ");
                                    }
                                }catch(Exception)
                                {
                                    // The names come from the argument's User objects, so they
                                    // must already be loaded for the warning to show them; a null
                                    // Name simply prints as nothing.
                                    MessageBox.Show("O Cliente " + Favorite.UserClient.Name + " já está associado ao Estafeta " + Favorite.UserEstafeta.Name, "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                                }


                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLFavorite - GetAll()", "SQLFavorite - Set() - switch(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: SQLFavorite - set() - \n" + ex.ToString());
                MessageBox.Show("SQLFavorite - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(),
                      "SQLFavorite - Set() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /**
        * @fn public static void Del(Favorite Favorite)
        * @brief Método para remover o Favorito da Base de dados
        * @param Favorite é o objeto do tipo Favorite
        * @return Não retorna qualquer tipo de valor
        */
        public static void Del(Favorite Favorite)
        {
            try
            {
                using (var conn = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa: // <-- Opção 1 da tabela "dbms"
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                                                   // SQL
                            using (var command = ((MySqlConnection)conn).CreateCommand())
                            {
                                command.CommandType = System.Data.CommandType.Text;
                                // Deletes by the ids in the argument itself, unlike Set; deleting
                                // a pair that is not in the table affects zero rows, which throws
                                // and ends in the error box below.
                                command.CommandText = "DELETE FROM favorite WHERE ClienteID=@clienteid and EstafetaID=@estafetaid;";
                                command.Parameters.Add(new MySqlParameter("@clienteid", Favorite.UserClient.Id));
                                command.Parameters.Add(new MySqlParameter("@estafetaid", Favorite.UserEstafeta.Id));

                                // Não removeu 1 registo? Lança exceção
                                if (command.ExecuteNonQuery() != 1)
                                    throw new System.InvalidProgramException("SQLFavorite - del() - mysql: ");
                            }

                            break;
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLFavorite - GetAll()", "SQLFavorite - Del() - switch(dbms)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in Add, there is no return value, so a removal that did not happen shows only
                // in the console output and the message box.
                Console.WriteLine("Erro: SQLFavorite - del() - \n" + ex.ToString());
                MessageBox.Show("SQLFavorite - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + ex.ToString(),
                      "SQLFavorite - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
