using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Status;

/// <summary>
/// Represents a status provider.
/// </summary>
public interface IStatusProvider
{
    /// <summary>
    /// Raised when status data is received in a live group.
    /// </summary>
    event EventHandler<LiveStatusReceivedEventArgs> LiveStatusReceived;

    /// <summary>
    /// Indicates if live status groups are supported.
    /// </summary>
    bool AreLiveStatusSupported { get; }

    /// <summary>
    /// Adds a new live group, periodically reading symbols and signaling new data.
    /// </summary>
    Guid AddLiveGroup();

    /// <summary>
    /// Returns true if the live group exists, false otherwise.
    /// </summary>
    /// <param name="groupId">Identifier of the live group.</param>
    bool ContainsLiveGroup(Guid groupId);

    /// <summary>
    /// Removes the specified live group.
    /// </summary>
    /// <param name="groupId">Identifier of the live group.</param>
    void RemoveLiveGroup(Guid groupId);

    /// <summary>
    /// Removes all live groups.
    /// </summary>
    void ClearLiveGroups();

    /// <summary>
    /// Add symbols to a specified live group.
    /// </summary>
    void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStatusEntityIdentifier> identifiers);

    /// <summary>
    /// Returns <c>true</c> if the specified live group is watching the specified identifier.
    /// </summary>
    bool ContainsLiveIdentifier(Guid groupId, ILantariaStatusEntityIdentifier identifier);

    /// <summary>
    /// Remove symbols from a specified live group.
    /// </summary>
    bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStatusEntityIdentifier> identifiers);

    /// <summary>
    /// Clears all symbols from a specified live group.
    /// </summary>
    void ClearLiveIdentifiers(Guid groupId);

    /// <summary>
    /// Retrieves symbols from a specified live group.
    /// </summary>
    IEnumerable<ILantariaStatusEntityIdentifier> GetLiveIdentifiers(Guid groupId);

    /// <summary>
    /// Starts the specified group in reading.
    /// </summary>
    bool TryStartLiveGroup(Guid groupId);

    /// <summary>
    /// Stops the specified group in reading.
    /// </summary>
    bool TryStopLiveGroup(Guid groupId);
}
