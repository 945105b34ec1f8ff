/*
 * Event data carrying a data entity series data identifier, set once in the constructor and not
 * validated.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Series;

public class DataEntitySeriesDataIdentifierEventArgs : EventArgs
{
    public DataEntitySeriesDataIdentifier DataIdentifier { get; private set; }

    public DataEntitySeriesDataIdentifierEventArgs(DataEntitySeriesDataIdentifier dataIdentifier)
    {
        DataIdentifier = dataIdentifier;
    }
}
