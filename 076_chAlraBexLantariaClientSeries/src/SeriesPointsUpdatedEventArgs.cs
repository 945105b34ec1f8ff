/*
 * Event data for updated series points, holding a snapshot array of their indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Series;

public class SeriesPointsUpdatedEventArgs : EventArgs
{
    public int[] Indexes { get; private set; }

    public SeriesPointsUpdatedEventArgs(IEnumerable<int> indexes)
    {
        if (indexes is null)
        {
            throw new ArgumentNullException(nameof(indexes));
        }
        
        // Copied into an array at construction, so the indexes stay fixed even if the source
        // sequence changes.
        Indexes = indexes.ToArray();
    }
}
