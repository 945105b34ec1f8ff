/*
 * Produces a refined value for a given factor and reports the type that callers should expect it
 * to have.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

[SuppressMessage("ReSharper", "CheckNamespace")]
public interface IRefinableLoggingRule : IConfigurationNode
{
    Type RefinedValueType { get; }

    object GetRefinedValue(int refinementFactor);
}
