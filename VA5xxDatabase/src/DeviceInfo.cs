/*
 * Holds one string, sTest, set by the constructor and still writable.
 */
using System;

namespace VA5xxDatabase
{
    public class DeviceInfo
    {
        public String sTest { get; set; }
        public DeviceInfo(String s1)
        {
            sTest = s1;
        }

    }
}
