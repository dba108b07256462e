/*
 * Holds one device's calibration record (a serial number, a supply value and three sets of
 * coefficients), converts it to and from a flat array of 16-bit words, and fills it from a JSON
 * file. ToModbus and FromModbus walk the same fixed order: serial, supply, line-pressure,
 * pressure, then temperature. Each 32-bit value takes two words, with its bytes swapped inside
 * each word by BigLittleEndianCorrection. The two methods therefore round-trip only while the
 * collections keep the same item counts. Serialization and JSON import only overwrite coefficients
 * of items that already exist; they never add or remove items. Every property raises a change
 * notification for data binding.
 */
using MvvmFoundation.Wpf;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace VA_Common.Data
{
    public class CMM500SpecificData : ObservableObject
    {
        #region members


        /// <summary>
        /// Four items by default, each written as four floats (eight words). Assigning a collection
        /// of a different size through the setter changes how many words ToModbus writes and
        /// FromModbus expects.
        /// </summary>
        private ObservableCollection<TemperatureCoefItem> _TemperatureCoefficients;
        public ObservableCollection<TemperatureCoefItem> TemperatureCoefficients
        {
            get
            {
                return this._TemperatureCoefficients;
            }
            set
            {
                this._TemperatureCoefficients = value;
                this.RaisePropertyChanged(nameof(TemperatureCoefficients));
            }
        }

        private ObservableCollection<PressureCoefItem> _PressureCoefficients;
        public ObservableCollection<PressureCoefItem> PressureCoefficients
        {
            get
            {
                return this._PressureCoefficients;
            }
            set
            {
                this._PressureCoefficients = value;
                this.RaisePropertyChanged(nameof(PressureCoefficients));
            }
        }

        /// <summary>
        /// One item by default, written as two floats (four words).
        /// </summary>
        private ObservableCollection<LinePressureItem> _LinePressureCoefficients;
        public ObservableCollection<LinePressureItem> LinePressureCoefficients
        {
            get
            {
                return this._LinePressureCoefficients;
            }
            set
            {
                this._LinePressureCoefficients = value;
                this.RaisePropertyChanged(nameof(LinePressureCoefficients));
            }
        }


        /// <summary>
        /// The names a to d only label the items. The counts fixed here set the word layout: 2
        /// (serial) + 2 (supply) + 1×4 + 4×8 + 4×8 = 72 words.
        /// </summary>
        public CMM500SpecificData()
        {
            this._TemperatureCoefficients = new ObservableCollection<TemperatureCoefItem>()
                {
                new TemperatureCoefItem("a"),
                new TemperatureCoefItem("b"),
                new TemperatureCoefItem("c"),
                new TemperatureCoefItem("d"),
            };
            this._PressureCoefficients = new ObservableCollection<PressureCoefItem>()
            {
                  new PressureCoefItem("a"),
                  new PressureCoefItem("b"),
                  new PressureCoefItem("c"),
                  new PressureCoefItem("d"),
            };
            this._LinePressureCoefficients = new ObservableCollection<LinePressureItem>()
            {
                  new LinePressureItem("a"),
            };
        }


        /// <summary>
        /// Written as an unsigned 32-bit value over two words, ahead of every float.
        /// </summary>
        private UInt32 _SerialNumber;
        public UInt32 SerialNumber
        {
            get
            {
                return this._SerialNumber;
            }
            set
            {
                this._SerialNumber = value;
                this.RaisePropertyChanged(nameof(SerialNumber));
            }
        }

        private float _ElectricSupply;
        public float ElectricSupply
        {
            get
            {
                return this._ElectricSupply;
            }
            set
            {
                this._ElectricSupply = value;
                this.RaisePropertyChanged(nameof(ElectricSupply));
            }
        }
        #endregion 

        #region methods
        /// <summary>
        /// Overlays four bytes, two 16-bit halves, a 32-bit integer and a float on the same four
        /// bytes, so a value can be reinterpreted bit for bit with no numeric conversion.
        /// ushortVal0 covers bytes 0 and 1, and ushortVal1 covers bytes 2 and 3.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct FLOAT_UNION
        {
            [FieldOffset(0)]
            public byte b0;
            [FieldOffset(1)]
            public byte b1;
            [FieldOffset(2)]
            public byte b2;
            [FieldOffset(3)]
            public byte b3;
            #region
            [FieldOffset(0)]
            public UInt16 ushortVal0;
            [FieldOffset(2)]
            public UInt16 ushortVal1;
            #endregion
            [FieldOffset(0)]
            public UInt32 dwordVal;
            [FieldOffset(0)]
            public float floatVal;
        }

        /// <summary>
        /// Swaps the two bytes inside each 16-bit half and keeps the halves in place. Applying it
        /// twice gives back the input, so writes and reads share it. On a little-endian host,
        /// 0x12345678 is stored as 78 56 34 12 and becomes 56 78 12 34, so ushortVal0 reads 0x7856
        /// and ushortVal1 reads 0x3412.
        /// </summary>
        FLOAT_UNION BigLittleEndianCorrection(FLOAT_UNION data)
        {
            byte[] bs = new byte[4];
            bs[0] = data.b0;
            bs[1] = data.b1;
            bs[2] = data.b2;
            bs[3] = data.b3;
            //big little endian
            Array.Reverse(bs, 0, 2);
            Array.Reverse(bs, 2, 2);
            data.b0 = bs[0];
            data.b1 = bs[1];
            data.b2 = bs[2];
            data.b3 = bs[3];

            return data;
        }

        /// <summary>
        ///       UInt16 writes
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="index"></param>
        /// <param name="dat"></param>
        public void WrFloat(ref UInt16[] buf, ref int index, float dat)
        {
            // Stores the float's raw bits at index and index+1 and advances index by 2. If the
            // buffer is too short, the array access throws IndexOutOfRangeException.
            FLOAT_UNION temp = new FLOAT_UNION();
            temp.floatVal = dat;
            temp = BigLittleEndianCorrection(temp);
            buf[index++] = temp.ushortVal0;
            buf[index++] = temp.ushortVal1;
        }

        /// <summary>
        /// The inverse of WrFloat: it reads two words, undoes the byte swap, and returns the same
        /// bits as a float rather than a converted number.
        /// </summary>
        public float RdFloat(UInt16[] dat, ref int index)
        {
            FLOAT_UNION temp = new FLOAT_UNION();
            temp.ushortVal0 = dat[index++];
            temp.ushortVal1 = dat[index++];
            temp = BigLittleEndianCorrection(temp);
            return temp.floatVal;
        }

        /// <summary>
        /// Uses the same two-word layout as WrFloat, so 0x12345678 is written as 0x7856 followed by
        /// 0x3412 on a little-endian host.
        /// </summary>
        public void WrU32(ref UInt16[] buf, ref int index, UInt32 dat)
        {
            FLOAT_UNION temp = new FLOAT_UNION();
            temp.dwordVal = dat;
            temp = BigLittleEndianCorrection(temp);
            buf[index++] = temp.ushortVal0;
            buf[index++] = temp.ushortVal1;
        }

        public UInt32 RdU32(UInt16[] dat, ref int index)
        {
            FLOAT_UNION temp = new FLOAT_UNION();
            temp.ushortVal0 = dat[index++];
            temp.ushortVal1 = dat[index++];
            temp = BigLittleEndianCorrection(temp);
            return temp.dwordVal;
        }

        /// <summary>
        /// Fills data from index 0 in the fixed order and reads the backing fields, so no
        /// notifications fire. With the default counts it writes 72 words and leaves any later
        /// words unchanged.
        /// </summary>
        public void ToModbus(ref UInt16[] data)
        {
            int idx = 0;
            WrU32(ref data, ref idx, this._SerialNumber);
            WrFloat(ref data, ref idx, this._ElectricSupply);

            // Within each item the coefficients go in ascending order, C0 first; FromModbus reads
            // them back in the same order.
            foreach (var item in this._LinePressureCoefficients)
            {
                WrFloat(ref data, ref idx, item.C0);
                WrFloat(ref data, ref idx, item.C1);
            }

            foreach (var item in this._PressureCoefficients)
            {
                WrFloat(ref data, ref idx, item.C0);
                WrFloat(ref data, ref idx, item.C1);
                WrFloat(ref data, ref idx, item.C2);
                WrFloat(ref data, ref idx, item.C3);
            }

            foreach (var item in this._TemperatureCoefficients)
            {
                WrFloat(ref data, ref idx, item.C0);
                WrFloat(ref data, ref idx, item.C1);
                WrFloat(ref data, ref idx, item.C2);
                WrFloat(ref data, ref idx, item.C3);
            }
        }

        /// <summary>
        /// Must mirror ToModbus step for step, or every later value shifts by the misplaced words.
        /// Values go through the property setters, so bound views refresh after the read.
        /// </summary>
        public void FromModbus(ref UInt16[] data)
        {
            int idx = 0;
            this.SerialNumber = RdU32(data, ref idx);
            this.ElectricSupply = RdFloat(data, ref idx);

            foreach (var item in this._LinePressureCoefficients)
            {
                item.C0 = RdFloat(data, ref idx);
                item.C1 = RdFloat(data, ref idx);
            }

            foreach (var item in this._PressureCoefficients)
            {
                item.C0 = RdFloat(data, ref idx);
                item.C1 = RdFloat(data, ref idx);
                item.C2 = RdFloat(data, ref idx);
                item.C3 = RdFloat(data, ref idx);
            }

            foreach (var item in this._TemperatureCoefficients)
            {
                item.C0 = RdFloat(data, ref idx);
                item.C1 = RdFloat(data, ref idx);
                item.C2 = RdFloat(data, ref idx);
                item.C3 = RdFloat(data, ref idx);
            }
        }

        /// <summary>
        /// Parses the whole file and copies values into the existing items. A missing key, or an
        /// array shorter than the item count, makes the indexing throw, and any values already
        /// assigned before that point stay changed.
        /// </summary>
        public void ImportFromJson(string path)
        {
            using (System.IO.StreamReader file = System.IO.File.OpenText(path))
            using (Newtonsoft.Json.JsonTextReader reader = new Newtonsoft.Json.JsonTextReader(file))
            {
                // Fixing the culture keeps number parsing independent of the machine's regional
                // settings.
                reader.Culture = new System.Globalization.CultureInfo("en-US");
                Newtonsoft.Json.Linq.JObject root = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.Linq.JToken.ReadFrom(reader);

            //header serial  
                this.SerialNumber = root["header"]["serialNumber"].ToObject<uint>();     
            //header electricSupply  
                this.ElectricSupply = root["header"]["electricSupply"]["magnitude"].ToObject<float>(); 

            //pressure  
                Newtonsoft.Json.Linq.JToken pressureRows = root["compensationMethods"]["mathematicalModels"]["MM0338"]["parts"]["pressure"]["coefficients"];
            //temperature  
                Newtonsoft.Json.Linq.JToken temperatureRows = root["compensationMethods"]["mathematicalModels"]["MM0338"]["parts"]["temperature"]["coefficients"];
            //linePressureDependency  
                Newtonsoft.Json.Linq.JToken linePressureRows = root["compensationMethods"]["mathematicalModels"]["MM0338"]["parts"]["linePressureDependency"]["coefficients"];

                // Row i of the pressure matrix fills item i, with columns 0 to 3 going to C0 to
                // C3. Rows beyond the item count are ignored.
                int index = 0;
                foreach (var item in this._PressureCoefficients)
                {
                    item.C0 = pressureRows[index][0].ToObject<float>();
                    item.C1 = pressureRows[index][1].ToObject<float>();
                    item.C2 = pressureRows[index][2].ToObject<float>();
                    item.C3 = pressureRows[index][3].ToObject<float>();
                    index++;
                }
                index = 0;
                foreach (var item in this._TemperatureCoefficients)
                {
                    item.C0 = temperatureRows[index][0].ToObject<float>();
                    item.C1 = temperatureRows[index][1].ToObject<float>();
                    item.C2 = temperatureRows[index][2].ToObject<float>();
                    item.C3 = temperatureRows[index][3].ToObject<float>();
                    index++;
                }
                index = 0;
                // Line-pressure values are read down column 0: item i takes C0 from row i and C1
                // from row i+1, so the single default item uses rows 0 and 1.
                foreach (var item in this.LinePressureCoefficients)
                {
                    item.C0 = linePressureRows[index][0].ToObject<float>();
                    item.C1 = linePressureRows[index + 1][0].ToObject<float>();
                    index++;
                }
            }
        }
        #endregion
    }
}
