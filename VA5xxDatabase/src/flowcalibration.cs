/*
 * Entity for one calibration record. It has required ids, a required Date, optional values and
 * text, and navigation properties to flowcheck1, tester, va5xx and the calpnts and messwerts
 * collections. The constructor sets both collections to empty HashSets, so points can be added to
 * a new record before it is saved. Because the navigation properties are virtual, Entity Framework
 * can substitute proxies that load related rows on access.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;
    
    public partial class flowcalibration
    {
        public flowcalibration()
        {
            this.calpnts = new HashSet<calpnt>();
            this.messwerts = new HashSet<messwert>();
        }
    
        public int CalibrationID { get; set; }
        public int ProductionNumber { get; set; }
        public int TesterId { get; set; }
        /// <summary>
        /// The int column FlowCheck and the navigation property flowcheck1 differ only by case and
        /// the trailing 1, so take care not to confuse them.
        /// </summary>
        public int FlowCheck { get; set; }
        public System.DateTime Date { get; set; }
        public Nullable<System.DateTime> Next { get; set; }
        public Nullable<int> Index { get; set; }
        public Nullable<float> AmbientCalVal { get; set; }
        public Nullable<float> HeatCalVal { get; set; }
        public Nullable<float> DirectionCalVal { get; set; }
        public Nullable<float> Diameter { get; set; }
        public Nullable<float> Pressure { get; set; }
        public Nullable<float> Temperature { get; set; }
        public Nullable<float> PCBTemp { get; set; }
        public Nullable<float> Nusselt { get; set; }
        public Nullable<bool> LockState { get; set; }
        public string Comment { get; set; }
        public string CalSystem { get; set; }
        public string VersionAbgl { get; set; }
        public string Messstrecke { get; set; }
        public string SensorIdx { get; set; }
        public Nullable<long> CalType { get; set; }
        public Nullable<byte> PrecisionIdx { get; set; }
        public Nullable<float> MaxSpeed { get; set; }
        public string Error { get; set; }
        public string E_ERR { get; set; }
        public Nullable<float> KFaktor { get; set; }
    
        public virtual ICollection<calpnt> calpnts { get; set; }
        public virtual flowcheck flowcheck1 { get; set; }
        public virtual tester tester { get; set; }
        public virtual va5xx va5xx { get; set; }
        public virtual ICollection<messwert> messwerts { get; set; }
    }
}
