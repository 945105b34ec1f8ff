/*
 * Declares a filter that takes a sequence of data items and returns a filtered sequence.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public interface IDataEntityItemCollectionFilter
    {
        IEnumerable<ILantariaDataItem> Filter(IEnumerable<ILantariaDataItem> items);
    }
}
