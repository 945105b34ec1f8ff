/*
 * Collects the data entities a logging group writes, a 300-slot buffer of timestamps whose data is
 * missing, and a display name.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging;

public class LoggingGroupLoggerInformation
{
    public HashSet<ILantariaDataEntityIdentifier> DataEntitiesToLog { get; } = [];

    public RingBuffer<DateTime> MissingLoggedDataTimestamps { get; } = new RingBuffer<DateTime>(300);

    private readonly string _loggingGroupName;

    public LoggingGroupLoggerInformation(DataLoggingRule dataLoggingRule, string loggingGroupName)
    {
        // Joins rule group, rule and logging group names, for example "G - R - X".
        _loggingGroupName = $"{dataLoggingRule.Group.Name} - {dataLoggingRule.Name} - {loggingGroupName}";
    }

    public void AddEntityToLog(ILantariaDataEntityIdentifier dataEntityToLog)
    {
        // A HashSet, so adding an identifier already present has no effect.
        DataEntitiesToLog.Add(dataEntityToLog);
    }

    public override string ToString()
    {
        return _loggingGroupName;
    }
}
