using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization.Common;

namespace ch.AlraBex.Lantaria.Units;

/// <summary>
/// Enumeration of the possible view direction when comparing view with turbo machinery
/// standards.
/// </summary>
[TypeConverter(typeof (EnumDisplayNameTypeConverter))]
public enum ViewDirection
{
    /// <summary>
    /// No information about the view direction, this must be discourage as it impede
    /// proper reporting.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// The view direction is from the driver machine to the driven machine.
    /// </summary>
    [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Common.ViewDirection), nameof (ch.AlraBex.Lantaria.Localization.Common.ViewDirection.DriverToDriven))]
    DriverToDriven,

    /// <summary>
    /// The view direction is from the driven machine to the driver machine.
    /// </summary>
    [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Common.ViewDirection), nameof (ch.AlraBex.Lantaria.Localization.Common.ViewDirection.DrivenToDriver))]
    DrivenToDriver
}
