using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Status;

/// <summary>
/// Represents a live status group.
/// </summary>
public interface ILiveStatusGroup : IDisposable
{
    /// <summary>
    /// Raises events when a status data is received in the live group.
    /// </summary>
    event EventHandler<LiveStatusReceivedEventArgs> StatusReceived;

    /// <summary>
    /// The unique identifier of the live status group.
    /// </summary>
    Guid GroupId { get; }

    /// <summary>
    /// The name of the live status group.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Indicates if the live group is active or not.
    /// </summary>
    bool IsActive { get; }

    /// <summary>
    /// The status value identifiers of the live group.
    /// </summary>
    IEnumerable<ILantariaStatusEntityIdentifier> StatusEntityIdentifiers { get; }

    /// <summary>
    /// Adds status value identifiers to the live group.
    /// </summary>
    void AddStatusEntityIdentifiers(IEnumerable<ILantariaStatusEntityIdentifier> identifiers);

    /// <summary>
    /// Removes status value identifiers from the live group.
    /// </summary>
    void RemoveStatusEntityIdentifiers(IEnumerable<ILantariaStatusEntityIdentifier> identifiers);

    /// <summary>
    /// Indicates if the specified status value identifier is contained in the live group.
    /// </summary>
    bool ContainsStatusEntityIdentifier(ILantariaStatusEntityIdentifier identifier);

    /// <summary>
    /// Removes all status value identifiers from the live group.
    /// </summary>
    void ClearStatusEntityIdentifiers();

    /// <summary>
    /// Starts the live group.
    /// </summary>
    void Start();

    /// <summary>
    /// Stops the live group.
    /// </summary>
    void Stop();

    /// <summary>
    /// Gets all status entity identifiers in the result of the received <see cref="ILiveStatusGroup.StatusReceived"/> events.
    /// Return empty array no event is received or if the live data group has been stopped.
    /// </summary>
    /// <returns></returns>
    IEnumerable<ILantariaStatusEntityIdentifier> GetStatusEntityIdentifiers();
}
