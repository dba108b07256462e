/*
 * Holds one indexed value and unit entry whose MBusId and mbu property tie it to its parent mbu.
 */
namespace VA5xxDatabase
{
    using System;

    public partial class mbusvalue
    {
        public int MBusValueId { get; set; }
        public int MBusId { get; set; }
        public Nullable<int> Idx { get; set; }
        public Nullable<int> Value { get; set; }
        public Nullable<int> Unit { get; set; }
    
        public virtual mbu mbu { get; set; }
    }
}
