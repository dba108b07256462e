// Stand-in for the MySql.Data.EntityFramework package (Entity Framework 6's provider for MySql.Data),
// which is not served. Written from what Entity Framework calls: the provider manifest, command
// definitions for the command trees (SqlGenerator.cs) and DatabaseExists. Connections, commands and
// readers are MySql.Data's own.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using MySql.Data.MySqlClient;

namespace MySql.Data.EntityFramework
{
    public sealed class MySqlProviderServices : DbProviderServices
    {
        public static readonly MySqlProviderServices Instance = new MySqlProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return CreateCommandDefinition(new SqlGenerator().Generate(commandTree));
        }

        /// <summary>
        /// One manifest serves every server version, so the token does not depend on the server.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return MySqlProviderManifest.Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new MySqlProviderManifest();
        }

        /// <summary>
        /// Asks the server, without opening the database itself, whether the database is there.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var builder = new MySqlConnectionStringBuilder(connection.ConnectionString);
            string database = builder.Database;
            builder.Database = "";
            using (var server = new MySqlConnection(builder.ConnectionString))
            using (var command = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @name", server))
            {
                command.Parameters.AddWithValue("@name", database);
                if (commandTimeout.HasValue)
                    command.CommandTimeout = commandTimeout.Value;
                server.Open();
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }
    }
}
