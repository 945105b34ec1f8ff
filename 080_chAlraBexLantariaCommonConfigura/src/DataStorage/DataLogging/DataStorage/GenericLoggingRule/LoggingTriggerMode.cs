/*
 * Lists when logging is triggered, with localized display names for the two named modes.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule;

[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1649:File name should match first type name")]
public enum LoggingTriggerMode
{
    /// <summary>
    /// Unknown is 0, the enum's default value, and has no display name. Unlike the scope enum, no
    /// type converter is attached to this type.
    /// </summary>
    Unknown = 0,

    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), nameof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base.LoggingTriggerMode_AlwaysTriggered))]
    Always = 1,

    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), nameof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base.LoggingTriggerMode_MachineStateOrAlarmEvents))]
    MachineStatesOrAlarmEvents = 2,
}
