/*
 * Gives names to numeric Mpc4g2 device type codes. Each name is tied to an entry in the
 * localization DeviceType resources, and the alias below makes DeviceType refer to that class and
 * not to this enum.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Firmware
{
    using DeviceType = ch.AlraBex.Lantaria.Localization.DeviceType;

    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum Mpc4g2DeviceType
    {
        /// <summary>
        /// Unknown is -1, not 0, so default(Mpc4g2DeviceType) is Mpc4g2Sil. A code outside -1, 0,
        /// 2, 10, 15, 18 and 19 still casts but matches no member.
        /// </summary>
        [LocalizedDisplayName(typeof(DeviceType), nameof(DeviceType.Unknown))]
        Unknown = -1,

        [LocalizedDisplayName(typeof(DeviceType), nameof(DeviceType.Mpc4g2SilDevice))]
        Mpc4g2Sil = 0,

        [LocalizedDisplayName(typeof(DeviceType), nameof(DeviceType.Mpc4g2StandardDevice))]
        Mpc4g2Standard = 2,

        [LocalizedDisplayName(typeof(DeviceType), nameof(DeviceType.Mpc4g2SilRecovery))]
        Mpc4g2SilRecovery = 10,

        [LocalizedDisplayName(typeof(DeviceType), nameof(DeviceType.Mpc4g2StandardRecovery))]
        Mpc4g2StandardRecovery = 15,

        [LocalizedDisplayName(typeof(DeviceType), nameof(DeviceType.Mpc4g2ProtectionTest))]
        Mpc4g2ProtectionTest = 18,

        [LocalizedDisplayName(typeof(DeviceType), nameof(DeviceType.Mpc4g2Monitoring))]
        Mpc4g2Monitoring = 19,
    }
}
