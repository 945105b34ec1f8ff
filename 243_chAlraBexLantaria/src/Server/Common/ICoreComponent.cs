using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents a core component of the system.
/// </summary>
/// <remarks>
/// A core component can be started and stopped independently to itself and without impacting other componentes (except the dependant)
/// components.
/// </remarks>
public interface ICoreComponent : IDisposable
{
    #region Events

    /// <summary>
    /// Occurs when the core component state changes.
    /// </summary>
    event EventHandler<ICoreComponent, EventArgs> StateChanged;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the unique identifier of the component.
    /// </summary>
    ComponentIdentifier ComponentId { get; }

    /// <summary>
    /// Gets a value indicating whether the component can be activated by the user.
    /// </summary>
    bool IsUserActivable { get; }

    /// <summary>
    /// Gets the state of the component.
    /// </summary>
    ComponentState State { get; }

    /// <summary>
    /// Gets the collection of component identifiers that the current component depends on.
    /// </summary>
    IEnumerable<ComponentIdentifier> ComponentsDependencies { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Initializes the component.
    /// </summary>
    void Initialize();

    /// <summary>
    /// Uninitializes the component.
    /// </summary>
    void Uninitialize();

    /// <summary>
    /// Asynchronously starts. Return false if can not be started.
    /// </summary>
    /// <returns>True if started.</returns>
    bool Start();

    /// <summary>
    /// Requests to stop running or pending operations on the component.
    /// </summary>
    void Stop();

    #endregion
}
