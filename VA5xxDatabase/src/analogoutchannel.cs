/*
 * Entity row with three required int ids beside the virtual navigation properties extremevalue,
 * tester and va5xx, plus a nullable date and nullable numeric values. Because the navigation
 * properties are virtual, Entity Framework can load the related rows on access.
 */
namespace VA5xxDatabase
{
    using System;
    
    public partial class analogoutchannel
    {
        public int AnalogOutChannelId { get; set; }
        public int VA5xx_ProductionNumber { get; set; }
        public int tester_TesterId { get; set; }
        public int ExtremeValues_ExtremeValuesID { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<int> Number { get; set; }
        /// <summary>
        /// Each of these values may be null. extremevalue has Min/Max fields named after them, such
        /// as AnaCalLowMin and AnaCheckHighMax, and its IsInLimit returns null for a missing value.
        /// </summary>
        public Nullable<float> CalValLow { get; set; }
        public Nullable<float> CalValHigh { get; set; }
        public Nullable<float> CheckLow { get; set; }
        public Nullable<float> checkHigh { get; set; }
        public Nullable<float> InTheLoopIcheck { get; set; }
    
        public virtual extremevalue extremevalue { get; set; }
        public virtual tester tester { get; set; }
        public virtual va5xx va5xx { get; set; }
    }
}
