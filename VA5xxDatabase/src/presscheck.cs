/*
 * Data row for one check, keyed by PressCheckId and carrying ProductionNumber and TesterId as
 * plain ints. It holds two parallel groups of reading, reference value, difference and tolerance,
 * plus loss values. Every measurement column is nullable, so unset readings stay null.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;

    public class presscheck
    {
        /// <summary>
        /// Starts settings as an empty set so related setting rows can be added to a new, unsaved
        /// row without a null check.
        /// </summary>
        public presscheck()
        {
            this.settings = new HashSet<setting>();
        }
    
        public int PressCheckId { get; set; }
        public int ProductionNumber { get; set; }
        public int TesterId { get; set; }
        public Nullable<float> Istwert { get; set; }
        public Nullable<float> RefPress2 { get; set; }
        public Nullable<float> Diff2 { get; set; }
        public Nullable<float> Tol2 { get; set; }
        public Nullable<float> Istwert1 { get; set; }
        public Nullable<float> RefPress1 { get; set; }
        public Nullable<float> Diff1 { get; set; }
        public Nullable<float> Tol1 { get; set; }
        public Nullable<float> Loss_Ist { get; set; }
        public Nullable<float> Loss_Tol { get; set; }
        public Nullable<long> Loss_Time_SW { get; set; }
        public Nullable<float> Loss_Time_IW { get; set; }
    
        public virtual ICollection<setting> settings { get; set; }
    }
}
