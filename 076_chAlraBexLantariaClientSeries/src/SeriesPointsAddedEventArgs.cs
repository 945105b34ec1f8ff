/*
 * Event data for added series points, holding a snapshot array of their indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Series;

public class SeriesPointsAddedEventArgs : EventArgs
{
    public int[] Indexes { get; private set; }

    public SeriesPointsAddedEventArgs(IEnumerable<int> indexes)
    {
        if (indexes is null)
        {
            throw new ArgumentNullException(nameof(indexes));
        }
        
        // ToArray copies the indexes, so later changes to the source sequence do not reach
        // handlers.
        Indexes = indexes.ToArray();
    }
}
