/*
 * Data row keyed by ProfiDpBusId with ProductionNumber, TesterId, an optional date and address.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;

    public class profidpbu
    {
        /// <summary>
        /// Both collections start empty so child value rows and settings can be attached before the
        /// row is saved.
        /// </summary>
        public profidpbu()
        {
            this.profidpbusvalues = new HashSet<profidpbusvalue>();
            this.settings = new HashSet<setting>();
        }
    
        public int ProfiDpBusId { get; set; }
        public int ProductionNumber { get; set; }
        public int TesterId { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<int> Adr { get; set; }
    
        public virtual ICollection<profidpbusvalue> profidpbusvalues { get; set; }
        public virtual ICollection<setting> settings { get; set; }
    }
}
