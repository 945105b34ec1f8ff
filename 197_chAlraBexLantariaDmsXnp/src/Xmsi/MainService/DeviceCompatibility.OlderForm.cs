namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService
{
    /// <summary>
    /// Defines functions to check the compatibility of an instrument module.
    /// </summary>
    public class DeviceCompatibility
    {
        /// <summary>
        /// Minimum compatible configuration readback message version.
        /// </summary>
        public const uint MIN_COMPATIBLE_CONFIGURATION_READBACK_VERSION_NUMBER = 7;

        /// <summary>
        /// Minimum compatible version.
        /// </summary>
        public const uint MIN_COMPATIBLE_VERSION_NUMBER = 12;

        /// <summary>
        /// Maximum compatible version.
        /// </summary>
        public const uint MAX_COMPATIBLE_VERSION_NUMBER = 12;
    }
}
