/*
 * Defines numeric codes for gas types and medium kinds; the class itself holds no state.
 */
using MvvmFoundation.Wpf;

namespace VA_Common.Data
{
    public class VA5xxGas : ObservableObject
    {
        /// <summary>
        /// The codes run from 0x00 to 0x0f with no gaps, and undef sits at 0x0e, just before NH3.
        /// </summary>
        public enum Gas
        {
            Air = 0x00,
            CO2 = 0x01,
            N2O = 0x02,
            N2 = 0x03,
            O2 = 0x04,
            NG = 0x05,
            Ar = 0x06,
            He = 0x07,
            H2 = 0x08,
            C3H8 = 0x09,
            CH4 = 0x0a,
            Biogas = 0x0b,
            Customgas = 0x0c,
            Custommix = 0x0d,
            undef = 0x0e,
            NH3 = 0x0f
        }

        public enum Medium
        {
            Gas = 0x00,
            Steam = 0x01,
            Liquid = 0x02
        }

        public VA5xxGas()
        {
        }
    }
}
