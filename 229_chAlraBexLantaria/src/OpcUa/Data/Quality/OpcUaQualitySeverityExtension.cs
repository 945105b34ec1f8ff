/*
 * Maps each of the four OPC UA quality severities to its localized text from the package
 * resources. The lookup uses the culture set on Resources.Culture, or the current UI culture when
 * none is set; any other value throws NotSupportedException.
 */
using ch.AlraBex.Lantaria.OpcUa.Properties;
using System;

namespace ch.AlraBex.Lantaria.OpcUa.Data.Quality;
using Resources = ch.AlraBex.Lantaria.OpcUa.Properties.Resources;

public static class OpcUaQualitySeverityExtension
{
    /// <summary>
    /// Localized string version of <see cref="OpcUaQualitySeverity"/>
    /// </summary>
    /// <returns>Localized string</returns>
    public static string ToLocalizedString(this OpcUaQualitySeverity quality) => quality switch
    {
        OpcUaQualitySeverity.Good => Resources.OpcUaQualitySeverity_Good,
        OpcUaQualitySeverity.Uncertain => Resources.OpcUaQualitySeverity_Uncertain,
        OpcUaQualitySeverity.Bad => Resources.OpcUaQualitySeverity_Bad,
        OpcUaQualitySeverity.Reserved => Resources.OpcUaQualitySeverity_Reserved,
        _ => throw new NotSupportedException()
    };
}
