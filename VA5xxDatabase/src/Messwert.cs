/*
 * Holds one messwert record: an index, a Bezeichung string, four optional float values and a mode,
 * linked by two optional ids to a flowcheck and a flowcalibration. GetMesswerts loads the values
 * of one calibration from the caller's context.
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

    public partial class messwert
    {
        public int MesswertID { get; set; }
        public Nullable<int> MwIdx { get; set; }
        public string Bezeichung { get; set; }
        public Nullable<float> Sollw { get; set; }
        public Nullable<float> Istw { get; set; }
        public Nullable<float> UTol { get; set; }
        public Nullable<float> OTol { get; set; }
        public string Mode { get; set; }
        public Nullable<int> FlowCheck_CheckId { get; set; }
        public Nullable<int> FlowCaliration_CalibrationID { get; set; }
    
        public virtual flowcalibration flowcalibration { get; set; }
        public virtual flowcheck flowcheck { get; set; }

        /// <summary>
        /// A row whose FlowCaliration_CalibrationID is null never equals CalID, so values linked
        /// only to a flow check are left out; an unknown id gives an empty list.
        /// </summary>
        public static List<messwert> GetMesswerts(Int64 CalID, DatabaseController ctx)
        {
            var Linq = from dev in ctx.database.messwerts
                       where dev.FlowCaliration_CalibrationID == CalID
                       select dev;
            return Linq.ToList();
        }
    }

}
