using System.Drawing;
using System.Resources;

namespace ch.AlraBex.Lantaria.Resources;

/// <summary>
/// Interface for managers that can localize text/image if ressource provider has
/// been registered with specified objects.
/// </summary>
public interface ILantariaResourceHelper
{
    /// <summary>
    /// Gets localized text associated with the object type specified from
    /// the resource file with the given key.
    /// </summary>
    /// <param name="identifier">Key of the resource given the the object type containing the localized such resouces.</param>
    string GetString(LantariaResourceIdentifier identifier);

    /// <summary>
    ///   Gets an image associated with the object type specified from
    ///   the resource file with the given key.
    /// </summary>
    /// <param name="identifier">Key of the resource given the the object type containing the localized such resouces.</param>
    Image GetImage(LantariaResourceIdentifier identifier);

    /// <summary>
    /// Registers a resource provider for a specific ressource type.
    /// </summary>
    /// <param name="type">The type name associated with the ressource manager.</param>
    /// <param name="provider">The ressource manager to register.</param>
    void RegisterResourceProvider(string type, ResourceManager provider);
}
