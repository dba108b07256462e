/*
 * Static lookups on customgas1 that run their queries through the DatabaseController passed in by
 * the caller rather than a new one.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Core.Objects;
    using System.Linq;

    public partial class customgas1
    {
        /// <summary>
        /// Returns null when the id is absent.
        /// </summary>
        public static customgas1 GetCustomGas(Int64 GasID, DatabaseController ctx)
        {
            var Linq = from dev in ctx.database.customgas1
                       where dev.CustomGasId == GasID
                       select dev;
            return Linq.FirstOrDefault();
        }
        /// <summary>
        /// The query is built lazily and ToList runs it, copying every customgas1 into a new list
        /// that is empty, not null, when the set has no rows.
        /// </summary>
        public static List<customgas1> GetCustomGases(DatabaseController ctx)
        {
            var Linq = from dev in ctx.database.customgas1
                       select dev;
            return Linq.ToList();
        }

    }

}
