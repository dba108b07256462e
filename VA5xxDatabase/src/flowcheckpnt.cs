/*
 * Entity row for one check point, with a required FlowCheck_CheckId and RefID beside the flowcheck
 * and reference navigation properties. It has no collections and therefore no constructor. Its
 * HeatPwr, Dir, AdcDir, CalRef, PressDelta and SpecialTest columns match those of calpnt.
 */
namespace VA5xxDatabase
{
    using System;
    
    public partial class flowcheckpnt
    {
        public int CheckPntID { get; set; }
        public int FlowCheck_CheckId { get; set; }
        public int RefID { get; set; }
        public Nullable<float> GasTempRef { get; set; }
        public Nullable<float> GasTempSensor { get; set; }
        public Nullable<float> ToleranceTemp { get; set; }
        public Nullable<float> FlowRef { get; set; }
        public Nullable<float> FlowSensor { get; set; }
        /// <summary>
        /// FlowDiff and VelocityDiff are stored columns, and nothing here derives them from the Ref
        /// and Sensor values. Whoever changes one of these values must keep the others consistent.
        /// </summary>
        public Nullable<float> FlowDiff { get; set; }
        public Nullable<float> FlowTolerance { get; set; }
        public Nullable<float> VelocityRef { get; set; }
        public Nullable<float> VelocitySensor { get; set; }
        public Nullable<float> VelocityDiff { get; set; }
        public Nullable<float> VelocityTolerance { get; set; }
        public Nullable<float> HeatPwr { get; set; }
        public Nullable<float> Dir { get; set; }
        public Nullable<float> AdcDir { get; set; }
        public Nullable<float> PressureRef { get; set; }
        public Nullable<float> Pressure { get; set; }
        public string CalRef { get; set; }
        public Nullable<bool> Result { get; set; }
        public Nullable<bool> Select { get; set; }
        public Nullable<float> PressDelta { get; set; }
        public Nullable<float> SpecialTest { get; set; }
        public Nullable<float> SpecialTest2 { get; set; }
        public Nullable<float> SpecialTest3 { get; set; }
        public Nullable<float> SpecialTest4 { get; set; }
    
        public virtual flowcheck flowcheck { get; set; }
        public virtual reference reference { get; set; }
    }
}
