/*
 * A command that, when executed, asks a series data item collection to end notifications, logging
 * any exception instead of throwing it.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Series;

public class EndDataItemNotificationsCommand : ICommand
{
    private readonly ISeriesDataItemCollection m_dataItemCollection;

    /// <summary>
    /// Captured from LantariaEnvironment.Instance.Now at construction.
    /// </summary>
    public DateTime CommandCreationDate { get; }
    
    /// <summary>
    /// Gets the id of the <see cref="ISeriesDataItemCollection"/> to which belongs this <see cref="ICommand"/>
    /// </summary>
    public Guid CommandGroupId => m_dataItemCollection.Id;

    public EndDataItemNotificationsCommand(ISeriesDataItemCollection dataItemCollection)
    {
        CommandCreationDate = LantariaEnvironment.Instance.Now;
        // Stored without a null check, so a null collection fails only when CommandGroupId is read
        // or Execute runs, and in Execute it is logged.
        m_dataItemCollection = dataItemCollection;
    }
        
    public void Execute()
    {
        try
        {
            m_dataItemCollection.EndNotifications();
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(Text.EndDataItemNotifications_EPOS);
}
