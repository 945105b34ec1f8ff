/*
 * Relay normal modes, which the type converter shows by their localized display names; Unknown is
 * the default zero value.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using RelaysResources = ch.AlraBex.Lantaria.Localization.Packages.Common.Relays;

namespace ch.AlraBex.Lantaria.Common.Configuration.Relays
{
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum RelayNormalMode
    {
        [LocalizedDisplayName(typeof(RelaysResources), nameof(RelaysResources.RelayNormalModeUnknown))]
        Unknown,

        [LocalizedDisplayName(typeof(RelaysResources), nameof(RelaysResources.NormallyEnergized))]
        NormallyEnergized,

        [LocalizedDisplayName(typeof(RelaysResources), nameof(RelaysResources.NormallyDeEnergized))]
        NormallyDeEnergized,

        /// <summary>
        /// EnergizeOnLevel is the only member with no localized display name attribute.
        /// </summary>
        EnergizeOnLevel
    }
}
