using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.DataManagement;

/// <summary>
/// This interface represents a process launched by the <see cref="IDataManagementJob"/>.
/// </summary>
public interface IDataManagementPurgeJobExecution : IDataManagementJobExecution
{
    #region Properties

    /// <summary>
    /// The data management job associated with this execution.
    /// </summary>
    IDataManagementPurgeJob DataManagementJob { get; }

    /// <summary>
    /// The time range specified for purging data, including both the start and end times.
    /// </summary>
    TimeRange PurgeTimeRange { get; }

    #endregion
}
