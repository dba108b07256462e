/*
 * Data row keyed by RefId with name, type id and serial text, owning many flowcheckpnt and refcal
 * rows.
 */
namespace VA5xxDatabase
{
    using System.Collections.Generic;

    public class reference
    {
        /// <summary>
        /// Collections start empty so related rows can be added before saving.
        /// </summary>
        public reference()
        {
            this.flowcheckpnts = new HashSet<flowcheckpnt>();
            this.refcals = new HashSet<refcal>();
        }
    
        public int RefId { get; set; }
        public string Name { get; set; }
        public int TypId { get; set; }
        public string SerialNr { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<flowcheckpnt> flowcheckpnts { get; set; }
        public virtual ICollection<refcal> refcals { get; set; }
    }
}
