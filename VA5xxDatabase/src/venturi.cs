/*
 * Flat row with no navigation properties, keyed by id. It holds a timestamp, three text labels,
 * nullable Pressure, Qb, QbRef and Diff values and a gas name.
 */
namespace VA5xxDatabase
{
    using System;
    
    public partial class venturi
    {
        public int id { get; set; }
        public Nullable<System.DateTime> time { get; set; }
        public string CalSystem { get; set; }
        public string Messstrecke { get; set; }
        public string CalRef { get; set; }
        public Nullable<float> Pressure { get; set; }
        public Nullable<float> Qb { get; set; }
        public Nullable<float> QbRef { get; set; }
        public Nullable<float> Diff { get; set; }
        public string Gasname { get; set; }
    }
}
