/*
 * Owns one Entity Framework context of type VA5xxEntities, opened on a MySQL connection string
 * built from server, database name, user and optional password. Every opening path checks the
 * connection with Database.Exists and reports failure as DatabaseInitException. The static
 * connectionString is shared by all instances: the constructors that take settings, NewConnection
 * and TestSettings each overwrite it. The parameterless constructor reuses whatever was stored
 * last, so one of those calls must run first. Reload, UpdateEntities and Rollback accept tracked
 * changes and reload rows from the store, while SaveAll writes pending changes.
 */
using System;
using System.Windows;
using System.Configuration;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Validation;

namespace VA5xxDatabase
{
    public class DatabaseController : IDisposable
    {
        /// <summary>
        /// Holds the last string produced by CreateConnectionString and is shared across instances.
        /// It is null until a constructor with settings, NewConnection or TestSettings has run.
        /// </summary>
        private static String connectionString;
        private VA5xxEntities _database = null;
        public VA5xxEntities database
        {
            get { return _database; }
        }
        /// <summary>
        /// Reuses the shared connection string, so it throws DatabaseInitException until an earlier
        /// call has stored one.
        /// </summary>
        public DatabaseController()
        {
            if (connectionString == null)
                throw new DatabaseInitException(DatabaseInitException.strNotInit);

            InitDatabase(connectionString);
        }
        /// <summary>
        /// Disposes only the context of this instance; the shared connection string stays set for
        /// later instances.
        /// </summary>
        public void Dispose()
        {
            _database.Dispose();
        }
        /// <summary>
        /// Opens with an empty password, which leaves the password part out of the connection
        /// string.
        /// </summary>
        public DatabaseController(string server, string databaseName, string username)
        {
            InitDatabase(server, databaseName, username, "");
        }
        public DatabaseController(string server, string databaseName, string username, string password)
        {
            InitDatabase(server, databaseName, username, password);
        }
        /// <summary>
        /// Copies the four settings fields. With the default empty sqlPassword, the password part
        /// is omitted.
        /// </summary>
        public DatabaseController(DatabaseSettings settings)
        {
            InitDatabase(settings.sqlServer, settings.sqlDatabaseName, settings.sqlUsername, settings.sqlPassword);
        }
        private void InitDatabase(String server, String databaseName, String username, String password)
        {
            // The string goes into the shared static field before it is tried, so it stays set
            // even when opening fails.
            connectionString = CreateConnectionString(server, databaseName, username, password);
            try
            {
                // The guard keeps an existing context, which is why NewConnection sets _database
                // to null first. Without that step the old context would stay in use under the new
                // string.
                if (_database == null)
                    _database = new VA5xxEntities(connectionString);

                //test if database Connection is valid
                if (!TestConnection())
                    throw new DatabaseInitException(DatabaseInitException.strConnectionNotPossible);
            }
            catch (Exception dex)
            {
                // This also catches the DatabaseInitException thrown just above, which then
                // becomes the inner exception. The message names server and database but not the
                // user or password.
                throw new DatabaseInitException("Can`t open DataBase Connection\n\nServer: " + server + "\nDataBaseName: " + databaseName, dex);
            }
        }
        private void InitDatabase(String conString)
        {
            try
            {
                // Same steps as the four-argument overload, except that the string is used as
                // given and the shared field is not changed.
                if (_database == null)
                    _database = new VA5xxEntities(conString);

                //test if database Connection is valid
                if (!TestConnection())
                    throw new DatabaseInitException(DatabaseInitException.strConnectionNotPossible);
            }
            catch (Exception dex)
            {
                throw new DatabaseInitException("Can`t open DataBase Connection\n\nServer: no valid connection string", dex);
            }
        }
        /// <summary>
        /// The old context is disposed before the new one is tried. If opening fails, the exception
        /// propagates and the controller no longer holds a working context.
        /// </summary>
        public void NewConnection(String server, String databaseName, String username, String password)
        {
            _database.Dispose();
            _database = null;
            InitDatabase(server, databaseName, username, password);
        }
        public void NewConnection(String server, String databaseName, String username)
        {
            _database.Dispose();
            _database = null;
            InitDatabase(server, databaseName, username, "");
        }
        private static String CreateConnectionString(String server, String databaseName, String username, String password)
        {
            // Joins the model metadata resources, the MySQL provider name and the quoted provider
            // connection string. Example: server srv, user u, password p and database va give
            // server=srv;User Id=u;password=p;Persist Security Info=True;database=va inside the
            // quotes. With an empty password, the password and Persist Security Info parts are
            // left out.
            String cs = "metadata=res://*/va5xxDatabase.csdl" +
                "|res://*/va5xxDatabase.ssdl" +
                "|res://*/va5xxDatabase.msl;provider=MySql.Data.MySqlClient;provider connection string=\"server=";
            cs = cs + server + ";User Id=" + username;
            if(password != "")
                cs = cs + ";password=" + password + ";Persist Security Info=True";
            cs = cs + ";database=" + databaseName + "\"";

            return (cs);
        }
        public static bool TestSettings(DatabaseSettings settings)
        {
            return TestSettings(settings.sqlServer, settings.sqlDatabaseName, settings.sqlUsername, settings.sqlPassword);
        }
        public static bool TestSettings(String server, String databaseName, String username)
        {
            return TestSettings(server, databaseName, username, "");
        }
        public static bool TestSettings(String server, String databaseName, String username, String password)
        {
            // Overwrites the shared connection string whether or not the test passes, so a later
            // parameterless constructor uses these settings.
            connectionString = CreateConnectionString(server, databaseName, username, password);
            return (TestSettingsIntern(connectionString));
        }
        /// <summary>
        /// Exceptions from Exists propagate to the caller; the created context is disposed either
        /// way.
        /// </summary>
        private static bool TestSettingsIntern(String connectionString)
        {
            using VA5xxEntities newDatabase = new VA5xxEntities(connectionString);

            return newDatabase.Database.Exists();
        }
        public bool TestConnection()
        {
            try
            {
                // Any exception, including one caused by a null context, becomes false here,
                // unlike TestSettings, whose errors reach the caller.
                return _database.Database.Exists();
            }
            catch
            {
                return false;
            }
        }
        public void Reload()
        {
            // AcceptAllChanges marks every tracked entry as unchanged without restoring old
            // values. Refresh with StoreWins then enumerates the va5xx set, which queries that
            // table, and overwrites the loaded rows with store values. Only va5xx rows are
            // reloaded.
            ObjectContext context = ((IObjectContextAdapter)_database).ObjectContext;

            context.AcceptAllChanges();

            context.Refresh(RefreshMode.StoreWins, _database.va5xx);
        }

        public void UpdateEntities()
        {
            ObjectContext context = ((IObjectContextAdapter)_database).ObjectContext;

            context.AcceptAllChanges();
            // Each call enumerates one set, which queries its whole table, and overwrites the
            // loaded rows with the store values, so local edits on these types are replaced.
            context.Refresh(RefreshMode.StoreWins, _database.analogoutchannels);
            context.Refresh(RefreshMode.StoreWins, _database.calconditions);
            context.Refresh(RefreshMode.StoreWins, _database.calpnts);
            context.Refresh(RefreshMode.StoreWins, _database.extremevalues);
            context.Refresh(RefreshMode.StoreWins, _database.extremevalues);
            context.Refresh(RefreshMode.StoreWins, _database.flowcalibrations);
            context.Refresh(RefreshMode.StoreWins, _database.flowcheckpnts);
            context.Refresh(RefreshMode.StoreWins, _database.flowchecks);
            context.Refresh(RefreshMode.StoreWins, _database.hw_version);
            context.Refresh(RefreshMode.StoreWins, _database.optionboards);
            context.Refresh(RefreshMode.StoreWins, _database.settings);
            context.Refresh(RefreshMode.StoreWins, _database.testers);
            context.Refresh(RefreshMode.StoreWins, _database.tests);
        }

        public void Rollback()
        {
            ObjectContext context = ((IObjectContextAdapter)_database).ObjectContext;

            // Pending edits are not written. After this call and the one inside Reload they count
            // as unchanged, so a later SaveAll skips them. Only va5xx rows get their store values
            // back; edited objects of other types keep their local values.
            context.AcceptAllChanges();

            Reload();
        }
        public void SaveAll()
        {
            try
            {
                _database.SaveChanges();
            }
            catch (Exception ex)
            {
                // The new exception carries ex.InnerException, not ex itself, as its inner
                // exception, and ex.Message is appended to the text.
                throw new DatabaseException("Error when writing to Database (SaveAll):\n" + ex.Message, ex.InnerException);
            }
        }
    }
}
