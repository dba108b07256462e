using System;
using System.Data.Entity;
using MySql.Data.EntityFramework;
using MySql.Data.MySqlClient;
using VA5xxDatabase;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The project's MariaDB server (scripts/db.sh start); each test starts on empty tables.
    /// </summary>
    public static class Db
    {
        static string Setting(string name, string fallback) => Environment.GetEnvironmentVariable(name) ?? fallback;
        /// <summary>
        /// The server value carries the port, so every connection string built from it gets
        /// ";port=…" too. Each setting can be overridden by its environment variable.
        /// </summary>
        public static readonly string Server = "127.0.0.1;port=" + Setting("VA5XX_DB_PORT", "3307");
        public static readonly string Name = Setting("VA5XX_DB_NAME", "va5xx");
        public static readonly string User = Setting("VA5XX_DB_USER", "va5xx");
        public static readonly string Password = Setting("VA5XX_DB_PASSWORD", "va5xx");

        static Db()
        {
            // Set once in the static constructor, so it is in place before any test creates a
            // DatabaseController.
            DbConfiguration.SetConfiguration(new MySqlEFConfiguration());
        }

        public static DatabaseController Connect() => new DatabaseController(Server, Name, User, Password);

        public static void Clear()
        {
            using (var connection = new MySqlConnection("server=" + Server + ";user id=" + User + ";password=" + Password + ";database=" + Name))
            {
                connection.Open();
                var tables = new MySqlCommand("SELECT GROUP_CONCAT(CONCAT('TRUNCATE TABLE `', TABLE_NAME, '`;') SEPARATOR ' ') FROM information_schema.TABLES WHERE TABLE_SCHEMA = @db AND TABLE_TYPE = 'BASE TABLE'", connection);
                tables.Parameters.AddWithValue("@db", Name);
                // InnoDB refuses to truncate a table that a foreign key references, even an empty
                // one, unless FOREIGN_KEY_CHECKS is 0. The checks are turned back on in the same
                // batch.
                new MySqlCommand("SET FOREIGN_KEY_CHECKS = 0; " + tables.ExecuteScalar() + " SET FOREIGN_KEY_CHECKS = 1;", connection).ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// xUnit never runs tests of one collection in parallel, so tests sharing the one database
    /// cannot clear each other's rows.
    /// </summary>
    [CollectionDefinition("database")]
    public class DatabaseCollection { }

    [Collection("database")]
    public abstract class DatabaseTest
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this runs before each test.
        /// </summary>
        protected DatabaseTest() { Db.Clear(); }
    }
}
