/*
 * Holds one gastype record: an integer id, a name, three optional float values and a version
 * string, with no lookups and no links to other classes.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Core.Objects;

    public partial class gastype
    {
        public int GasTypeID { get; set; }
        public string GasName { get; set; }
        public Nullable<float> Dichte { get; set; }
        public Nullable<float> SpezGasconstant { get; set; }
        public Nullable<float> FaktorCompToAir { get; set; }
        public string NormCurveVersion { get; set; }
    }
}
