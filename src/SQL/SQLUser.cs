/*
 * Reads and writes rows of the MySQL user table, turning each row into a User and each User back
 * into INSERT or UPDATE parameters. Every method opens its own connection through
 * SQL_Connection.OpenConnection and branches on SQL_Connection.DBMS_ACTIVE. SQL runs only when
 * that value is one of the five MySQL labels; any other value shows an information box and runs no
 * SQL. Passwords are written as HEX(AES_ENCRYPT(...)) and read back through
 * AES_DECRYPT(UNHEX(...)), so the key literal must be identical in every query. Errors never reach
 * callers: each method logs, shows a message box, and the readers return null (or 0 for
 * GetGoogle). CheckRelationalIntegrityViolation lists related rows in the same eight tables that
 * DelAll clears before it removes the user row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Windows;
using PAP_GoFast_Desktop.ClassesEntidade;

namespace PAP_GoFast_Desktop.SQL
{
    /// <summary>
    /// SQL de todas as querys necessarias para os itens que estão na base de dados(User)
    /// </summary>
    class SQLUser
    {
        /// <summary>
        /// Local switch for this class's console tracing. Each debug block runs only when both this
        /// flag and Settings.DEBUG_GERAL are true. Because it is a const set to false, every trace
        /// in the class stays silent whatever the global setting is, so turning on logging for this
        /// class means changing this value. The traces print each row field, but show three
        /// asterisks in place of the password.
        /// </summary>
        private const bool DEBUG_LOCAL = false;

        /// <summary>
        /// Função para adicionar o User a base de dados
        /// </summary>
        /// <param name="user">Recebe o user para adicionar a base de dados</param>
        public static void Add(User user)
        {
            // The trace runs before OpenConnection is called. The configured backend is therefore
            // printed even when opening the connection fails and control jumps straight to the
            // catch. Like every trace in the class, it is gated by two flags, and when off it
            // costs only the test of those flags.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - add() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - add() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            // Everything from opening the connection to checking the row count sits in this one
            // try. A failed open, a bad cast, a rejected INSERT and the count check below all end
            // in the same catch, and no exception reaches the caller. The void return gives the
            // caller no way to tell whether a row was actually added.
            try
            {
                // SQL_Connection.OpenConnection has to hand back a connection that is already
                // open, because no Open call follows before the command executes. The using
                // disposes it when the switch ends, and that includes the exit by break from
                // inside the nested command block.
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    // All five MySQL labels share one body, so another MySQL target needs only
                    // another case label here. A value that matches none of them goes to default,
                    // where no SQL runs even though a connection was opened.
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            //===================== MYSQL ===================================
                            using (MySqlCommand cmd = (MySqlCommand)((MySqlConnection)connection).CreateCommand())
                            {
                                // CreateCommand on the connection already binds the command to it.
                                // The read methods below instead build a standalone MySqlCommand
                                // and assign Connection by hand; both ways end with a command tied
                                // to this connection.
                                cmd.CommandType = CommandType.Text;
                                // The password is encrypted inside MySQL. AES_ENCRYPT returns
                                // binary, and HEX turns it into text twice the byte length; that
                                // hex text is what the Password column stores. The readers reverse
                                // the steps with UNHEX and AES_DECRYPT under the same key literal,
                                // so changing the key here alone would leave earlier rows
                                // undecryptable. Id is not in the column list, so its value comes
                                // from the table itself.
                                cmd.CommandText = "INSERT INTO user(Username, Email, Password, Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture)" +
                                                            "VALUES(@username,@email,(HEX(AES_ENCRYPT(@password,'AES_KEY_PLACEHOLDER'))),@name,@gender,@borndate,@address,@zipcode,@rating,@nif,@profielpicture);";

                                //--------------
                                //Parameters
                                //--------------
                                cmd.Parameters.Add(new MySqlParameter("@username", user.Username));
                                // Each value is bound by name to its placeholder in the SQL above,
                                // so only the names must match and the order of the Add calls does
                                // not matter. Text such as an apostrophe in a name or address
                                // travels as a parameter value rather than being spliced into the
                                // SQL string.
                                cmd.Parameters.Add(new MySqlParameter("@email", user.Email));
                                // The plain password is sent as a parameter and becomes ciphertext
                                // only inside the INSERT. user.Password must therefore hold the
                                // unencrypted text when Add is called.
                                cmd.Parameters.Add(new MySqlParameter("@password", user.Password));
                                cmd.Parameters.Add(new MySqlParameter("@name", user.Name));
                                cmd.Parameters.Add(new MySqlParameter("@gender", user.Gender));
                                // BornDate is bound from the User's DateTime. The readers later
                                // take it back out with GetDateTime, so the column must keep a
                                // date type that the connector can map to DateTime.
                                cmd.Parameters.Add(new MySqlParameter("@borndate", user.BornDate));
                                cmd.Parameters.Add(new MySqlParameter("@address", user.Address));
                                cmd.Parameters.Add(new MySqlParameter("@zipcode", user.ZipCode));
                                // Rating is written straight from the User, even for a new row.
                                // Whatever value the User holds at this point becomes the stored
                                // starting rating.
                                cmd.Parameters.Add(new MySqlParameter("@rating", user.Rating));
                                cmd.Parameters.Add(new MySqlParameter("@nif", user.Nif));
                                cmd.Parameters.Add(new MySqlParameter("@profielpicture", user.ProfielPicture));

                                //--------------
                                //Execute
                                //---------------
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    // A single-row INSERT reports one affected row. Any other
                                    // count is turned into an exception so that the shared catch
                                    // shows the error box instead of returning as if the insert
                                    // had worked. The exception message carries only the method
                                    // label.
                                    throw new InvalidProgramException("SQLuser - add() - mysql: ");
                                }
                                // This break leaves the switch from inside the command using. The
                                // command is disposed first, and then the connection using ends.
                                break;
                            }

                        // Reached when DBMS_ACTIVE matches none of the MySQL labels. The
                        // connection was still opened above, but no SQL runs, and the method
                        // returns normally once the box is closed.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, is written to the console and
                // then put into the error box shown to the user.
                Console.WriteLine("Erro: SQLuser_mors - add() - \n" + e.ToString());
                MessageBox.Show("SQLuser - Add() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLuser - Add() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Função para ir buscar os dados dos primeiros 10 users que estão na base de dados para a classe User
        /// </summary>
        /// <returns>devolve os primeiros 10 users da base de dados </returns>
        public static List<User> GetAll()
        {
            // The list is created before the try. A run that reaches the default branch, or that
            // reads zero rows, returns an empty list, and only an exception turns the result into
            // null. Callers must therefore check for null separately from Count == 0.
            List<User> users = new List<User>();
            // query is filled only in the MySQL branch. It starts as an empty string so it has a
            // value on every path through the switch.
            string query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - getAll() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                // A fresh connection is opened for each call and nothing is kept between calls. No
                // method in this class depends on another having run first.
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // "limit 0, 10" is MySQL's offset, count form: skip zero rows and
                            // return at most ten. With no ORDER BY, the server decides which ten
                            // come back, so repeated calls are not promised the same rows. The
                            // password is turned back into text inside the query: UNHEX restores
                            // the bytes, AES_DECRYPT with the key literal gives the plain bytes,
                            // and the CAST to utf8 CHAR makes the reader see a string rather than
                            // a byte array. LocLatitude and LocLongitude are selected but never
                            // read below.
                            query = "SELECT ID, Username, Email," +
                                    "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                    "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                    " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user limit 0, 10;";
                            // The command is created unbound and tied to the connection by the
                            // cast on Connection. If the connection were not a MySqlConnection,
                            // the cast would throw InvalidCastException, and the catch would
                            // return null.
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - SQLcommand OK"); }

                                // The reader, command and connection are disposed in reverse order
                                // of their nested usings. Rows are pulled one at a time while the
                                // connection stays open.
                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - DATAREADER CRIADO"); }
                                    // Each Read moves to the next row and returns false after the
                                    // last one. A table with no rows simply leaves the list empty.
                                    while (reader.Read())
                                    {
                                        // With tracing on, each row is read twice: once for the
                                        // dump and once for the mapping. The password is never
                                        // printed.
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        // Columns are found by name through GetOrdinal or the
                                        // indexer, so their order in the SELECT does not matter.
                                        // The User constructor, however, is positional, and its
                                        // arguments must stay in this order: id, username, email,
                                        // password, name, gender, birth date, address, zip code,
                                        // nif, picture. Text columns go through ToString on the
                                        // raw value, so a NULL there becomes an empty string.
                                        // GetInt32, GetDateTime and GetInt64 are typed getters
                                        // that throw on NULL, and the catch then makes the whole
                                        // call return null.
                                        User tmpUser = new User(reader.GetInt32(reader.GetOrdinal("ID")), 
                                                        reader["Username"].ToString(), 
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        // Rating is the only column read after construction, and
                                        // only when it is not NULL. For a NULL rating, the User
                                        // keeps whatever Rating its constructor gave it. For
                                        // example, a row with Rating 4.5 ends with tmpUser.Rating
                                        // equal to 4.5, while a NULL row leaves the property
                                        // untouched.
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                tmpUser.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                        // The User is added only after its Rating has been
                                        // settled. An exception while mapping a row means that row
                                        // is never added.
                                        users.Add(tmpUser);
                                    }
                                }
                            }
                            break;

                        // Without a matching MySQL label, the method skips the query and falls
                        // through to return the empty list, not null.
                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUser - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Returning null here, rather than the rows read so far, means a failure halfway
                // through the reader discards every User already added to the list.
                return null;
            }
            return users;
        }

        /// <summary>
        /// Função para ir buscar os dados de todos os users para o grafico
        /// </summary>
        /// <returns>devolve todos os users</returns>
        public static List<User> GetAllGrafico()
        {
            // This uses the same row mapping as GetAll, but with no LIMIT. Every row of the user
            // table is loaded into memory in one call, so the list grows with the table.
            List<User> users = new List<User>();
            string query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - getAll() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                // Each call opens and disposes its own connection. Calling it again never reuses a
                // reader or connection left from an earlier call.
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The only difference from GetAll is that the LIMIT clause is dropped.
                            // Every column, including the decrypted password, is still read for
                            // each user.
                            query = "SELECT ID, Username, Email," +
                                    "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                    "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                    " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user;";
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - SQLcommand OK"); }

                                // A MySQL connection serves one open reader at a time. No other
                                // command can run on this connection until this using closes the
                                // reader after the last row.
                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - DATAREADER CRIADO"); }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        // Rows reach the list in the order the server streams
                                        // them, because the query has no ORDER BY. Consumers that
                                        // need a fixed order must sort the list themselves.
                                        User tmpUser = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        // IsDBNull guards only the Rating column. The other
                                        // numeric and date columns rely on their typed getters,
                                        // which throw on NULL and send the whole call to the
                                        // catch.
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                tmpUser.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                        users.Add(tmpUser);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUser - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // Any exception, from opening the connection to mapping the last row, replaces the
                // whole result with null. The users already read are dropped.
                return null;
            }
            return users;
        }

        /// <summary>
        /// Função para ir buscar todos os estafetas
        /// </summary>
        /// <returns>Devolve os estafetas</returns>
        public static List<User> GetAllRating()
        {
            // The result holds users joined to a Profile row whose UserTypeID is 7. Each user's
            // votos field is then filled by a separate lookup after the main query.
            List<User> users = new List<User>();
            string query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - getAll() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The INNER JOIN keeps only users that have at least one Profile row
                            // with UserTypeID 7. A user with two such rows appears twice in the
                            // list, and each copy gets its own vote lookup. Columns such as ID and
                            // Name are not qualified by table, so they must not also exist in
                            // profile, or MySQL rejects them as ambiguous.
                            query = "SELECT ID, Username, Email," +
                                    "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                    "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                    " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Inner Join Profile on Profile.UserID = user.ID where Profile.UserTypeID = 7;";
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - SQLcommand OK"); }

                                // The reader is fully drained and closed before the vote loop
                                // runs, because that loop sits outside the connection using.
                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - DATAREADER CRIADO"); }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        // The mapping is the same as in the other readers. The
                                        // votos field is not set here; the loop after the
                                        // connection closes fills it in.
                                        User tmpUser = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if(reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                tmpUser.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                        users.Add(tmpUser);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
                // After the connection above is closed, since each count opens its own.
                foreach (User tmpUser in users) tmpUser.votos = SQLUserRating.GetVotos(tmpUser.Id);
            }
            catch (Exception e)
            {
                // Reached when any GetVotos call throws as well, because the vote loop sits inside
                // the same try. The rows already read are then discarded along with everything
                // else.
                Console.WriteLine("Erro: SQLUser - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUser - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return users;
        }

        /// <summary>
        /// Função para ir buscar os estafetas filtrados pelo nome e ordenados pelo nome
        /// </summary>
        /// <param name="Nomeini">texto a procurar no nome</param>
        /// <param name="adc">ordem da lista (asc ou desc)</param>
        /// <returns>devolve os estafetas filtrados e ordenados pelo nome</returns>
        public static List<User> GetAllRating(string Nomeini, string Nomefinal, string adc)
        {
            List<User> users = new List<User>();
            string query = "";
            // The sort direction is reduced to one of two fixed words before being concatenated
            // into the SQL, because an ORDER BY direction cannot be passed as a parameter. For
            // example, " DESC " trims and lowercases to "desc", while null, "", "up" or
            // "ascending" all become "asc".
            string order = (adc != null && adc.Trim().ToLower() == "desc") ? "desc" : "asc";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - getAll() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The search text is wrapped in % on both sides, so it matches
                            // anywhere inside Name: "an" matches both "Ana" and "Joana". Any % or
                            // _ typed into the search keeps its LIKE meaning. Case sensitivity
                            // follows the column collation. The only text spliced into this string
                            // is order, which can only be "asc" or "desc".
                            query = "SELECT ID, Username, Email," +
                                    "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                    "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                    " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Inner Join Profile on Profile.UserID = user.ID where Profile.UserTypeID = 7 and Name like CONCAT('%', @nomeini, '%') Order by Name " + order + ";";
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;
                                // A null search becomes the empty string, which gives the pattern
                                // %%. That pattern matches every non-NULL Name, so the call then
                                // returns the whole joined set in name order.
                                cmd.Parameters.Add(new MySqlParameter("@nomeini", Nomeini ?? ""));

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - SQLcommand OK"); }

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - DATAREADER CRIADO"); }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        // Name here is the same column that the LIKE and the ORDER
                                        // BY use, so the list already comes back sorted on the
                                        // value the caller searched.
                                        User tmpUser = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                tmpUser.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                        users.Add(tmpUser);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
                // After the connection above is closed, since each count opens its own.
                foreach (User tmpUser in users) tmpUser.votos = SQLUserRating.GetVotos(tmpUser.Id);
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUser - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // A failure in either the filtered query or any vote lookup returns null. An empty
                // list means only that no name matched.
                return null;
            }
            return users;
        }

        /// <summary>
        /// Returns one page of the users joined to a Profile row with UserTypeID 7, then fills each
        /// one's vote count after the connection closes. nPag is a row offset, not a page number:
        /// nPag 20 with nItems 10 returns rows 21 to 30 of the join, and nPag 0 starts at the first
        /// row.
        /// </summary>
        public static List<User> GetAllRating(int nPag, int nItems)
        {
            List<User> users = new List<User>();
            string query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - getAll() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Both numbers are concatenated as int text, so only digits and a
                            // minus sign can reach the SQL. A negative value produces a LIMIT that
                            // MySQL rejects, which ends in the catch and a null return. With no
                            // ORDER BY, the server decides how rows split across pages, so
                            // consecutive pages are not promised to be disjoint.
                            query = "SELECT ID, Username, Email," +
                                    "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                    "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                    " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Inner Join Profile on Profile.UserID = user.ID where Profile.UserTypeID = 7 limit " + nPag.ToString() + ", " + nItems.ToString() + ";";
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - SQLcommand OK"); }

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - DATAREADER CRIADO"); }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        User tmpUser = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                tmpUser.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                        users.Add(tmpUser);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
                // After the connection above is closed, since each count opens its own.
                foreach (User tmpUser in users) tmpUser.votos = SQLUserRating.GetVotos(tmpUser.Id);
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUser - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return users;
        }

        /// <summary>
        /// Função para ir buscar uma página de users
        /// </summary>
        /// <param name="nPag">registo inicial</param>
        /// <param name="nItems">número de registos</param>
        /// <returns>devolve os users da página</returns>
        public static List<User> GetAll(int nPag, int nItems)
        {
            // This pages the whole user table the same way GetAllRating(int, int) pages the joined
            // set, but without the join and without vote counts.
            List<User> users = new List<User>();
            string query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - getAll() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // For example, GetAll(0, 10) builds "limit 0, 10", the same clause the
                            // parameterless GetAll uses, and GetAll(10, 10) asks for the next ten
                            // rows in the server's order. An nItems of 0 returns an empty list
                            // without error.
                            query = "SELECT ID, Username, Email," +
                                    "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                    "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                    " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user limit " + nPag.ToString() + ", " + nItems.ToString() + ";";
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - SQLcommand OK"); }

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - DATAREADER CRIADO"); }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        User tmpUser = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                tmpUser.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                        users.Add(tmpUser);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUser - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return users;
        }

        /// <summary>
        /// Função para ir buscar todos os users filtrados por username, nome, email, código postal e nif
        /// </summary>
        /// <returns>devolve todos os users filtrados</returns>
        public static List<User> GetAllFiltro(string coluninit, string colunfinal, string coluninit2, string colunfinal2, string coluninit3, string colunfinal3, string coluninit4, string colunfinal4, string coluninit5, string colunfinal5)
        {
            // The parameters pair up by suffix with the WHERE clause below: no suffix bounds
            // Username, 2 bounds Name, 3 bounds Email, 4 bounds ZipCode and 5 bounds Nif. Each
            // pair gives a start and an end for its column.
            List<User> users = new List<User>();
            string query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - getAll() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // The five BETWEEN ranges are joined with AND, so a row must fall
                            // inside every range at once. BETWEEN includes both ends. To leave a
                            // column effectively open, a caller can pass an empty start and an
                            // empty end; the code below widens these to "" through "~". The result
                            // is then sorted by Name in ascending order.
                            query = "SELECT ID, Username, Email," +
                                    "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                    "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                    " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user " +
                                    "Where user.Username between @coluninit and @colunfinal " +
                                    "and user.Name between @coluninit2 and @colunfinal2 " +
                                    "and user.Email between @coluninit3 and @colunfinal3 " +
                                    "and user.ZipCode between @coluninit4 and @colunfinal4 " +
                                    "and user.Nif between @coluninit5 and @colunfinal5 " +
                                    "Order by user.Name asc;";
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;
                                // A null start becomes "", the lowest possible string, so the
                                // range opens at the bottom of the column.
                                cmd.Parameters.Add(new MySqlParameter("@coluninit", coluninit ?? ""));
                                // The end value has "~" appended, so an end given as a prefix also
                                // admits longer values that start with it. For example, "Sil"
                                // becomes "Sil~", and "Silva" falls inside because 'v' sorts
                                // before '~' in ASCII order. A null end becomes just "~", because
                                // C# treats a null operand in string concatenation as empty.
                                cmd.Parameters.Add(new MySqlParameter("@colunfinal", colunfinal + "~"));
                                cmd.Parameters.Add(new MySqlParameter("@coluninit2", coluninit2 ?? ""));
                                cmd.Parameters.Add(new MySqlParameter("@colunfinal2", colunfinal2 + "~"));
                                cmd.Parameters.Add(new MySqlParameter("@coluninit3", coluninit3 ?? ""));
                                cmd.Parameters.Add(new MySqlParameter("@colunfinal3", colunfinal3 + "~"));
                                // ZipCode and Nif are read back with GetInt32 and GetInt64, yet
                                // their bounds are bound as strings. How each comparison is
                                // carried out is therefore decided by MySQL's type conversion
                                // rules rather than by this code.
                                cmd.Parameters.Add(new MySqlParameter("@coluninit4", coluninit4 ?? ""));
                                cmd.Parameters.Add(new MySqlParameter("@colunfinal4", colunfinal4 + "~"));
                                cmd.Parameters.Add(new MySqlParameter("@coluninit5", coluninit5 ?? ""));
                                cmd.Parameters.Add(new MySqlParameter("@colunfinal5", colunfinal5 + "~"));

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - SQLcommand OK"); }

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - DATAREADER CRIADO"); }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        User tmpUser = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                tmpUser.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                        users.Add(tmpUser);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUser - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return users;
        }

        /// <summary>
        /// Função para ir buscar os users por ordem crescente da coluna indicada
        /// </summary>
        /// <param name="query2">coluna: 1 username, 2 email, 3 nome, 4 código postal, 5 nif</param>
        /// <returns>devolve os users ordenados</returns>
        public static List<User> GetAllAsc(int query2)
        {
            // Unlike the paged readers, this returns the entire table, only sorted. The list
            // length equals the number of rows in user.
            List<User> users = new List<User>();
            string query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - getAll() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            // Each case holds a complete fixed query that differs from the others
                            // only in its ORDER BY column. No caller text is ever spliced into the
                            // SQL. A value outside 1 to 5 matches no case, and query keeps the
                            // empty string it started with.
                            switch (query2)
                            {
                                case 1:
                                    query = "SELECT ID, Username, Email,CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.Username asc; ";
                                    break;

                                case 2:
                                    query = "SELECT ID, Username, Email,CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.Email asc;";
                                    break;

                                case 3:
                                    query = "SELECT ID, Username, Email," +
                                                        "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.Name asc;";
                                    break;

                                case 4:
                                    query = "SELECT ID, Username, Email,CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.ZipCode asc;";
                                    break;

                                case 5:
                                    query = "SELECT ID, Username, Email,CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.Nif asc;";
                                    break;
                            }
                            // When two rows tie on the chosen column, their relative order is left
                            // to the server, because no second sort key is given.
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - SQLcommand OK"); }

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - DATAREADER CRIADO"); }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        User tmpUser = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                tmpUser.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                        users.Add(tmpUser);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUser - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return users;
        }

        /// <summary>
        /// Função para ir buscar os users por ordem decrescente da coluna indicada
        /// </summary>
        /// <param name="query2">coluna: 1 username, 2 email, 3 nome, 4 código postal, 5 nif</param>
        /// <returns>devolve os users ordenados</returns>
        public static List<User> GetAllDesc(int query2)
        {
            // This mirrors GetAllAsc with desc in every ORDER BY. When a sort column is added,
            // both switches must be updated together, or that column will sort in one direction
            // only.
            List<User> users = new List<User>();
            string query = "";

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - getAll() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLuser - getAll() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            switch(query2)
                            {
                                case 1:
                                    query = "SELECT ID, Username, Email,CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.Username desc; ";
                                    break;

                                case 2:
                                    query = "SELECT ID, Username, Email,CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.Email desc;";
                                    break;

                                case 3:
                                    query = "SELECT ID, Username, Email," +
                                                        "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.Name desc;"; 
                                    break;

                                case 4:
                                    query = "SELECT ID, Username, Email,CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.ZipCode desc;";
                                    break;

                                case 5:
                                    query = "SELECT ID, Username, Email,CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user Order by user.Nif desc;";
                                    break;
                            }
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandText = query;
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;

                                if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - SQLcommand OK"); }

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - getAll() - MYSQL - DATAREADER CRIADO"); }
                                    while (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        User tmpUser = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                tmpUser.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                        users.Add(tmpUser);
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - GetAll() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - getAll() - \n" + e.ToString());
                MessageBox.Show("SQLUser - GetAll() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - GetAll() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return users;
        }

        /// <summary>
        ///  Função para ir buscar um dado especifico de acordo com o id fornecido
        /// </summary>
        /// <param name="id">id do user</param>
        /// <returns>devolve o user de acordo com o id fornecido</returns>
        public static User Get(int id)
        {
            // user stays null unless a row is read. An unknown id and a database error therefore
            // both give the caller null.
            User user = null;

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - get() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLUser - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;
                                // One user is looked up by Id. The password column is decrypted in
                                // the query, so the User built here holds the plain password,
                                // which is the form Set expects to encrypt again.
                                cmd.CommandText = "SELECT ID, Username, Email," +
                                        "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user where Id=@Id;";

                                //-------------
                                //Parameters
                                //-------------
                                cmd.Parameters.Add(new MySqlParameter("@id", id));

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - get() - MYSQL - DATAREADER CRIADO"); }

                                    // This uses if rather than while, so only the first row is
                                    // mapped. That is enough as long as Id values are unique.
                                    if (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        user = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                user.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                    }
                                }
                            }
                                break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - get() - \n" + e.ToString());
                MessageBox.Show("SQLUser - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            // Reached with a User when the row was found. It is also reached with null when no row
            // matched or when the default branch ran.
            return user;
        }

        /// <summary>
        /// Função para fazer login
        /// </summary>
        /// <param name="email">email do user</param>
        /// <param name="password">password do user</param>
        /// <returns>devolve o user se existir</returns>
        public static User GetLogin(String email, String password)
        {
            User user = null;

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - get() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLUser - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;
                                // SELECT * joins profile and user, filters by email, and compares
                                // the stored hex with a freshly encrypted candidate. The correct
                                // password reproduces the same hex that Add wrote, because MySQL's
                                // default AES mode gives the same output for the same key and
                                // input. Only users with a Profile row of UserTypeID 4 pass. A
                                // matching user without such a profile gets null, exactly like a
                                // wrong password. Nothing is decrypted, so reader["Password"]
                                // below is the stored hex, not the plain text.
                                cmd.CommandText = "SELECT * FROM profile as Prof Inner Join user as user on Prof.UserID = user.ID Where user.Email = @email " +
                                        "and user.Password = (HEX(AES_ENCRYPT(@password,'AES_KEY_PLACEHOLDER'))) " +
                                        "and Prof.UserTypeID = 4";

                                //-------------
                                //Parameters
                                //-------------
                                cmd.Parameters.Add(new MySqlParameter("@email", email));
                                // The candidate password is sent as a parameter and encrypted by
                                // MySQL. The comparison happens entirely in SQL, never in C#.
                                cmd.Parameters.Add(new MySqlParameter("@password", password));

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - get() - MYSQL - DATAREADER CRIADO"); }

                                    // Only the first matching row is used. If the user has several
                                    // qualifying profile rows, the join returns duplicates and the
                                    // rest are ignored.
                                    if (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        // The User built here carries the stored hex in Password.
                                        // Passing this object straight to Set would encrypt that
                                        // hex a second time.
                                        user = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                user.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - get() - \n" + e.ToString());
                MessageBox.Show("SQLUser - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            // null means that email, password and profile type did not all match in one row, or
            // that an error occurred.
            return user;
        }

        /// <summary>
        /// Função para fazer login com o google
        /// </summary>
        /// <param name="Name">username do user</param>
        /// <param name="Email">email do user</param>
        /// <returns>devolve 0 se o utilizador não existir, senão 1</returns>
        public static int GetGoogle(String Name, String Email)
        {
            // Reports with 1 or 0 whether some row has both this username and this email. The User
            // it builds along the way is never returned.
            User user = null;

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - get() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLUser - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;
                                // Both columns must match in the same row, so a username stored
                                // with a different email returns 0. Text comparison follows the
                                // columns' collation.
                                cmd.CommandText = "SELECT ID, Username, Email," +
                                        "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user where UserName = @username and Email = @email";

                                //-------------
                                //Parameters
                                //-------------
                                cmd.Parameters.Add(new MySqlParameter("@username", Name));
                                cmd.Parameters.Add(new MySqlParameter("@email", Email));

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - get() - MYSQL - DATAREADER CRIADO"); }

                                    if (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        user = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                user.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                    }else
                                    {
                                        // This return leaves from inside the reader, command and
                                        // connection usings, and each of them is disposed as the
                                        // method exits.
                                        return 0;
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - get() - \n" + e.ToString());
                MessageBox.Show("SQLUser - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                // An exception also yields 0, so a caller sees a database failure the same way it
                // sees an unknown username and email pair.
                return 0;
            }
            // Reached when a row was found. It is also reached when DBMS_ACTIVE matched no MySQL
            // label, because the default branch returns neither value itself.
            return 1;
        }
        
        /// <summary>
        /// Função para ir buscar o user se entrar em login com o google
        /// </summary>
        /// <param name="Username">username do user</param>
        /// <returns>devolve o user</returns>
        public static User GetGoogle2(String Username)
        {
            // Fetches a user by username alone. If several rows share that username, only the
            // first row the server returns is mapped, and null comes back when none match.
            User user = null;

            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - get() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLUser - get() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = new MySqlCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.Connection = (MySqlConnection)connection;
                                // UserName in the WHERE clause and Username in the select list
                                // refer to the same column, because MySQL column names are not
                                // case-sensitive.
                                cmd.CommandText = "SELECT ID, Username, Email," +
                                        "CAST(AES_DECRYPT(UNHEX(Password),'AES_KEY_PLACEHOLDER')" +
                                        "AS CHAR(10000) CHARACTER SET utf8) as Password," +
                                        " Name, Gender, BornDate, Address, ZipCode, Rating, Nif, ProfielPicture, LocLatitude, LocLongitude FROM user where UserName = @username;";

                                //-------------
                                //Parameters
                                //-------------
                                cmd.Parameters.Add(new MySqlParameter("@username", Username));

                                using (MySqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLuser - get() - MYSQL - DATAREADER CRIADO"); }

                                    if (reader.Read())
                                    {
                                        if (Settings.DEBUG_GERAL && DEBUG_LOCAL)
                                        {
                                            Console.WriteLine("Debug: SQLUser - getAll(): SQLSERVER - DATAREADER TEM REGISTOS!");
                                            Console.WriteLine("Id->" + reader.GetInt32(reader.GetOrdinal("ID")).ToString());
                                            Console.WriteLine("Username -> " + reader["Username"].ToString());
                                            Console.WriteLine("Email -> " + reader["Email"].ToString());
                                            Console.WriteLine("Password-> ***");
                                            Console.WriteLine("Name -> " + reader["Name"].ToString());

                                            Console.WriteLine("Gender-> " + (reader.GetInt32(reader.GetOrdinal("Gender"))).ToString());
                                            Console.WriteLine("BornDate -> " + reader.GetDateTime(reader.GetOrdinal("BornDate")).ToString());
                                            Console.WriteLine("Address -> " + reader["Address"].ToString());
                                            Console.WriteLine("ZipCode -> " + (reader.GetInt32(reader.GetOrdinal("ZipCode"))).ToString());
                                            Console.WriteLine("Rating -> " + (reader.GetDouble(reader.GetOrdinal("Rating"))).ToString());
                                            Console.WriteLine("Nif -> " + (reader.GetInt64(reader.GetOrdinal("Nif"))).ToString());
                                            Console.WriteLine("ProfielPicture -> " + reader["ProfielPicture"].ToString());
                                        }

                                        user = new User(reader.GetInt32(reader.GetOrdinal("ID")),
                                                        reader["Username"].ToString(),
                                                        reader["Email"].ToString(),
                                                        reader["Password"].ToString(),
                                                        reader["Name"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("Gender")),
                                                        reader.GetDateTime(reader.GetOrdinal("BornDate")),
                                                        reader["Address"].ToString(),
                                                        reader.GetInt32(reader.GetOrdinal("ZipCode")),
                                                        reader.GetInt64(reader.GetOrdinal("Nif")),
                                                        reader["ProfielPicture"].ToString());
                                        if (reader.IsDBNull(reader.GetOrdinal("Rating")))
                                        {
                                        }
                                        else
                                        {
                                            if (!reader.IsDBNull(reader.GetOrdinal("Rating")))
                                                user.Rating = reader.GetDouble(reader.GetOrdinal("Rating"));
                                        }
                                    }
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - Get() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - get() - \n" + e.ToString());
                MessageBox.Show("SQLUser - Get() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - Get() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return user;
        }

        /// <summary>
        /// Função para atualizar a base de dados
        /// </summary>
        /// <param name="user">user a atualizar</param>
        public static void Set(User user)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - set() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLUser - set() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = (MySqlCommand)((MySqlConnection)connection).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                // Every column except Id is overwritten from the User, so fields
                                // the caller did not touch are written back with their current
                                // values. Password is encrypted again from user.Password, which
                                // must hold the plain text as returned by the decrypting readers
                                // such as Get and GetAll.
                                cmd.CommandText = "UPDATE user SET " +
                                        " Username = @username, Email = @email, Password = (HEX(AES_ENCRYPT(@password,'AES_KEY_PLACEHOLDER'))), Name = @name, Gender = @gender, BornDate = @bornDate, Address = @address, ZipCode = @zipcode," +
                                        " Rating = @rating, Nif = @nif, ProfielPicture = @profielpicture WHERE Id = @id;";

                                //-----------------
                                //Parameters
                                //-----------------
                                cmd.Parameters.Add(new MySqlParameter("@id", user.Id));
                                cmd.Parameters.Add(new MySqlParameter("@username", user.Username));
                                cmd.Parameters.Add(new MySqlParameter("@email", user.Email));
                                cmd.Parameters.Add(new MySqlParameter("@password", user.Password));
                                cmd.Parameters.Add(new MySqlParameter("@name", user.Name));
                                cmd.Parameters.Add(new MySqlParameter("@gender", user.Gender));
                                cmd.Parameters.Add(new MySqlParameter("@bornDate", user.BornDate));
                                cmd.Parameters.Add(new MySqlParameter("@address", user.Address));
                                cmd.Parameters.Add(new MySqlParameter("@zipcode", user.ZipCode));
                                // Rating is always written. A User read from a row with a NULL
                                // rating carries whatever Rating its constructor set, and that
                                // value is what gets stored.
                                cmd.Parameters.Add(new MySqlParameter("@rating", user.Rating));
                                cmd.Parameters.Add(new MySqlParameter("@nif", user.Nif));
                                cmd.Parameters.Add(new MySqlParameter("@profielpicture", user.ProfielPicture));

                                //---------------
                                //Execute
                                //---------------
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    // An Id that is no longer in the table leads to a count other
                                    // than one. The count is turned into an exception so that the
                                    // catch shows the error box.
                                    throw new InvalidProgramException("SQLUser - set() - mysql: ");
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - Add() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - set() - \n" + e.ToString());
                MessageBox.Show("SQLUser - Set() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - Set() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Função para eliminar um user
        /// </summary>
        /// <param name="user">user a eliminar</param>
        public static void Del(User user)
        {
            // Removes only the user row. CheckRelationalIntegrityViolation reports which related
            // rows still point at the user, and DelAll removes those as well.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - del() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLUser - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = (MySqlCommand)((MySqlConnection)connection).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = "DELETE FROM user WHERE Id=@id;";

                                //---------------
                                //Parameters
                                //---------------
                                cmd.Parameters.Add(new MySqlParameter("@id", user.Id));

                                //----------------
                                //Execute
                                //----------------
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                    // Exactly one row must be deleted. An Id that was already
                                    // deleted gives 0 and is reported through the catch. If a
                                    // related table references the user through a foreign key,
                                    // MySQL refuses the delete, and that error also lands in the
                                    // catch.
                                    throw new InvalidProgramException("SQLUser - del() - mysql: ");
                                }
                            }
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - Del() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - del() - \n" + e.ToString());
                MessageBox.Show("SQLUser - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Função para eliminar todo o relacionado com um user
        /// </summary>
        /// <param name="user">user a eliminar</param>
        public static void DelAll(User user)
        {
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUser - del() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLUser - del() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }
            try
            {
                using (DbConnection connection = SQL_Connection.OpenConnection())
                {
                    switch (SQL_Connection.DBMS_ACTIVE)
                    {
                        //===================== MYSQL ===================================
                        case SQL_Connection.DBMS_MYSQLLocalCasa:
                        case SQL_Connection.DBMS_MYSQLLocalEscola:
                        case SQL_Connection.DBMS_MYSQLEscola:
                        case SQL_Connection.DBMS_MYSQLEscolaE:
                        case SQL_Connection.DBMS_MYSQLIberweb:
                            using (MySqlCommand cmd = (MySqlCommand)((MySqlConnection)connection).CreateCommand())
                            {
                                cmd.CommandType = CommandType.Text;
                                // Fourteen DELETE statements run as one batch in a single command,
                                // all sharing the @id parameter. Where a table holds two user
                                // columns (client and estafeta, sender and receiver), it is
                                // cleared for both roles. The user row is deleted last, which is
                                // the order a foreign key on these columns would require. No
                                // transaction is started here, so under MySQL's default autocommit
                                // a failure midway leaves the earlier deletes in effect.
                                cmd.CommandText = "Delete FROM userconfig where userconfig.UserID = @id; " +
                                      "Delete FROM profile Where profile.UserID = @id; " +
                                      "Delete FROM favorite Where favorite.ClienteID = @id; " +
                                      "Delete FROM favorite Where favorite.EstafetaID = @id; " +
                                      "Delete FROM report Where report.ClienteID = @id; " +
                                      "Delete FROM report Where report.EstafetaID = @id; " +
                                      "Delete FROM userestafetavehicle Where userestafetavehicle.UserEstafetaID = @id; " +
                                      "Delete FROM usernotification Where usernotification.UserSendID = @id; " +
                                      "Delete FROM usernotification Where usernotification.UserReciveID = @id; " +
                                      "Delete FROM userorder Where userorder.UserClientID = @id; " +
                                      "Delete FROM userorder Where userorder.UserEstafetaID = @id; " +
                                      "Delete FROM userrating Where userrating.ClienteID = @id; " +
                                      "Delete FROM userrating Where userrating.EstafetaID = @id; " +
                                      "Delete FROM user where id = @id;";

                                //---------------
                                //Parameters
                                //---------------
                                cmd.Parameters.Add(new MySqlParameter("@id", user.Id));

                                //----------------
                                //Execute
                                //----------------
                                if (cmd.ExecuteNonQuery() != 1)
                                {
                                }
                            }
                            // ExecuteNonQuery returns the total affected by all fourteen
                            // statements, and that value is not acted on. DelAll therefore
                            // completes the same way for a user with no related rows as for one
                            // with many.
                            break;

                        default:
                            MessageBox.Show("O DBMS Ativo não está definido: SQLUser - add()", "SQLUser - Del() - Switch(DBMSactive)", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Erro: SQLUser - del() - \n" + e.ToString());
                MessageBox.Show("SQLUser - Del() - \n Ocorreram problemas com a ligação à Base de Dados: \n" + e.ToString(),
                    "SQLUser - Del() - Catch", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Verifica se um dado user está a ser usado em outra tabela
        /// </summary>
        /// <param name="user">user a verificar</param>
        /// <returns>devolve true se o user estiver a ser usado</returns>
        public static bool CheckRelationalIntegrityViolation(User user)
        {
            // Loads eight related tables through their own SQL classes and counts this user's
            // appearances in each role. These are the same tables DelAll clears. It returns true,
            // after showing the list, when any count is above zero.
            if (Settings.DEBUG_GERAL && DEBUG_LOCAL) { Console.WriteLine("Debug: SQLUsers - checkRelationalIntegrityViolation() - <----Iniciar Query---->"); Console.WriteLine("Debug: SQLUsers - checkRelationalIntegrityViolation() - DBMS ATIVO: " + SQL_Connection.DBMS_ACTIVE.ToString()); }

            // The message starts with a heading and gains one line for each table and role with a
            // nonzero count. It is shown only when at least one count is positive.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Para eliminar este registo, precisa primeiro de eliminar os seus movimentos em:");
            // result flips to true on the first match anywhere and never goes back to false. It is
            // the return value, while the separate counters only feed the message text.
            bool result = false;

            //Contar os profiles
            int countprofiles = 0;
            // Each table is read in full and filtered here in memory by comparing Id values. The
            // cost grows with the size of every related table, not with the number of rows that
            // belong to this user.
            foreach (Profile item in SQLProfile.GetAllUnpaged())
            {
                if (item.User.Id == user.Id)
                {
                    countprofiles++;
                    result = true;
                }
            }
            if (countprofiles > 0) sb.AppendLine("- Profile (" + countprofiles.ToString() + "); ");

            //Contar os UserConfig
            int count = 0;
            foreach (UserConfig item in SQLUserConfig.GetAllUnpaged())
            {
                // UserConfig rows whose User is null are skipped rather than compared, so they
                // never count toward any user.
                if(item.User == null)
                {

                }else
                {
                    if (item.User.Id == user.Id)
                    {
                        count++;
                        result = true;
                    }
                }
                
            }
            if (count > 0) sb.AppendLine("- UserConfig (" + count.ToString() + "); ");

            //Contar os UserRating
            // Read once, for both counts below.
            List<UserRating> userRatings = SQLUserRating.GetAll(0, int.MaxValue);
            // Offset 0 and count int.MaxValue make the paged call cover every rating. This first
            // pass counts the user as the client side, and the next pass counts the estafeta side.
            int count1 = 0;
            foreach (UserRating item in userRatings)
            {
                if (item.UserClient.Id == user.Id)
                {
                    count1++;
                    result = true;
                }
            }
            // For example, a user who rated three estafetas and was never rated adds "- UserRating
            // Cliente (3); " and no estafeta line.
            if (count1 > 0) sb.AppendLine("- UserRating Cliente (" + count1.ToString() + "); ");

            int count2 = 0;
            foreach (UserRating item in userRatings)
            {              

                if (item.UserEstafeta.Id == user.Id)
                {
                    
                    count2++;
                    result = true;
                }
            }
            if (count2 > 0) sb.AppendLine("- UserRating Estafeta (" + count2.ToString() + "); ");

            //Contar os report
            // Read once, for both counts below.
            List<Report> reports = SQLReport.GetAllUnpaged();
            // Reports are counted on both the client side and the estafeta side. A user who both
            // filed and received reports therefore gets two separate lines.
            int count3 = 0;
            foreach (Report item in reports)
            {
                if(item.UserClient.Id == user.Id)
                {
                    count3++;
                    result = true;
                }
                
            }
            if (count3 > 0) sb.AppendLine("- Report Cliente (" + count3.ToString() + "); ");

            int count4 = 0;
            foreach (Report item in reports)
            {
                if (item.UserEstafeta.Id == user.Id)
                {
                    count4++;
                    result = true;
                }

            }
            if (count4 > 0) sb.AppendLine("- Report Estafeta (" + count4.ToString() + "); ");

            //Contar os Favorite
            // Read once, for both counts below.
            List<Favorite> favorites = SQLFavorite.GetAll(0, int.MaxValue);
            // Favorites are also counted in both roles, as the user marking a favorite and as the
            // estafeta being marked.
            int count5 = 0;
            foreach (Favorite item in favorites)
            {
                if(item.UserClient.Id == user.Id)
                {
                    count5++;
                    result = true;
                }
                
            }
            if (count5 > 0) sb.AppendLine("- Favorite Cliente (" + count5.ToString() + "); ");

            int count6 = 0;
            foreach (Favorite item in favorites)
            {
                if (item.UserEstafeta.Id == user.Id)
                {
                    count6++;
                    result = true;
                }

            }
            if (count6 > 0) sb.AppendLine("- Favorite Estafeta (" + count6.ToString() + "); ");

            //Contar os UserOrder
            // Read once, for both counts below.
            List<UserOrder> orders = SQLUserOrder.GetAllUnpaged();
            // Orders are counted separately for the client and the estafeta columns, matching the
            // two userorder deletes in DelAll.
            int count7 = 0;
            foreach (UserOrder item in orders)
            {
                if (item.UserClient.Id == user.Id)
                {
                    count7++;
                    result = true;
                }
            }
            if (count7 > 0) sb.AppendLine("- Order Cliente (" + count7.ToString() + "); ");

            int count8 = 0;
            foreach (UserOrder item in orders)
            {
                if (item.UserEstafeta.Id == user.Id)
                {
                    count8++;
                    result = true;
                }
            }
            if (count8 > 0) sb.AppendLine("- Order Estafeta (" + count8.ToString() + "); ");

            //contar os UserEstafetaVehicle
            int count9 = 0;
            // Vehicle rows have a single user column, so one pass is enough here.
            foreach (UserEstafetaVehicle item in SQLUserEstafetaVehicle.GetAll(0, int.MaxValue))
            {
                if (item.User.Id == user.Id)
                {
                    count9++;
                    result = true;
                }
            }
            if (count9 > 0) sb.AppendLine("- UserEstafetaVehicle Estafeta (" + count9.ToString() + "); ");

            //Contar os UserNotification
            // Read once, for both counts below.
            List<UserNotification> notifications = SQLUserNotification.GetAll(0, int.MaxValue);
            // Notifications are scanned once for the sender column and once for the receiver
            // column.
            int count10 = 0;
            foreach (UserNotification item in notifications)
            {
                if (item.UserSend.Id == user.Id)
                {
                    count10++;
                    result = true;
                }
            }
            if (count10 > 0) sb.AppendLine("- UserNotification User Envia (" + count10.ToString() + "); ");

            int count11 = 0;
            foreach (UserNotification item in notifications)
            {
                if (item.UserRecive.Id == user.Id)
                {
                    count11++;
                    result = true;
                }
            }
            if (count11 > 0) sb.AppendLine("- UserNotification User Recebe (" + count11.ToString() + "); ");

            // For example, two profiles and one client order produce the heading plus "- Profile
            // (2); " and "- Order Cliente (1); "; the box is shown and true is returned. With
            // every count at zero, no box appears, and false means none of these tables refers to
            // the user.
            if (result)
            {
                // The box blocks until it is dismissed, so the method returns true only after the
                // list has been shown.
                MessageBox.Show(sb.ToString(), "Violação de Integridade Relacional", MessageBoxButton.OK, MessageBoxImage.Information);
                return true;
            }
            else
                return false;
        }
    }
}
