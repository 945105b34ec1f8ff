/*
 * A command that, when executed, asks a series data item collection to begin notifications and
 * logs any failure instead of throwing it.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Series;

public class BeginDataItemNotificationsCommand : ICommand
{
    private readonly ISeriesDataItemCollection m_dataItemCollection;

    /// <summary>
    /// Set once from LantariaEnvironment.Instance.Now when the command is built, not when it runs.
    /// </summary>
    public DateTime CommandCreationDate { get; }
    
    /// <summary>
    /// Gets the id of the <see cref="ISeriesDataItemCollection"/> to which belongs this <see cref="ICommand"/>
    /// </summary>
    public Guid CommandGroupId => m_dataItemCollection.Id;

    public BeginDataItemNotificationsCommand(ISeriesDataItemCollection dataItemCollection)
    {
        CommandCreationDate = LantariaEnvironment.Instance.Now;
        // There is no null check here, so a null collection makes CommandGroupId throw, and in
        // Execute the exception is logged.
        m_dataItemCollection = dataItemCollection;
    }

    /// <summary>
    /// Execute
    /// </summary>
    public void Execute()
    {
        try
        {
            m_dataItemCollection.BeginNotifications();
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(Text.BeginDataItemCommand_AEIU);
}
