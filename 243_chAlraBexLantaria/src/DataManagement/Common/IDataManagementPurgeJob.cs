using ch.AlraBex.Lantaria.DataManagement.Common.Purge;

namespace ch.AlraBex.Lantaria.DataManagement.Common;

/// <summary>
/// Represents a data management job responsible for permanently removing data files within a specified time range.
/// The status of these files in the database is set to invalid, preventing any further access to the data.
/// </summary>
public interface IDataManagementPurgeJob : IDataManagementJob
{
    #region Properties

    /// <summary>
    /// The options related to the purging of data.
    /// </summary>
    PurgeDataManagementJobOptions DataPurgeOptions { get; }

    #endregion
}
