/*
 * Entity for one check record. It has required production, tester and CalConID ids, optional text,
 * version and numeric fields, and navigation properties to calcondition, gastable, tester, va5xx
 * and three collections. The constructor starts flowcalibrations, flowcheckpnts and messwerts as
 * empty HashSets, so rows can be attached to a new check before saving. calcondition has its own
 * flowchecks collection of this type.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;
    
    public partial class flowcheck
    {
        public flowcheck()
        {
            this.flowcalibrations = new HashSet<flowcalibration>();
            this.flowcheckpnts = new HashSet<flowcheckpnt>();
            this.messwerts = new HashSet<messwert>();
        }
    
        public int CheckId { get; set; }
        public int ProductionNumber { get; set; }
        public int TesterId { get; set; }
        public string SwVers { get; set; }
        public string HwVers { get; set; }
        public string NormCurveVersion { get; set; }
        public int CalConID { get; set; }
        public Nullable<int> GasIdx { get; set; }
        public Nullable<int> GasTableIdx { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        /// <summary>
        /// CheckState is a nullable bool, so it can be true, false or null, and code that reads it
        /// must handle null.
        /// </summary>
        public Nullable<bool> CheckState { get; set; }
        public string Comment { get; set; }
        public string CalSystem { get; set; }
        public string VersionAbgl { get; set; }
        public string Messstrecke { get; set; }
        public string SensorIdx { get; set; }
        public Nullable<float> Diameter { get; set; }
        public string Error { get; set; }
        public string E_ERR { get; set; }
        public string Zertinr { get; set; }
        public Nullable<System.DateTime> Zertidate { get; set; }
        /// <summary>
        /// The PID and serial values are nullable longs, so each one can be missing independently.
        /// </summary>
        public Nullable<long> PID_P { get; set; }
        public Nullable<long> PID_I { get; set; }
        public Nullable<long> PID_D { get; set; }
        public Nullable<long> PID_dTH { get; set; }
        public Nullable<long> ExtSensSerial { get; set; }
        public string ExtSensSwVers { get; set; }
        public string ExtSensHwVers { get; set; }
        public Nullable<long> ThirdPartySensSerial { get; set; }
        public Nullable<long> KellerSensSerial { get; set; }
        public Nullable<byte> PrecisionIdx { get; set; }
    
        public virtual calcondition calcondition { get; set; }
        public virtual ICollection<flowcalibration> flowcalibrations { get; set; }
        public virtual gastable gastable { get; set; }
        public virtual tester tester { get; set; }
        public virtual va5xx va5xx { get; set; }
        public virtual ICollection<flowcheckpnt> flowcheckpnts { get; set; }
        public virtual ICollection<messwert> messwerts { get; set; }
    }
}
