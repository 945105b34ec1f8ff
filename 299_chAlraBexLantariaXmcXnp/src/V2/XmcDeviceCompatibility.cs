namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    /// <summary>A device compatibility informations.</summary>
    public class XmcDeviceCompatibility
    {
        /// <summary> The minimum compatible version number.</summary>
        public const uint MIN_COMPATIBLE_VERSION_NUMBER = 2;

        /// <summary> The maximum compatible version number.</summary>
        public const uint MAX_COMPATIBLE_VERSION_NUMBER = 2;
    }
}
