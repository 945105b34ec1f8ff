using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.States;

/// <summary>
/// Represents a live states group.
/// </summary>
public interface ILiveStatesGroup : IDisposable
{
    /// <summary>
    /// Raises when new states are received.
    /// </summary>
    event EventHandler<Lantaria.EventArgs<Guid, IEnumerable<StateItemNotification>>> StatesReceived;

    /// <summary>
    /// The unique identifier of the group.
    /// </summary>
    Guid GroupId { get; }

    /// <summary>
    /// The name of the group.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Indicates if the group is active.
    /// </summary>
    bool Active { get; }

    /// <summary>
    /// Period of time that defines how long previously received states shall be remembered.
    /// If set to <see cref="TimeSpan.Zero"/>, previously received states will not be remembered.
    /// </summary>
    TimeSpan BackwardLifetimeDuration { get; set; }

    /// <summary>
    /// The state entity identifiers of the group.
    /// </summary>
    IEnumerable<ILantariaStateEntityIdentifier> StateEntityIdentifiers { get; }

    /// <summary>
    /// Adds state entity identifiers to the group.
    /// </summary>
    /// <param name="identifiers"></param>
    void Add(IEnumerable<ILantariaStateEntityIdentifier> identifiers);

    /// <summary>
    /// Removes state entity identifiers from the group.
    /// </summary>
    /// <param name="identifiers"></param>
    void Remove(IEnumerable<ILantariaStateEntityIdentifier> identifiers);

    /// <summary>
    /// Indicates is the specified state entity identifier is included in the group.
    /// </summary>
    /// <param name="identifier"></param>
    /// <returns></returns>
    bool Contains(ILantariaStateEntityIdentifier identifier);

    /// <summary>
    /// Clears the list of state entity identifiers of the group.
    /// </summary>
    void Clear();

    /// <summary>
    /// Starts the specified group and raises <see cref="ILiveStatesGroup.StatesReceived"/> events
    /// if <paramref name="notifyCurrentStates"/> is <c>true</c>.
    /// </summary>
    void Start(bool notifyCurrentStates);

    /// <summary>
    /// Stops the specified group and stops raising <see cref="ILiveStatesGroup.StatesReceived"/> events.
    /// </summary>
    void Stop();

    /// <summary>
    /// Gets all state entity identifiers received in the previous events.
    /// If no events received, the list is empty.
    /// </summary>
    /// <returns></returns>
    IEnumerable<ILantariaStateEntityIdentifier> GetStateEntityIdentifiers();
}
