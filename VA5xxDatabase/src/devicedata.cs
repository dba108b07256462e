/*
 * Entity holding device identity and version text, with no navigation properties. Only
 * ProductionNumber and ProductionDate are non-nullable value types; every string may be null.
 * MacAdr is a single nullable decimal, unlike the six MacByte columns of ethernet, and Defect is a
 * nullable bool that can be true, false or null.
 */
namespace VA5xxDatabase
{
    using System;
    
    public partial class devicedata
    {
        public string SerialNo { get; set; }
        public string SerialNo_OEM { get; set; }
        public int ProductionNumber { get; set; }
        public string PartNo { get; set; }
        public string PartNo_OEM { get; set; }
        public string VariantNo { get; set; }
        public string SwVers { get; set; }
        public string SensorName { get; set; }
        public string SensorTypeID { get; set; }
        public System.DateTime ProductionDate { get; set; }
        public Nullable<decimal> MacAdr { get; set; }
        public string Version { get; set; }
        public string Atex { get; set; }
        public string Comment { get; set; }
        public string Error { get; set; }
        public Nullable<bool> Defect { get; set; }
        public string Txt1 { get; set; }
        public string Txt2 { get; set; }
        public string Txt3 { get; set; }
        public string VersionName { get; set; }
        public string CalSystem { get; set; }
    }
}
