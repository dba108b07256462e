/*
 * Dated certificate entry tied to a reference through RefId. UsedFrom and UsedUntil bound an
 * optional period of use.
 */
namespace VA5xxDatabase
{
    using System;

    public class refcal
    {
        public int RefCalId { get; set; }
        public int RefId { get; set; }
        public string ZertiNr { get; set; }
        public Nullable<System.DateTime> ZertiDate { get; set; }
        public Nullable<System.DateTime> UsedFrom { get; set; }
        public Nullable<System.DateTime> UsedUntil { get; set; }
        public string Description { get; set; }
    
        public virtual reference reference { get; set; }
    }
}
