/*
 * Holds the four connection values read by DatabaseController and its TestSettings. An empty
 * sqlPassword leaves the password out of the connection string.
 */
namespace VA5xxDatabase
{
    public class DatabaseSettings
    {
        public string sqlServer = string.Empty;
        public string sqlDatabaseName = string.Empty;
        public string sqlUsername = string.Empty;
        public string sqlPassword = string.Empty;
    }
}
