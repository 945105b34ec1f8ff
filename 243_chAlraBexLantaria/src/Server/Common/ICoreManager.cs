using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents the manager responsible for handling core operations of the system.
/// <remarks>
/// The CoreManager manages multiple core components, which correspond to different functionalities within the server.
/// Unlike other components, these core components can be started and stopped without affecting the operation of other components.
/// These core components are then represented to the external world as a single entity, they are the executive process of the server responsible for various operations such as interacting with the measurement chain,
/// reading and writing the configuration, datalogging, etc.
/// </remarks>
/// </summary>
public interface ICoreManager : IManager
{
    #region Events

    /// <summary>
    /// Event raised when the server as a whole is about to be restarted. This event is raised on the
    /// <see cref="ComponentIdentifier.SystemHealthMonitor" />.
    /// </summary>
    event EventHandler<EventArgs<string>> Restarting;

    #endregion

    #region Properties

    /// <summary>
    /// Gets a collection of core components managed by the core manager.
    /// </summary>
    IEnumerable<ICoreComponent> CoreComponents { get; }

    /// <summary>
    /// Provides access to the server's configuration.
    /// </summary>
    IServerConfiguration Configuration { get; }

    /// <summary>
    /// Provides the ability to modify the server's configuration.
    /// </summary>
    IEditableServerConfiguration EditableConfiguration { get; }

    /// <summary>
    /// Information about the server instance.
    /// </summary>
    IServerInstanceInformation ServerInstanceInformation { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Retrieves a specific manager from the core manager.
    /// </summary>
    /// <typeparam name="T">The type of manager to retrieve.</typeparam>
    /// <returns>The requested manager.</returns>
    T GetManager<T>() where T : IManager;

    /// <summary>
    /// Sets the state of a specific core component as started or stopped.
    /// </summary>
    /// <param name="coreComponent">The core component for which to set the state.</param>
    /// <param name="started">True if the component should be started, false otherwise.</param>
    /// <returns>True if the state of the component is changed, false otherwise.</returns>
    bool SetCoreComponentState(ICoreComponent coreComponent, bool started);

    /// <summary>
    /// Restarts the core manager.
    /// </summary>
    /// <param name="reinitialize">Reinitialize the configuration.</param>
    /// <param name="actionBetweenStopAndStart">The action to be done between the stop and the restart.</param>
    void Restart(bool reinitialize, Action actionBetweenStopAndStart);

    #endregion
}
