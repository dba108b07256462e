/*
 * Entity with nullable reference pressure and temperature. The constructor gives flowchecks an
 * empty HashSet, so rows can be added to a new instance before it is saved.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;
    
    public partial class calcondition
    {
        public calcondition()
        {
            this.flowchecks = new HashSet<flowcheck>();
        }
    
        public int CalConID { get; set; }
        public Nullable<float> RefPressure { get; set; }
        public Nullable<float> RefTemperature { get; set; }
    
        public virtual ICollection<flowcheck> flowchecks { get; set; }
    }
}
