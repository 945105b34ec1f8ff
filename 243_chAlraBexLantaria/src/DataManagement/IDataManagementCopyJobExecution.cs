using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.DataManagement;

/// <summary>
/// This interface represents a process launched by the <see cref="IDataManagementJob"/>.
/// </summary>
public interface IDataManagementCopyJobExecution : IDataManagementJobExecution
{
    #region Properties

    /// <summary>
    /// The data management job associated with this execution.
    /// </summary>
    IDataManagementCopyJob DataManagementJob { get; }

    /// <summary>
    /// Indicates whether an alarm has been detected in any of the data written to the files.
    /// This includes:
    /// <list type="bullet">
    /// <item>Events,</item>
    /// <item>Datastreams with <see cref="GenericStatus.Alarm" /> or <see cref="GenericStatus.DangerousAlarm" />,</item>
    /// <item>Datastreams with a Generic Status above the start alarm level specified in the Alarm Options files.</item>
    /// </list>
    /// </summary>
    bool AlarmDetectedInFile { get; }

    /// <summary>
    /// The time range specified for copying data, including both the start and end times.
    /// </summary>
    TimeRange CopyTimeRange { get; }

    #endregion
}
