/*
 * A command that passes one set of added, removed and updated data items to a series data item
 * collection's HandleChange, logging any exception instead of throwing it.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Series;

public class ChangeDataItemsCommand : ICommand
{
    private readonly ISeriesDataItemCollection m_dataItemCollection;

    public DateTime CommandCreationDate { get; }
    
    /// <summary>
    /// All commands built for the same collection share this group id.
    /// </summary>
    public Guid CommandGroupId => m_dataItemCollection.Id;

    /// <summary>
    /// The three lists are stored as references without null checks, so HandleChange receives
    /// whatever the lists contain when Execute runs.
    /// </summary>
    public IList<ILantariaDataItem> AddedDataItems { get; }
    
    public IList<ILantariaDataItem> RemovedDataItems { get; }

    public IList<ILantariaDataItem> UpdatedDataItems { get; }

    public ChangeDataItemsCommand(ISeriesDataItemCollection dataItemCollection, IList<ILantariaDataItem> addedDataItems, IList<ILantariaDataItem> removedDataItems, IList<ILantariaDataItem> updatedDataItems)
    {
        CommandCreationDate = LantariaEnvironment.Instance.Now;
        m_dataItemCollection = dataItemCollection;
        AddedDataItems = addedDataItems;
        RemovedDataItems = removedDataItems;
        UpdatedDataItems = updatedDataItems;
    }

    public void Execute()
    {
        try
        {
            m_dataItemCollection.HandleChange(AddedDataItems, RemovedDataItems, UpdatedDataItems);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(Text.ChangeDataItemsCommand_ACC);
}
