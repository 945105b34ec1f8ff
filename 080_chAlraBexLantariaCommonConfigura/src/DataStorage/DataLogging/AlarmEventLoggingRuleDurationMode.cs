/*
 * Lists how the duration of an alarm event logging rule is set.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

[SuppressMessage("ReSharper", "CheckNamespace")]
[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1649:File name should match first type name")]
public enum AlarmEventLoggingRuleDurationMode
{
    Specified = 0,
    Maximum = 1,
    /// <summary>
    /// None has no explicit value and therefore takes 2, the next value after Maximum.
    /// </summary>
    None,
}
