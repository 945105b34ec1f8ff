/*
 * Holds a time span, From to To, tied to one data entity identifier; the values are read-only
 * outside the class and are not checked.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items;

internal class DataEntityTimeRange
{
    public ILantariaEntityIdentifier DataEntityId { get; private set; }

    public DateTime From { get; private set; }

    public DateTime To { get; private set; }

    public DataEntityTimeRange(ILantariaEntityIdentifier dataEntityId, DateTime from, DateTime to)
    {
        DataEntityId = dataEntityId;
        From = from;
        To = to;
    }
}
