using System;
using System.IO;
using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using Xunit;

// The data layer keeps one static connection: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PAP_GoFast_Desktop.Tests
{
    /// <summary>
    /// Each test class derives from this: before every test the database named by the setting
    /// GOFAST_CONNECTION is rebuilt from the shipped schema (lookup rows only).
    /// </summary>
    public abstract class Database
    {
        protected Database()
        {
            string connection = Environment.GetEnvironmentVariable("GOFAST_CONNECTION")
                ?? throw new InvalidOperationException("Set GOFAST_CONNECTION to the test database (see README).");
            SQL_Connection.DBMS_ACTIVE = SQL_Connection.DBMS_MYSQLLocalCasa;
            using var conn = new MySqlConnection(connection);
            conn.Open();
            using var cmd = new MySqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "gofast.sql")), conn);
            cmd.ExecuteNonQuery();
        }

        /// <summary>Adds a user through SQLUser.Add and returns it as stored (with its id).</summary>
        protected static User NewUser(string username, string name, string password = "segredo")
        {
            SQLUser.Add(new User(0, username, username + "@gofast.pt", password, name, 1,
                new DateTime(1990, 5, 17), "Rua " + name, 4700, 100000000 + username.Length, "foto.png"));
            return SQLUser.GetGoogle2(username);
        }
    }
}
