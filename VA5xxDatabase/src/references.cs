/*
 * Static lookups over the reference and refcal sets of the caller's DatabaseController: all
 * references, one by RefId or by SerialNr, and the calibration of a reference valid on a given
 * date. Each single lookup returns null when nothing matches.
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

    public partial class references
    {
        public static List<reference> GetReferences(DatabaseController ctx)
        {
            var Linq = from dev in ctx.database.references
                       select dev;
            return Linq.ToList();
        }
        public static reference GetReference(DatabaseController ctx, Int32 i32RefID)
        {
            var Linq = from dev in ctx.database.references
                       where dev.RefId == i32RefID
                       select dev;
            return Linq.FirstOrDefault();
        }
        public static reference GetReference( DatabaseController ctx, string sSerial)
        {
            var Linq = from dev in ctx.database.references
                       where dev.SerialNr == sSerial
                       select dev;
            return Linq.FirstOrDefault();
        }
        public static refcal GetReferenceCal( DatabaseController ctx, Int32 i32RefID, DateTime dtFlowCheck)
        {
            // Both bounds are inclusive, so a check dated exactly at UsedFrom or UsedUntil still
            // matches; with no ordering, if periods overlap, the query does not fix which refcal
            // is returned.
            var Linq = from dev in ctx.database.refcals
                        where dev.RefId == i32RefID && dev.UsedFrom <= dtFlowCheck && dev.UsedUntil >= dtFlowCheck
                        select dev;
            return Linq.FirstOrDefault();
        }

    }
}
