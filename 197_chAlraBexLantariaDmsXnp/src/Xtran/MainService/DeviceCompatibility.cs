using System;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService
{
    /// <summary>
    /// This class handles the compatibilty between the device (Xtran) and LANTARIA.
    /// </summary>
    public class DeviceCompatibility
    {
        /// <summary>
        /// read back version 6.0 and up.
        /// </summary>
        public const UInt32 MIN_COMPATIBLE_CONFIGURATION_READBACK_VERSION_NUMBER = 6;

        /// <summary>
        /// Xtran versions are accepted only within MIN..MAX inclusive, and both are 26, so exactly
        /// one version is accepted.
        /// </summary>
        public const UInt32 MIN_COMPATIBLE_VERSION_NUMBER = 26;

        public const UInt32 MAX_COMPATIBLE_VERSION_NUMBER = 26;
    }
}
