/*
 * Holds one saved settings record for a device production number: bus parameters, display options,
 * units, gas and pressure values, outputs, two analog channels, identity strings and counters,
 * plus seven navigation properties to related entities. Several settings can share a
 * ProductionNumber, and GetSettings picks the one with the highest SettingsID. Unlike most lookups
 * in this namespace it builds its own DatabaseController instead of taking one, so callers cannot
 * share its context.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Core.Objects;
    using System.Linq;

    public partial class setting
    {
        /// <summary>
        /// Sorting by SettingsID descending before FirstOrDefault returns the largest id for that
        /// production number; with rows 12 and 40 for production 7, GetSettings(7) returns row 40,
        /// and it returns null when production 7 has no rows.
        /// </summary>
        public static setting GetSettings(int ProdID)
        {
            // The new DatabaseController is the one that loads the result, so the returned setting
            // comes from a context separate from any the caller holds.
            var Linq = from dev in new DatabaseController().database.settings
                       where dev.ProductionNumber == ProdID
                       orderby dev.SettingsID descending
                       select dev;
            return Linq.FirstOrDefault();
        }

        public int SettingsID { get; set; }
        public int ProductionNumber { get; set; }
        public int TesterId { get; set; }
        /// <summary>
        /// Date is a plain DateTime, unlike the nullable dates elsewhere, so every setting carries
        /// a value; one never assigned keeps DateTime's default.
        /// </summary>
        public System.DateTime Date { get; set; }
        public Nullable<int> MbId { get; set; }
        public Nullable<int> MbBaudrate { get; set; }
        public Nullable<int> MbParity { get; set; }
        public Nullable<int> MbStopBit { get; set; }
        public Nullable<int> MbDataBit { get; set; }
        public Nullable<int> MbWordOrder { get; set; }
        public Nullable<int> ViewingAngle { get; set; }
        public Nullable<int> Bl_Brightness { get; set; }
        public Nullable<bool> LCDDim { get; set; }
        public Nullable<bool> KeyLock { get; set; }
        public Nullable<int> LCDTimeOut { get; set; }
        public Nullable<int> Language { get; set; }
        public string Location { get; set; }
        public Nullable<int> GasIndex { get; set; }
        public Nullable<int> GasSubType { get; set; }
        public Nullable<int> UnitLength { get; set; }
        public Nullable<int> UnitFlow { get; set; }
        public Nullable<int> UnitVelocity { get; set; }
        public Nullable<int> UnitConsumption { get; set; }
        public Nullable<int> UnitTemperature { get; set; }
        public Nullable<int> UnitPressure { get; set; }
        public Nullable<float> Diameter { get; set; }
        public Nullable<float> RefTemperature { get; set; }
        public Nullable<float> RefPressure { get; set; }
        public Nullable<float> SystemPressure { get; set; }
        public Nullable<float> ZeroPoint { get; set; }
        public Nullable<float> MinSpeed { get; set; }
        public Nullable<float> LowPassFilterTime { get; set; }
        public Nullable<int> AVTime { get; set; }
        public Nullable<float> GasOffset { get; set; }
        public Nullable<float> GasFactor { get; set; }
        public Nullable<float> TempOffset { get; set; }
        public Nullable<float> PressureOffset { get; set; }
        public Nullable<float> PressureOffsetUser { get; set; }
        public Nullable<int> PressCheck_ID { get; set; }
        public Nullable<float> PwrZP { get; set; }
        public Nullable<float> HeatRating { get; set; }
        /// <summary>
        /// OptionBoard here is a nullable int, not a link to the optionboard class; the navigation
        /// properties are only the seven below.
        /// </summary>
        public Nullable<int> OptionBoard { get; set; }
        public Nullable<int> OptionSW { get; set; }
        public Nullable<int> MainRelayMode { get; set; }
        public Nullable<int> UnitPuls { get; set; }
        public Nullable<float> PulsValue { get; set; }
        public Nullable<int> PlsPolarity { get; set; }
        public Nullable<int> UnitAlarm { get; set; }
        public Nullable<float> AlarmValue { get; set; }
        public Nullable<float> AlarmHysteresis { get; set; }
        public Nullable<int> AlarmLim { get; set; }
        public Nullable<int> noCh { get; set; }
        /// <summary>
        /// Each of the two analog channels uses the same five fields, Value, Unit, ManRange,
        /// Scaling4mA and Scaling20mA, under the AnalogCh1 or AnalogCh2 prefix.
        /// </summary>
        public Nullable<int> AnalogCh1Value { get; set; }
        public Nullable<int> AnalogCh1Unit { get; set; }
        public Nullable<bool> AnalogCh1ManRange { get; set; }
        public Nullable<float> AnalogCh1Scaling4mA { get; set; }
        public Nullable<float> AnalogCh1Scaling20mA { get; set; }
        public Nullable<int> AnalogCh2Value { get; set; }
        public Nullable<int> AnalogCh2Unit { get; set; }
        public Nullable<bool> AnalogCh2ManRange { get; set; }
        public Nullable<float> AnalogCh2Scaling4mA { get; set; }
        public Nullable<float> AnalogCh2Scaling20mA { get; set; }
        public Nullable<int> AnalogError { get; set; }
        public string Comment { get; set; }
        public Nullable<bool> CounterLock { get; set; }
        public Nullable<bool> DiameterLock { get; set; }
        public Nullable<bool> RefConLock { get; set; }
        public Nullable<int> Precision { get; set; }
        public Nullable<bool> PrecisionZerti { get; set; }
        public Nullable<float> MaxPressure { get; set; }
        public Nullable<float> MaxTemp { get; set; }
        public Nullable<int> GasSage { get; set; }
        public Nullable<bool> RealGas { get; set; }
        public Nullable<int> CustomGas { get; set; }
        public Nullable<bool> Display { get; set; }
        public Nullable<int> ThreadTyp { get; set; }
        public Nullable<int> Permission { get; set; }
        public Nullable<int> Typ { get; set; }
        public string SensorName { get; set; }
        public string PartNo { get; set; }
        public string VariantNo { get; set; }
        public string OrderNo { get; set; }
        public string Version { get; set; }
        public Nullable<int> MBus_ID { get; set; }
        public string SwVers { get; set; }
        public string HwVers { get; set; }
        /// <summary>
        /// The two consumption totals are doubles, and the counters, PID values and serials are
        /// longs, wider than the float and int types used for the other numbers.
        /// </summary>
        public Nullable<double> Consumption { get; set; }
        public Nullable<double> ConsumptionL { get; set; }
        public Nullable<long> RunTimeCounter { get; set; }
        public Nullable<int> ProfiDpBus_ID { get; set; }
        public Nullable<int> Ethernet_ID { get; set; }
        public Nullable<float> MaxSpeed { get; set; }
        public Nullable<float> MaxFlow { get; set; }
        public string VATest_Typ { get; set; }
        public Nullable<long> PID_P { get; set; }
        public Nullable<long> PID_I { get; set; }
        public Nullable<long> PID_D { get; set; }
        public Nullable<long> PID_dTH { get; set; }
        public Nullable<long> ExtSensSerial { get; set; }
        public string ExtSensSwVers { get; set; }
        public string ExtSensHwVers { get; set; }
        public Nullable<long> ThirdPartySensSerial { get; set; }
        public Nullable<long> KellerSensSerial { get; set; }

        /// <summary>
        /// The gastable, mbu and tester types each hold a collection of setting, and this class has
        /// a property of each of those types.
        /// </summary>
        public virtual ethernet ethernet { get; set; }
        public virtual gastable gastable { get; set; }
        public virtual mbu mbu { get; set; }
        public virtual presscheck presscheck { get; set; }
        public virtual profidpbu profidpbu { get; set; }
        public virtual tester tester { get; set; }
        public virtual va5xx va5xx { get; set; }
    }

}
