/*
 * An abstract base for commands that act on a series data item collection with a given set of data
 * items. It records the creation time and takes the group id from the collection; subclasses
 * supply Execute.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Series;

public abstract class DataItemsCommand : ICommand
{
    private readonly ISeriesDataItemCollection m_dataItemCollection;

    public DateTime CommandCreationDate { get; }
    
    public Guid CommandGroupId => m_dataItemCollection.Id;

    /// <summary>
    /// Gets the collection of data items this command operates on
    /// </summary>
    public IEnumerable<ILantariaDataItem> DataItems { get; private set; }
	
    public abstract void Execute();

    protected DataItemsCommand(ISeriesDataItemCollection dataItemCollection, IEnumerable<ILantariaDataItem> dataItems)
    {
        if (dataItemCollection == null)
        {
            throw new ArgumentNullException("dataItemCollection");
        }

        if (dataItems == null)
        {
            throw new ArgumentNullException("dataItems");
        }

        CommandCreationDate = LantariaEnvironment.Instance.Now;
        m_dataItemCollection = dataItemCollection;
        // The sequence is kept as given, not copied, so a lazy sequence is enumerated again
        // whenever DataItems is read.
        DataItems = dataItems;
    }
}
