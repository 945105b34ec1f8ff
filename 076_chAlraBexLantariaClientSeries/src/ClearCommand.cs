/*
 * An internal command that clears a series data item collection when executed and logs any
 * exception.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Series;

internal class ClearCommand : ICommand
{
    private readonly ISeriesDataItemCollection m_dataItemCollection;

    public DateTime CommandCreationDate { get; }
    
    public Guid CommandGroupId => m_dataItemCollection.Id;

    public ClearCommand(ISeriesDataItemCollection dataItemCollection)
    {
        // The collection is required here, so reading CommandGroupId cannot fail with a null
        // collection.
        if (dataItemCollection == null)
            throw new System.ArgumentNullException("dataItemCollection");
        CommandCreationDate = LantariaEnvironment.Instance.Now;
        m_dataItemCollection = dataItemCollection;
    }
        
    public void Execute()
    {
        try
        {
            m_dataItemCollection.Clear();
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(Text.ClearCommand_VFM);
}
