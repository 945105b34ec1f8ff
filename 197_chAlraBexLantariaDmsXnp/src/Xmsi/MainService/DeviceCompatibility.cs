/*
 * Holds the Xmsi compatibility limits: minimum and maximum version numbers, a minimum
 * configuration read-back version, and firmware bounds per key.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService
{
    /// <summary>
    /// This class handles the compatibility between the device (XMSi) and LANTARIA.
    /// </summary>
    public class DeviceCompatibility
    {
        public const UInt32 MIN_COMPATIBLE_CONFIGURATION_READBACK_VERSION_NUMBER = 4;
        public const UInt32 MIN_COMPATIBLE_VERSION_NUMBER = 20;
        public const UInt32 MAX_COMPATIBLE_VERSION_NUMBER = 22;

        /// <summary>
        /// For keys 1, 2 and 3 the minimum and maximum entries are equal; for example, key 2 maps
        /// to 25200 in both tables.
        /// </summary>
        public static Dictionary<Int32, UInt32> MinCompatibleFirmware = 
            new Dictionary<int, uint> { { 1, 21527 }, { 2, 25200 }, { 3, 26820 } };
        public static Dictionary<Int32, UInt32> MaxCompatibleFirmware =
            new Dictionary<int, uint> { { 1, 21527 }, { 2, 25200 }, { 3, 26820 } };
    }
}
