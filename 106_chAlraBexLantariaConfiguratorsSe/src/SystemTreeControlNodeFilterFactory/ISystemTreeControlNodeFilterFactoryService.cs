using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SystemTreeControlNodeFilterFactory;

/// <summary>
/// Provides help to  <see cref="ISystemTreeControlNodeFilterFactory"/> in order to check if a node must never be displayed. 
/// </summary>
public interface ISystemTreeControlNodeFilterFactoryService
{
    /// <summary>
    /// Adds a factory whose filter rule joins the ones consulted when deciding if a configuration
    /// node is hidden in the system tree.
    /// </summary>
    void RegisterFactory(ISystemTreeControlNodeFilterFactory factory);

    /// <summary>
    /// True means the node must not be displayed.
    /// </summary>
    bool MustFilterConfigurationNode(IConfigurationNode configurationNode);
}
