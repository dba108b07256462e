/*
 * Standalone entity with no navigation properties: a name plus numeric values that are all
 * nullable, so a reader must handle each missing value separately.
 */
namespace VA5xxDatabase
{
    using System;
    
    public partial class customgas1
    {
        public int CustomGasId { get; set; }
        public string Name { get; set; }
        public Nullable<float> RS { get; set; }
        public Nullable<float> Rho { get; set; }
        public Nullable<float> Nusselt { get; set; }
        public Nullable<float> Faktor { get; set; }
        public Nullable<float> Offset { get; set; }
        public Nullable<float> HeatRating { get; set; }
    }
}
