/*
 * Unit tests for the device library. They cover RS-485 defaults and reset, packing a calibration
 * data object into Modbus words and back, and reading that object from JSON. They also cover PID
 * lookup by hardware and code, correction-curve lookup, and test-state and limit rules. The CMM500
 * tests build one sample object whose coefficients all differ, so any misplaced or wrongly swapped
 * word changes a compared value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VA500_ModbusLib;
using VA5xxDatabase;
using VA_Common.Data;
using Xunit;

namespace Backend.Tests
{
    public class Rs485SettingTests
    {
        static void AssertDefaults(Rs485Setting s)
        {
            // Both sides are boxed object arrays, so an element's type is part of the equality
            // check: a byte 1 does not equal an int 1, and ByteOrder must be compared as a UInt16.
            Assert.Equal(new object[] { (byte)1, (byte)4, (byte)0, (byte)1, (byte)1, (UInt16)0xABCD },
                new object[] { s.ID, s.Baud, s.Stop, s.Par, s.Term, s.ByteOrder });
        }

        [Fact]
        public void NewObjectAndInitGiveFactoryDefaults()
        {
            var s = new Rs485Setting();
            AssertDefaults(s);
            // Every field is overwritten with 9 first, so the second check proves Init resets each
            // field rather than leaving a fresh object untouched.
            s.ID = 9; s.Baud = 9; s.Stop = 9; s.Par = 9; s.Term = 9; s.ByteOrder = 9;
            s.Init();
            AssertDefaults(s);
        }
    }

    public class CMM500SpecificDataTests
    {
        /// <summary>
        /// Exchanges the two bytes of a word, so 0x3344 becomes 0x4433.
        /// </summary>
        static ushort Swap(ushort w) => (ushort)((w << 8) | (w >> 8));
        /// <summary>
        /// Splits 32 bits into two words, low half first, each byte-swapped: 0x11223344 gives
        /// 0x4433 then 0x2211, which the first packing assertion expects.
        /// </summary>
        static IEnumerable<ushort> Words(uint bits) => new[] { Swap((ushort)bits), Swap((ushort)(bits >> 16)) };
        static IEnumerable<ushort> Words(float f) => Words(BitConverter.SingleToUInt32Bits(f));

        static CMM500SpecificData Sample()
        {
            var d = new CMM500SpecificData { SerialNumber = 0x11223344, ElectricSupply = 24.5f };
            d.LinePressureCoefficients[0].C0 = 0.5f;
            d.LinePressureCoefficients[0].C1 = -1.25f;
            float v = 1;
            // A running counter gives every coefficient its own value: the pressure sets get 1, 2,
            // 3 and so on, and the temperature sets continue with negated values.
            foreach (var p in d.PressureCoefficients) { p.C0 = v++; p.C1 = v++; p.C2 = v++; p.C3 = v++; }
            foreach (var t in d.TemperatureCoefficients) { t.C0 = -v++; t.C1 = -v++; t.C2 = -v++; t.C3 = -v++; }
            return d;
        }

        /// <summary>
        /// Flattens the floats in the order the 72-word layout expects after the serial number:
        /// supply, two line-pressure coefficients, then four per pressure set and four per
        /// temperature set. That is 35 floats of two words each, after the two serial words.
        /// </summary>
        static float[] Values(CMM500SpecificData d) =>
            new[] { d.ElectricSupply, d.LinePressureCoefficients[0].C0, d.LinePressureCoefficients[0].C1 }
            .Concat(d.PressureCoefficients.SelectMany(p => new[] { p.C0, p.C1, p.C2, p.C3 }))
            .Concat(d.TemperatureCoefficients.SelectMany(t => new[] { t.C0, t.C1, t.C2, t.C3 })).ToArray();

        [Fact]
        public void ToModbusPacksSeventyTwoSwappedWordsInOrder()
        {
            var d = Sample();
            var data = new ushort[72];
            d.ToModbus(ref data);
            Assert.Equal(new ushort[] { 0x4433, 0x2211 }, data.Take(2));
            // Each float is packed from its IEEE bit pattern, with the same low-word-first byte
            // swap as the serial number.
            Assert.Equal(Words(d.SerialNumber).Concat(Values(d).SelectMany(Words)), data);
        }

        [Fact]
        public void FromModbusRestoresEveryValueAndNotifies()
        {
            var source = Sample();
            var data = new ushort[72];
            source.ToModbus(ref data);
            var target = new CMM500SpecificData();
            var changed = new List<string>();
            // Only the parent and pressure set 3 are subscribed. The expected list therefore shows
            // that the parent raises events only for serial and supply, and that a coefficient set
            // raises one event for each of its four fields in order.
            target.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            target.PressureCoefficients[3].PropertyChanged += (s, e) => changed.Add("p3." + e.PropertyName);
            target.FromModbus(ref data);
            Assert.Equal(source.SerialNumber, target.SerialNumber);
            Assert.Equal(Values(source), Values(target));
            Assert.Equal(new[] { "SerialNumber", "ElectricSupply", "p3.C0", "p3.C1", "p3.C2", "p3.C3" }, changed);
        }

        /// <summary>
        /// The fifth pressure row and the second column of linePressureDependency are absent from
        /// the expected result: import takes four pressure rows and the first entry of each
        /// line-pressure row.
        /// </summary>
        const string Json = @"{ ""header"": { ""serialNumber"": 4711, ""electricSupply"": { ""magnitude"": 24.5 } },
  ""compensationMethods"": { ""mathematicalModels"": { ""MM0338"": { ""parts"": {
    ""pressure"": { ""coefficients"": [[1,2,3,4],[5,6,7,8],[9,10,11,12],[13,14,15,16],[99,99,99,99]] },
    ""temperature"": { ""coefficients"": [[-1,-2,-3,-4],[-5,-6,-7,-8],[-9,-10,-11,-12],[-13,-14,-15,-16]] },
    ""linePressureDependency"": { ""coefficients"": [[0.25,7],[0.75,8]] } } } } } }";

        [Fact]
        public void ImportFromJsonReadsSerialSupplyAndCoefficients()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Json);
            var d = new CMM500SpecificData();
            d.ImportFromJson(path);
            Assert.Equal(4711u, d.SerialNumber);
            Assert.Equal(24.5f, d.ElectricSupply);
            Assert.Equal(new[] { 24.5f, 0.25f, 0.75f }.Concat(Enumerable.Range(1, 16).Select(i => (float)i))
                .Concat(Enumerable.Range(1, 16).Select(i => (float)-i)), Values(d));
        }

        [Fact]
        public void ImportFromJsonWithoutAKeyThrows()
        {
            string path = Path.GetTempFileName();
            // Renaming one required key makes the import fail with a NullReferenceException, not a
            // dedicated error type.
            File.WriteAllText(path, Json.Replace("\"temperature\"", "\"temp\""));
            Assert.Throws<NullReferenceException>(() => new CMM500SpecificData().ImportFromJson(path));
        }
    }

    public class VA5xxPIDTests
    {
        /// <summary>
        /// Starts from 1, 2, 3, 4, so a lookup that finds nothing can be seen to leave the settings
        /// unchanged.
        /// </summary>
        static SCtrSettings Get(int hw, uint code, bool found)
        {
            var pid = new SCtrSettings { P = 1, I = 2, D = 3, dTH = 4 };
            Assert.Equal(found, VA5xxPID.GetPID(hw, code, ref pid));
            return pid;
        }

        [Fact]
        public void EachHardwareTableHasItsOwnValues()
        {
            Assert.Equal(new SCtrSettings { P = 5, I = 10, D = 0, dTH = 8 }, Get(300, 44443343, true));
            Assert.Equal(new SCtrSettings { P = 180, I = 27, D = 0, dTH = 7 }, Get(299, 44404444, true));
            // The same code gives different values under hardware 300 and 200, so the table is
            // chosen by hardware before the code is looked up.
            Assert.Equal(new SCtrSettings { P = 15, I = 33, D = 0, dTH = 20 }, Get(300, 11111114, true));
            Assert.Equal(new SCtrSettings { P = 5, I = 5, D = 0, dTH = 20 }, Get(200, 11111114, true));
        }

        [Fact]
        public void UnknownCodeLeavesSettingsAlone()
        {
            Assert.Equal(new SCtrSettings { P = 1, I = 2, D = 3, dTH = 4 }, Get(300, 12345, false));
            Assert.Equal(new SCtrSettings { P = 1, I = 2, D = 3, dTH = 4 }, Get(200, 44404443, false));
        }
    }

    public class CorrectionTests
    {
        [Fact]
        public void RpdCorrInterpolatesAndHoldsTheEnds()
        {
            // Null is passed for the three trailing arguments. An input between table points is
            // checked to four decimals, while inputs below and above the table give fixed end
            // values.
            Assert.Equal(0.00885, Correction.GetRpdCorr(0.2629905f, 0, null, null, null), 4);
            Assert.Equal(-0.00184804f, Correction.GetRpdCorr(0.1f, 0, null, null, null));
            Assert.Equal(0.997011f, Correction.GetRpdCorr(20f, 0, null, null, null));
        }

        [Fact]
        public void VenturiCorrInterpolatesItsOwnTable()
        {
            // Midway between two table inputs the result is checked to five decimals, and 60 lies
            // beyond the table and gives 0.
            Assert.Equal(-0.139196, Correction.GetVenturiCorr((7.32776f + 8.64324f) / 2, 0, null, null, null), 5);
            Assert.Equal(0.0, Correction.GetVenturiCorr(60f, 0, null, null, null));
        }
    }

    public class RuleTests
    {
        [Fact]
        public void TestStateFailsOnlyOnARecordedFailure()
        {
            // Checks that were never set do not fail the state; only a flag set to false does.
            Assert.True(new test().TestState);
            Assert.True(new test { Version = true, Relay = true }.TestState);
            Assert.False(new test { Version = true, Pressure = false }.TestState);
        }

        [Fact]
        public void LimitChecksAreInclusiveAndRejectNaNAndInfinity()
        {
            // A null value gives null instead of a pass or fail.
            Assert.Null(extremevalue.IsInLimit(null, 0, 1));
            Assert.True(extremevalue.IsInLimit(1f, 0, 1));
            Assert.True(extremevalue.IsInLimitMinMax(0f, 0, 1));
            Assert.False(extremevalue.IsInLimitMinMax(1.001f, 0, 1));
            Assert.False(extremevalue.IsInLimitMinMax(-0.001f, 0, 1));
            // Even with infinite bounds, NaN and both infinities are rejected, so the check is
            // more than a pair of comparisons.
            foreach (float bad in new[] { float.NaN, float.PositiveInfinity, float.NegativeInfinity })
                Assert.False(extremevalue.IsInLimitMinMax(bad, float.NegativeInfinity, float.PositiveInfinity));
            // Tolerance is inclusive at both ends: 10 ± 0.5 accepts 9.5 and 10.5 but not 10.6.
            Assert.True(extremevalue.IsInLimitTolerance(10.5f, 10, 0.5f));
            Assert.True(extremevalue.IsInLimitTolerance(9.5f, 10, 0.5f));
            Assert.False(extremevalue.IsInLimitTolerance(10.6f, 10, 0.5f));
        }
    }
}
