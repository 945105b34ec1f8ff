using System.Drawing;
using System.Resources;

namespace ch.AlraBex.Lantaria.Resources;

/// <summary>
/// Global resource interface
/// </summary>
public partial interface ILantariaResourceHelper
{
    /// <summary>
    /// Called when initializing the resource access.
    /// </summary>
    /// <param name="type">
    /// My be 'hardware' for hardware resources or 'software' for the software resources. You can define your own resource type id.
    /// Consider to predict define the resource type id's as constant string values.
    /// </param>
    /// <param name="provider">Resource manager for the requested type.</param>
    void RegisterResourceProvider(string type, ResourceManager provider);
    /// <summary>
    /// Returns null when the string is not found.
    /// </summary>
    string GetString(LantariaResourceIdentifier identifier);
    /// <summary>
    /// Returns null when no image or icon is found.
    /// </summary>
    Image GetImage(LantariaResourceIdentifier identifier);
}
