using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// This interface is responsible for creating job based on certain criteria, after job creation, the jobs can
/// be executed. Several job can be created but they cannot be executed in parallel. Some job can not be executed
/// while logging is running
/// </summary>
public interface IDataManagementManager : IManager
{
    #region Properties

    /// <summary>
    /// Gets the collection of data management jobs. A job has an unique identifier. The execution can return some file
    /// containing some informations depending of the type of the job which is executed.
    /// </summary>
    ObservableCollection<IDataManagementJob> DataManagementJobs { get; }

    /// <summary>
    /// Gets the collection of data management job execution..
    /// </summary>
    ObservableCollection<IDataManagementJobExecution> DataManagementJobExecutions { get; }

    /// <summary>
    /// In case of event and state file, a delay of 60 seconds is added by default. Actually, we are not sure if the data
    /// saved into file are complete (could remain some data to be written into streams). Adding a delay ensure that
    /// every data storage rules has been executed before we copy/backup/purge files.
    /// </summary>
    TimeSpan DelayEnsuringAllDataAreWrittenToStreams { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Creates a copy data management job.
    /// </summary>
    /// <param name="options">The specific options.</param>
    /// <param name="headerLines">The lines written inside the header.</param>
    /// <param name="overrideDelayEnsuringAllDataAreWrittenToStreams">Set a specific delay ensuring that all data are written to file streams.</param>
    /// <returns>The created data management object</returns>
    IDataManagementCopyJob CreateCopyJob(CopyDataManagementJobOptions options, System.Collections.Generic.IEnumerable<string> headerLines, TimeSpan? overrideDelayEnsuringAllDataAreWrittenToStreams = null);

    /// <summary>
    /// Run the copy job asynchronously.
    /// </summary>
    /// <param name="copyJob">
    /// The copy job.
    /// </param>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    Task RunCopyAsync(IDataManagementCopyJob copyJob);

    /// <summary>
    /// Creates a purge job.
    /// </summary>
    /// <param name="options">The specific options.</param>
    /// <returns>The created data management object</returns>
    IDataManagementPurgeJob CreatePurgeJob(PurgeDataManagementJobOptions options);

    /// <summary>
    /// Runs the purge job asynchronously.
    /// </summary>
    /// <param name="purgeJob"><see cref="IDataManagementPurgeJob"/>The purge job to run.
    /// </param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    Task RunPurgeAsync(IDataManagementPurgeJob purgeJob);

    /// <summary>
    /// Creates a backup job.
    /// </summary>
    /// <param name="options">The specific options.</param>
    /// <returns>The created data management object</returns>
    IDataManagementBackupJob CreateBackupJob(BackupDataManagementJobOptions options);

    /// <summary>
    /// Runs the specified backup job asynchronously in a separate thread.
    /// </summary>
    /// <param name="backupJob"> <see cref="IDataManagementBackupJob"/> Data management backup job.</param>
    /// <returns>
    /// <see cref="Task"/> encapsulating the running process.
    /// </returns>
    Task RunBackupAsync(IDataManagementBackupJob backupJob);

    #endregion
}
