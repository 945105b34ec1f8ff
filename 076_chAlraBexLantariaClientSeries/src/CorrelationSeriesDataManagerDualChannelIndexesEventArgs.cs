/*
 * Index event data that adds the correlation series data identifier of a dual channel to the
 * inherited index sequence.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Series;

public class CorrelationSeriesDataManagerDualChannelIndexesEventArgs : CorrelationSeriesDataManagerIndexesEventArgs
{
    private readonly CorrelationSeriesDataIdentifier m_dualChannelIdentifier;

    public CorrelationSeriesDataIdentifier CorrelationSeriesDataIdentifier => m_dualChannelIdentifier;

    /// <summary>
    /// The base constructor runs first and rejects null indexes.
    /// </summary>
    public CorrelationSeriesDataManagerDualChannelIndexesEventArgs(CorrelationSeriesDataIdentifier dualChannelIdentifier, IEnumerable<int> indexes)
        : base(indexes)
    {
        if (indexes == null)
        {
            throw new ArgumentNullException(nameof(indexes));
        }

        // The identifier is stored as given, without a check.
        m_dualChannelIdentifier = dualChannelIdentifier;
    }
}
