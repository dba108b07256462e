/*
 * Holds RS485 link settings as mutable properties; the constructor calls Init, so every new
 * instance starts with the defaults.
 */
using System;

namespace VA500_ModbusLib
{
    /// <summary>
    /// RS485 Setting
    /// </summary>
    public class Rs485Setting
    {
        public byte ID { get; set; }  // modbus address
        public byte Baud { get; set; }
        public byte Stop { get; set; }
        public byte Par { get; set; }
        public byte Term { get; set; }
        public UInt16 ByteOrder { get; set; }



        public Rs485Setting()
        {
            Init();
        }

        /// <summary>
        /// 将设置重置为默认值
        /// </summary>
        public void Init()
        {
            // Calling Init on an existing instance overwrites all six properties, so earlier
            // changes are lost.
            ID = 1;
            Baud = 4;
            Stop = 0;
            Par = 1;
            Term = 1;
            ByteOrder = 0XABCD;
        }
    }



}
