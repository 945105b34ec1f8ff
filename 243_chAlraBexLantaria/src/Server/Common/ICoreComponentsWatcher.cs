using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents an interface for monitoring the running state of core components.
/// </summary>
public interface ICoreComponentsWatcher
{
    #region Methods

    /// <summary>
    /// Waits for the specified core components to be in the running state.
    /// </summary>
    /// <param name="componentIdentifiers">The identifiers of the core components to wait for.</param>
    /// <returns>True if the specified core components are running, otherwise false.</returns>
    bool WaitForComponentsRunning(IEnumerable<ComponentIdentifier> componentIdentifiers);

    /// <summary>
    /// Waits for the specified core components to be in the running state within a specified timeout.
    /// </summary>
    /// <param name="componentIdentifiers">The identifiers of the core components to wait for.</param>
    /// <param name="timeout">The timeout duration to wait.</param>
    /// <returns>True if the specified core components are running within the timeout, otherwise false.</returns>
    bool WaitForComponentsRunning(IEnumerable<ComponentIdentifier> componentIdentifiers, TimeSpan timeout);

    #endregion
}
