/*
 * Gas record with physical values, flow-calculation settings and up to ten named components, each
 * a gas name with a percent. The constructor creates both child collections, so flowchecks and
 * settings can be added to on a new instance. Two static helpers read the gastables set through
 * the caller's DatabaseController: one finds a gas by id, the other loads all of them.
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

    public partial class gastable
    {
        /// <summary>
        /// Without these empty HashSets, calling Add on flowchecks or settings of a gastable built
        /// with new would throw a NullReferenceException.
        /// </summary>
        public gastable()
        {
            this.flowchecks = new HashSet<flowcheck>();
            this.settings = new HashSet<setting>();
        }
    
        public int GasId { get; set; }
        public string Name { get; set; }
        public Nullable<float> RS { get; set; }
        public Nullable<float> Rho { get; set; }
        public Nullable<float> Nusselt { get; set; }
        public Nullable<float> Faktor { get; set; }
        public Nullable<float> Offset { get; set; }
        public Nullable<float> HeatRating { get; set; }
        public Nullable<float> MaxSpeed_Std { get; set; }
        public Nullable<float> MaxSpeed_Max { get; set; }
        public Nullable<float> MaxSpeed_High { get; set; }
        public string NameFlowCalc { get; set; }
        public string Description { get; set; }
        public Nullable<bool> HideInFlowCalc { get; set; }
        /// <summary>
        /// The ten name and percent pairs are separate columns; nothing here checks that a name is
        /// set or that the percents add up to any total.
        /// </summary>
        public string gas1_name { get; set; }
        public Nullable<float> gas1_percent { get; set; }
        public string gas2_name { get; set; }
        public Nullable<float> gas2_percent { get; set; }
        public string gas3_name { get; set; }
        public Nullable<float> gas3_percent { get; set; }
        public string gas4_name { get; set; }
        public Nullable<float> gas4_percent { get; set; }
        public string gas5_name { get; set; }
        public Nullable<float> gas5_percent { get; set; }
        public string gas6_name { get; set; }
        public Nullable<float> gas6_percent { get; set; }
        public string gas7_name { get; set; }
        public Nullable<float> gas7_percent { get; set; }
        public string gas8_name { get; set; }
        public Nullable<float> gas8_percent { get; set; }
        public string gas9_name { get; set; }
        public Nullable<float> gas9_percent { get; set; }
        public string gas10_name { get; set; }
        public Nullable<float> gas10_percent { get; set; }
    
        public virtual ICollection<flowcheck> flowchecks { get; set; }
        public virtual ICollection<setting> settings { get; set; }

        /// <summary>
        /// GasID is an Int64 compared with the int GasId, so an id beyond int range matches no row
        /// and the result is null.
        /// </summary>
        public static gastable GetGas(Int64 GasID, DatabaseController ctx)
        {
            var Linq = from dev in ctx.database.gastables
                       where dev.GasId == GasID
                       select dev;
            return Linq.FirstOrDefault();
        }
        public static List<gastable> GeGases(DatabaseController ctx)
        {
            var Linq = from dev in ctx.database.gastables
                       select dev;
            return Linq.ToList();
        }
    }
}
