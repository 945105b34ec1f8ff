/*
 * Event data carrying a correlation series data identifier, set once in the constructor and stored
 * without validation.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Series;

public class CorrelationSeriesDataIdentifierEventArgs : EventArgs
{
    public CorrelationSeriesDataIdentifier DataIdentifier { get; private set; }

    public CorrelationSeriesDataIdentifierEventArgs(CorrelationSeriesDataIdentifier dataIdentifier)
    {
        DataIdentifier = dataIdentifier;
    }
}
