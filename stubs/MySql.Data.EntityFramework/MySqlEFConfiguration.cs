// Part of the stand-in for the MySql.Data.EntityFramework package (see MySqlProviderServices.cs):
// registers the provider and MySql.Data's factory under the invariant name that the model names.
using System.Data.Entity;
using MySql.Data.MySqlClient;

namespace MySql.Data.EntityFramework
{
    /// <summary>
    /// An application sets it once with DbConfiguration.SetConfiguration before it uses a context.
    /// </summary>
    public class MySqlEFConfiguration : DbConfiguration
    {
        public const string ProviderInvariantName = "MySql.Data.MySqlClient";

        public MySqlEFConfiguration()
        {
            SetProviderFactory(ProviderInvariantName, MySqlClientFactory.Instance);
            SetProviderServices(ProviderInvariantName, MySqlProviderServices.Instance);
        }
    }
}
