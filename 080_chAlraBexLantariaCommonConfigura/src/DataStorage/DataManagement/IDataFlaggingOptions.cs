namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

/// <summary>
/// Represents for capabilities to get options
/// to perform data flagging new configurations based on triggers.
/// </summary>
public interface IDataFlaggingOptions : IConfigurationNode
{
    /// <summary>
    /// Gets or sets a value indicating whether to flag data with this option.
    /// </summary>
    bool ShouldFlag { get; set; }

    /// <summary>
    /// Gets a list of the triggers which trigger the flag assignment, according to the severity.
    /// </summary>
    IList<DataFlaggingTrigger> Triggers { get; }

    /// <summary>
    /// Gets or sets the configuration view to focus when an alarm on high or low occurs.
    /// </summary>
    ConfigurationView SelectedConfigurationView { get; set; }

    /// <summary>
    ///  Gets an enumeration of all possible severity levels.
    /// </summary>
    IEnumerable<SeverityLevel> Severities { get; }

    /// <summary>
    /// Copies all properties of the given <paramref name="dataFlaggingOptions"/> to this instance.
    /// </summary>
    void CopyFrom(IDataFlaggingOptions dataFlaggingOptions);
}
