using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.States;

/// <summary>
/// Represents a states provider.
/// </summary>
public interface IStatesProvider : IHistoricalItemProvider<ILantariaStateItem>, IProvider
{
    /// <summary>
    /// Raised when new states are received in a live group and notifications are enabled.
    /// </summary>
    event EventHandler<LiveStatesReceivedEventArgs> LiveStatesReceived;

    /// <summary>
    /// Indicates if historical states are supported.
    /// </summary>
    bool AreHistoricalStatesSupported { get; }

    /// <summary>
    /// Returns the number of states that match the specified filter. <see cref="Int64.MaxValue"/> indicates infinity.
    /// </summary>
    long GetStatesCount(StatesFilter filter, CancellationToken cancellationToken = default);

    /// <summary>
    /// Indicates whether states that match the specified key exists.
    /// </summary>
    bool HasStates(StatesFilter filter);

    /// <summary>
    /// Initiates asynchronous request of states.
    /// </summary>
    /// <param name="requestId">Requests having the same non-empty id will be cancelled. Requests having <see cref="Guid.Empty"/> are never cancelled.</param>
    /// <param name="filter">Defines states request.</param>
    void GetStatesAsync(Guid requestId, StatesFilter filter);

    /// <summary>
    /// Returns a states reader allowing to read states specified by a filter. <see cref="IDataInterfaceStatesReader.Dispose"/> method must be called after reading is finished. 
    /// </summary>
    IDataInterfaceStatesReader GetReader(StatesFilter filter);

    /// <summary>
    /// Cancels a request.
    /// </summary>
    /// <param name="requestId">Identifier of the request to be cancelled. If <see cref="Guid.Empty"/>, no request is cancelled.</param>
    void CancelRequest(Guid requestId);

    /// <summary>
    /// Reads states specified by a filter.
    /// </summary>
    IEnumerable<ILantariaStateItem> GetStates(StatesFilter filter);

    /// <summary>
    /// Indicates if live states are supported.
    /// </summary>
    bool AreLiveStatesSupported { get; }

    /// <summary>
    /// Adds a new live group, periodically reading states and signaling new states.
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
    void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStateEntityIdentifier> identifiers);

    /// <summary>
    /// Returns <c>true</c> if the specified live group is watching the specified identifier.
    /// </summary>
    bool ContainsLiveIdentifier(Guid groupId, ILantariaStateEntityIdentifier identifier);

    /// <summary>
    /// Remove symbols from a specified live group.
    /// </summary>
    bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStateEntityIdentifier> identifiers);

    /// <summary>
    /// Clears all symbols from a specified live group.
    /// </summary>
    void ClearLiveIdentifiers(Guid groupId);

    /// <summary>
    /// Retrieves symbols from a specified live group.
    /// </summary>
    IEnumerable<ILantariaStateEntityIdentifier> GetLiveIdentifiers(Guid groupId);

    /// <summary>
    /// Starts the specified group in reading and signals current states through <see cref="ILiveStatesGroup.StatesReceived"/> events
    /// if <paramref name="notifyCurrentStates"/> is <c>True</c>.
    /// </summary>
    bool TryStartLiveGroup(Guid groupId, bool notifyCurrentStates);

    /// <summary>
    /// Stops the specified live group reading and stops signaling new states.
    /// </summary>
    bool TryStopLiveGroup(Guid groupId);
}
