/*
 * Entity row holding nullable measurement values and a CalRef string, with a required
 * CalibrationID next to the flowcalibration navigation property. flowcheckpnt carries the same
 * HeatPwr, Dir, AdcDir, CalRef, PressDelta and SpecialTest columns.
 */
namespace VA5xxDatabase
{
    using System;
    
    public partial class calpnt
    {
        public int CalPointID { get; set; }
        public int CalibrationID { get; set; }
        public Nullable<float> velocity { get; set; }
        public Nullable<float> HeatPwr { get; set; }
        public Nullable<float> Dir { get; set; }
        public Nullable<float> AdcDir { get; set; }
        public string CalRef { get; set; }
        public Nullable<float> PressDelta { get; set; }
        public Nullable<float> SpecialTest { get; set; }
        public Nullable<float> SpecialTest2 { get; set; }
        public Nullable<float> SpecialTest3 { get; set; }
        public Nullable<float> SpecialTest4 { get; set; }
    
        public virtual flowcalibration flowcalibration { get; set; }
    }
}
