/*
 * Looks up default controller gains from a hardware version and a calibration code signature. It
 * writes them into the caller's settings and reports whether the pair was recognised.
 */
using System;

namespace VA_Common.Data
{
    public static class VA5xxPID
    {
        /// <summary>
        /// Get the default PID settings of the VAxxx mass flow controller as a function of its calibration
        /// </summary>
        /// <param name="HwVers">Hardware version</param>
        /// <param name="u32CodeSig">MFC calibration code</param>
        /// <param name="pid">Variable that stores the default PID settings</param>
        /// <returns></returns>
        public static bool GetPID(int HwVers,UInt32 u32CodeSig, ref VA500_ModbusLib.SCtrSettings pid)
        {
            // Stays true unless a default branch fires. On false, pid is left exactly as the
            // caller passed it.
            bool ret = true;

            // Versions 300 and above use a separate table. Codes such as 11111114 appear in both
            // tables with different gains, so the version check must come first.
            if (HwVers >= 300) // VA600
            {
                switch (u32CodeSig)
                {
                    // Two signatures share one gain set: P 15, I 33, D 0, dTH 20.
                    case 11111114:
                    case 78219978:
                        pid.P = 15;
                        pid.I = 33;
                        pid.D = 00;
                        pid.dTH = 20;
                        break;
                    case 44443343:
                    case 44444447:
                        pid.P = 5;
                        pid.I = 10;
                        pid.D = 00;
                        pid.dTH = 8;
                        break;
                    // Any other signature on this hardware is unrecognised.
                    default: ret = false;
                        break;
                }
            }
            else
            {
                switch (u32CodeSig)
                {
                    // Placing default first changes nothing in C#; a listed code still matches its
                    // own case.
                    default: ret = false;
                        break;
                    // Example: HwVers 250 with code 78219975 lands here and gives P 5, I 5, D 0,
                    // dTH 20, and the method returns true.
                    case 11111111:
                    case 11111114:
                    case 78219975:
                    case 78219978:
                    case 122664419:
                    case 145328839:
                    case 145328849:
                        pid.P = 5;
                        pid.I = 5;
                        pid.D = 0;
                        pid.dTH = 20;
                        break;
                    case 11101111:
                    case 145318849:
                        pid.P = 5;
                        pid.I = 5;
                        pid.D = 0;
                        pid.dTH = 10;
                        break;
                    case 44444444:
                    case 44444447:
                        pid.P = 40;
                        pid.I = 23;
                        pid.D = 15;
                        pid.dTH = 15;
                        break;
                    // The only entry with P above 100; it gets its own gain set with dTH 7.
                    case 44404444:
                        pid.P = 180;
                        pid.I = 27;
                        pid.D = 00;
                        pid.dTH = 7;
                        break;
                }
            }
            // The caller must check this result before trusting pid, since an unknown code leaves
            // pid unchanged.
            return ret;
        }
    }
}
