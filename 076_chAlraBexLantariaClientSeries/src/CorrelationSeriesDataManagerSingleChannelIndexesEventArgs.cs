/*
 * Index event data that pairs the inherited indexes with an integer entity id; the base
 * constructor rejects null indexes.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Series;

public class CorrelationSeriesDataManagerSingleChannelIndexesEventArgs : CorrelationSeriesDataManagerIndexesEventArgs
{
    private readonly int m_entityId;

    public int EntityId => m_entityId;

    public CorrelationSeriesDataManagerSingleChannelIndexesEventArgs(int entityId, IEnumerable<int> indexes)
        : base(indexes)
    {
        m_entityId = entityId;
    }
}
