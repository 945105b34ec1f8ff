using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService.ProjectReference;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService;

/// <summary>
/// The service containing history of connections to files, systems and servers.
/// </summary>
public interface IConnectionHistoryService
{
    /// <summary>
    /// Gets the last way to file.
    /// </summary>
    LantariaObservableCollection<FileProjectReference> FileHistory { get; }
    
    /// <summary>
    /// Gets the systems connection history.
    /// </summary>
    LantariaObservableCollection<DeviceProjectReference> SystemHistory { get; }
    
    /// <summary>
    /// Gets the server connection history.
    /// </summary>
    LantariaObservableCollection<ServerProjectReference> ServerHistory { get; }
}
