/*
 * Lists the scopes a generic logging rule can have. The type converter shows each value by its
 * localized display name.
 */
using System.ComponentModel;

using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule;

[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum GenericLoggingRuleScope
{
    /// <summary>
    /// Unknown is 0, which is the enum's default value, and unlike the other values it carries no
    /// display name attribute.
    /// </summary>
    Unknown = 0,

    [LocalizedDisplayName(typeof(Base), nameof(Base.Measurement))]
    Measurement = 1,

    [LocalizedDisplayName(typeof(Base), nameof(Base.Channel))]
    Channel = 2,

    /// <summary>
    /// Machine and machine train take their display names from a different localization resource
    /// than measurement and channel.
    /// </summary>
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery), nameof(ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery.Machine))]
    Machine = 3,

    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery), nameof(ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery.MachineTrain))]
    MachineTrain = 4,
}
