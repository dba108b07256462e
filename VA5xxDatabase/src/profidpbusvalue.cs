/*
 * Child row whose ProfiDpBusId holds its parent's key, with profidpbu navigating back; Idx, Value
 * and Unit are nullable.
 */
namespace VA5xxDatabase
{
    using System;
    
    public partial class profidpbusvalue
    {
        public int ProfiDpValueId { get; set; }
        public int ProfiDpBusId { get; set; }
        public Nullable<int> Idx { get; set; }
        public Nullable<int> Value { get; set; }
        public Nullable<int> Unit { get; set; }
    
        public virtual profidpbu profidpbu { get; set; }
    }
}
