using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SystemTreeControlNodeFilterFactory;

/// <summary>
/// Provides a help to define if a node must be displayed by not.
/// </summary>
public interface ISystemTreeControlNodeFilterFactory
{
    /// <returns> True if the item must be filtered and therefore not displayed. </returns>
    bool MustFilterConfigurationNode(IConfigurationNode configurationNode);
}
