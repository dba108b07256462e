using System;

namespace VA500_ModbusLib
{
    /// <summary>
    /// Controller settings block at MOD_ADR_CTRSETTINGS: four 16-bit registers.
    /// </summary>
    public struct SCtrSettings
    {
        public UInt16 P;
        public UInt16 I;
        public UInt16 D;
        public UInt16 dTH;
    }
}
