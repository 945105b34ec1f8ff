using Lantaria.Melnotec;

namespace Lantaria.Torleto.Xnp
{
    /// <summary>
    /// Codes are 16-bit unsigned, so new ones must fit 0 to 65535. Explicit values keep each code
    /// fixed if members are reordered.
    /// </summary>
    internal enum CardCommand : ushort
    {
        /// <summary>
        ///     Get the version information of opucard
        /// </summary>
        GetCardVersions = 1,

        /// <summary>
        ///     Get the device ip configuration
        /// </summary>
        GetIpConfiguration = 3,

        /// <summary>
        ///     Set the device ip configuration
        /// </summary>
        SetIpConfiguration = 4,

        /// <summary>
        ///     Get the device ntp configuration
        /// </summary>
        GetNtpConfiguration = 5,

        /// <summary>
        ///     Set the device ntp configuration
        /// </summary>
        SetNtpConfiguration = 6,

        /// <summary>
        ///     Upload the firmware
        /// </summary>
        UploadFirmware = 7,

        /// <summary>
        ///     Upload the firmware and upgrade
        /// </summary>
        UploadFirmwareAndUpgrade = 8,

        /// <summary>
        ///     Reboot the card
        /// </summary>
        RebootCard = 9
    }

    /// <summary>
    /// Assigning this struct copies both fields, so editing a copy leaves the source unchanged. The
    /// default holds 0 and 0.
    /// </summary>
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
