using ch.AlraBex.Lantaria.DataManagement.Common.Backup;

namespace ch.AlraBex.Lantaria.DataManagement.Common;

/// <summary>
/// Represents a data management job responsible for transferring data from one storage location to another.
/// The backup job copies the entire repository to a new location, with options to specify whether to include raw data files.
/// It generates a result file that contains ten lines, each holding a GUID.
/// They identify different versions of software files that are necessary to restore the server.
/// Additionally, these lines contain:
/// <list type="number">
/// <item>The path where the database is located,</item>
/// <item>The path where the data files are stored,</item>
/// <item>The path where configuration files are found.</item>
/// </list>
/// </summary>
public interface IDataManagementBackupJob : IDataManagementJob
{
    #region Properties

    /// <summary>
    /// The file formats and options related to the backup of data.
    /// </summary>
    BackupDataManagementJobOptions DataBackupOptions { get; }

    #endregion
}
