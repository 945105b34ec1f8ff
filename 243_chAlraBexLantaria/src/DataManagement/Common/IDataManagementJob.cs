using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Common;

/// <summary>
/// Represents a defined task within the data management framework.
/// Several variations of this job can be created, including backup, copy, and purge operations.
/// However, these jobs must not be executed simultaneously.
/// Furthermore, some jobs cannot be initiated while the data recording process is active.
/// </summary>
public interface IDataManagementJob : IDisposable
{
    #region Events

    /// <summary>
    /// Occurs when progress has changed.
    /// </summary>
    event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

    /// <summary>
    /// Occurs when the job has completed.
    /// </summary>
    event EventHandler<DataManagementJobCompletedEventArgs> Completed;

    /// <summary>
    /// Occurs when some information are generated.
    /// </summary>
    event EventHandler<string> InformationGenerated;

    /// <summary>
    /// Occurs when a new job execution is created.
    /// </summary>
    public event EventHandler<Lantaria.EventArgs<IDataManagementJobExecution>> JobExecutionCreated;

    #endregion

    #region Properties

    /// <summary>
    /// The unique identifier for this job.
    /// </summary>
    Guid Id { get; }

    /// <summary>
    /// The type of this job.
    /// </summary>
    DataManagementJobTypeDefinition Type { get; }

    /// <summary>
    /// The status of this job.
    /// </summary>
    DataManagementJobStatusDefinition JobStatus { get; }

    /// <summary>
    /// <c>true</c> if the job execution can be removed, i.e., it is not running,
    /// otherwise <c>false</c>.
    /// </summary>
    bool IsTrashable { get; }

    /// <summary>
    /// The total number of execution created by this job, including those trashed or cancelled.
    /// </summary>
    int TotalNumberOfExecution { get; }

    /// <summary>
    /// A collection of executions that have been trashed or cancelled, along with their respective output information.
    /// </summary>
    IEnumerable<IDataManagementJobExecution> TrashedOrCancelledExecutions { get; }
    #endregion

    #region Methods

    /// <summary>
    /// Cancels execution of the data management job asynchronously.
    /// </summary>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    Task CancelAsync();

    /// <summary>
    /// Removes the data management job execution asynchronously.
    /// </summary>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    Task TrashAsync();

    /// <summary>
    /// Gets the compression data associated with the data management job, if one exists.
    /// </summary>
    /// <returns>
    /// The compression information or null if not available.
    /// </returns>
    ICompressionData GetCompressionData();
    #endregion
}
