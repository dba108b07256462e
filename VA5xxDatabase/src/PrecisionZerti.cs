/*
 * Holds one precisionzerti record: production number, order number and tester id with name and
 * address lines, linked to a tester and a va5xx. Two helpers read the set through the caller's
 * DatabaseController, either all rows or the one for a production number.
 */
namespace VA5xxDatabase
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Core.Objects;
    using System.Linq;

    public partial class precisionzerti
    {
        public int CustomerlId { get; set; }
        public int ProductionNumber { get; set; }
        public string OrderNo { get; set; }
        public int TesterId { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Adress1 { get; set; }
        public string Adress2 { get; set; }
        public string Adress3 { get; set; }
        public string Adress4 { get; set; }
        public string Postcode { get; set; }
        public string Locality { get; set; }
        public string Country { get; set; }
    
        public virtual tester tester { get; set; }
        public virtual va5xx va5xx { get; set; }

        public static List<precisionzerti> GetPrecisionzertis(DatabaseController ctx)
        {
            var Linq = from dev in ctx.database.precisionzertis
                       select dev;
            return Linq.ToList();
        }
        /// <summary>
        /// FirstOrDefault with no ordering returns null when no row has ProdID; if several rows
        /// share it, the query does not fix which one comes back.
        /// </summary>
        public static precisionzerti GetPrecisionzerti(DatabaseController ctx, int ProdID)
        {
            var Linq = from dev in ctx.database.precisionzertis
                       where dev.ProductionNumber == ProdID
                       select dev;
            return Linq.FirstOrDefault();
        }
    }
}
