/*
 * Lists device types. Members take implicit values from 0 upward in declared order, ending with
 * UNKNOWN.
 */
namespace VA5xxDatabase
{
	public enum DeviceType
	{
		VA500,
		VA500B,
		VD500,
		VA520,
		VD520,
		VA521,
		VA520B,
        VA525,
        VA525P,
		VA540,
		VA542,
		VA550,
		VD550,
		VA570,
		VD570,
		VA500L,
		VA520L,
		VA550L,
		VA570L,
		VU570,
		VX570,
		KM_FA_T,
		KM_FA_P,
		UNKNOWN
	};
}
