/*
 * Holds one mbu record with its id, production and tester numbers, an optional date and bus
 * parameters. The constructor creates empty mbusvalues and settings collections so items can be
 * added to a new instance; each mbusvalue points back through its MBusId.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;

    public partial class mbu
    {
        public mbu()
        {
            this.mbusvalues = new HashSet<mbusvalue>();
            this.settings = new HashSet<setting>();
        }
    
        public int MBusId { get; set; }
        public int ProductionNumber { get; set; }
        public int TesterId { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<int> PrimAdr { get; set; }
        public string ID { get; set; }
        public Nullable<int> Medium { get; set; }
        public Nullable<int> Baud { get; set; }
        public string Mfc { get; set; }
        public Nullable<bool> UnitAsString { get; set; }
    
        public virtual ICollection<mbusvalue> mbusvalues { get; set; }
        public virtual ICollection<setting> settings { get; set; }
    }
}
