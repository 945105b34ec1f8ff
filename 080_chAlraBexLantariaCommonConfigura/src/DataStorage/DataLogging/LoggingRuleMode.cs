/*
 * Chooses whether a logging rule is expressed as a physical value or as PercentFSD. PhysicalValue
 * is 0 and is therefore the default.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

[SuppressMessage("ReSharper", "CheckNamespace")]
[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1649:File name should match first type name")]
public enum LoggingRuleMode
{
    PhysicalValue = 0,
    PercentFSD = 1,
}
