using MvvmFoundation.Wpf;

namespace VA_Common.Data
{

    /// <summary>
    /// Option flags are single bits and can be combined with OR. For example, Opt_ETH | Opt_MBus =
    /// 0x06.
    /// </summary>
    public class VA5xxOption : ObservableObject
    {
    public const byte Opt_4_20  = 0x01; //!< 4-20mA output option bitmask
    public const byte Opt_ETH   = 0x02; //!< Eth option bitmask
    public const byte Opt_MBus  = 0x04; //!< modubs option bitmask
    public const byte Opt_Profi = 0x08; //!< profibus option bitmask

        public VA5xxOption()
        {
        }
    }
}
