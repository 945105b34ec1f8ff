using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;

/// <summary>
/// Represents a data live group used to request live data samples.
/// </summary>
public interface ILiveDataGroup : IDisposable
{
    /// <summary>
    /// Raised when data is received in the live group.
    /// </summary>
    event EventHandler<LiveDataReceivedEventArgs> DataReceived;

    /// <summary>
    /// The unique identifier of the live group.
    /// </summary>
    Guid GroupId { get; }

    /// <summary>
    /// The name of the live group.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Indicates if the group is active or not.
    /// </summary>
    bool Active { get; }

    /// <summary>
    /// The update rate of the live group.
    /// </summary>
    TimeSpan UpdateRate { get; set; }

    /// <summary>
    /// The numeric value identifiers of the live group.
    /// </summary>
    IEnumerable<ILantariaDataEntityIdentifier> Identifiers { get; }

    /// <summary>
    /// Specifies the synchronization mode of the live group.
    /// When set to <see cref="LiveDataMode.FromEventLoop"/>, events can be retrieved using the <see cref="ILiveDataGroup.GetEventEntityIdentifiers"/> method.
    /// Else, the events are raised in the LANTARIA SDK internal threads.
    /// </summary>
    LiveDataMode AsynchronousMode { get; set; }

    /// <summary>
    /// Adds numeric value identifiers in the live group.
    /// </summary>
    /// <param name="identifiers"></param>
    void Add(IEnumerable<ILantariaDataEntityIdentifier> identifiers);

    /// <summary>
    /// Removes numeric value identifiers from the live group.
    /// </summary>
    /// <param name="identifiers"></param>
    void Remove(IEnumerable<ILantariaDataEntityIdentifier> identifiers);

    /// <summary>
    /// Indicates if the specified numeric value identifier is part of the group.
    /// </summary>
    /// <param name="identifier"></param>
    /// <returns></returns>
    bool Contains(ILantariaDataEntityIdentifier identifier);

    /// <summary>
    /// Clears all numeric values from the live group.
    /// </summary>
    void Clear();

    /// <summary>
    /// Gets all numeric value identifiers found in the data events. If there is no data events or if real-time data flow has been suspended, an empty array will be returned.
    /// </summary>
    /// <returns></returns>
    ILantariaDataEntityIdentifier[] GetEventEntityIdentifiers();

    /// <summary>
    /// Starts the real-time data flow of the live group.
    /// </summary>
    /// <exception cref="InvalidOperationException">Thrown when the data group is active.</exception>
    /// <exception cref="Exception">Thrown if an error occurred during the start-up sequence. The <see cref="Exception"/> may provides the error's details or be <c>null</c>.</exception>
    void Start();

    /// <summary>
    /// Stops the real-time data flow and clears the result of a previous call of the <see cref="ILiveDataGroup.GetEventEntityIdentifiers"/> method.
    /// </summary>
    void Stop();
}
