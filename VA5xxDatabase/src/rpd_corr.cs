/*
 * Flat row keyed by idrpd with a timestamp, three text labels and nullable Pressure, Qb,
 * Correction and tol_abs values; it has no navigation properties.
 */
namespace VA5xxDatabase
{
    using System;
    
    public partial class rpd_corr
    {
        public int idrpd { get; set; }
        public Nullable<System.DateTime> time { get; set; }
        public string CalSystem { get; set; }
        public string Messstrecke { get; set; }
        public string CalRef { get; set; }
        public Nullable<float> Pressure { get; set; }
        public Nullable<float> Qb { get; set; }
        public Nullable<float> Correction { get; set; }
        public Nullable<float> tol_abs { get; set; }
    }
}
