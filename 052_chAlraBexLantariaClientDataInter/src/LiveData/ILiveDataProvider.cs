using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;

/// <summary>
/// Represents a live data provider.
/// </summary>
public interface ILiveDataProvider : IProvider
{
    /// <summary>
    /// The list of group identifiers.
    /// </summary>
    IEnumerable<ILantariaDataEntityIdentifier> Identifiers { get; }

    /// <summary>
    /// Raised when live data is generated.
    /// </summary>
    event EventHandler<LiveDataReceivedEventArgs> LiveDataReceived;

    /// <summary>
    /// List of identifier groups.
    /// </summary>
    int GroupCount { get; }

    /// <summary>
    /// Creats a new data identification group and return its unique identifier.
    /// </summary>
    /// <returns></returns>
    Guid AddGroup();

    /// <summary>
    /// Indicates if the specified group is part of the list of identifier groups.
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    bool ContainsGroup(Guid groupId);

    /// <summary>
    /// Removes a group from the list of identifier groups.
    /// </summary>
    /// <param name="groupId"></param>
    void RemoveGroup(Guid groupId);

    /// <summary>
    /// Removes all groups from the list of identifier groups.
    /// </summary>
    void Clear();

    /// <summary>
    /// Indicates if the specified group is active.
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    bool IsGroupActive(Guid groupId);

    /// <summary>
    /// Add identifiers to the specified group.
    /// </summary>
    /// <param name="groupId"></param>
    /// <param name="identifiers"></param>
    void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers);

    /// <summary>
    /// Removes identifiers from the specified group.
    /// </summary>
    /// <param name="groupId"></param>
    /// <param name="identifiers"></param>
    void RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers);

    /// <summary>
    /// Removes all identifiers from the specified group.
    /// </summary>
    /// <param name="groupId"></param>
    void ClearLiveIdentifiers(Guid groupId);

    /// <summary>
    /// Gets all identifiers of the specified group.
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    ILantariaDataEntityIdentifier[] GetLiveIdentifiers(Guid groupId);

    /// <summary>
    /// Changes the update rate of the speified group.
    /// </summary>
    /// <param name="groupId"></param>
    /// <param name="rate"></param>
    void ChangeUpdateRate(Guid groupId, TimeSpan rate);

    /// <summary>
    /// Changes the synchronization mode of the specified group.
    /// When set to <see cref="LiveDataMode.FromEventLoop"/>, events can be retrieved using the <see cref="ILiveDataProvider.GetLiveIdentifiers"/> method.
    /// Else, the events are raised in the LANTARIA SDK internal threads.
    /// </summary>
    /// <param name="groupId"></param>
    /// <param name="asynchronousMode"></param>
    void ChangeAsynchronousMode(Guid groupId, LiveDataMode asynchronousMode);

    /// <summary>
    /// Starts the specified group and raises events.
    /// </summary>
    /// <param name="localId"></param>
    /// <returns></returns>
    bool TryStartLiveGroup(Guid localId);

    /// <summary>
    /// Stops the specified group and stops raising events.
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    bool TryStopLiveGroup(Guid groupId);
}
