using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// Class that is provided to the event handler who subscribed on the notifications of removed or added timestamps
/// of a same date time sample. The collection contents will only be valid inside the event.
/// </summary>
public class TimestampsModifiedEventArgs : EventArgs
{
    /// <summary>
    /// Gets the timestamps that have been added
    /// </summary>
    public IEnumerable<DateTime> AddedTimestamps { get; private set; }

    /// <summary>
    /// Gets the timestamps that have been removed
    /// </summary>
    public IEnumerable<DateTime> RemovedTimestamps { get; private set; }

    /// <summary>
    /// Constructor of the class
    /// </summary>
    /// <param name="addedTimestamps">The added items.</param>
    /// <param name="removedTimestamps">The removed items</param>
    public TimestampsModifiedEventArgs(IEnumerable<DateTime> addedTimestamps, IEnumerable<DateTime> removedTimestamps)
    {
        // Both sequences are kept by reference without null checks, which is why their contents
        // are only valid during the event.
        AddedTimestamps = addedTimestamps;
        RemovedTimestamps = removedTimestamps;
    }
}
