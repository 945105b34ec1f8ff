/*
 * An abstract event data base that holds a non-null sequence of indexes for the channel-specific
 * argument types.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Series;

public abstract class CorrelationSeriesDataManagerIndexesEventArgs : EventArgs
{
    private readonly IEnumerable<int> m_indexes;

    public IEnumerable<int> Indexes => m_indexes;
    
    protected CorrelationSeriesDataManagerIndexesEventArgs(IEnumerable<int> indexes)
    {
        if (indexes is null)
        {
	        throw new ArgumentNullException(nameof(indexes));
        }
        
        // The sequence is kept by reference, not copied, so a lazy sequence is evaluated each time
        // Indexes is enumerated.
        m_indexes = indexes;
    }
}
