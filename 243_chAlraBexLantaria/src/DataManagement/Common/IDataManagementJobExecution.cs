using System;
using System.Threading.Tasks;

using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Common;

/// <summary>
/// This interface represents a process launched by the <see cref="IDataManagementJob"/>.
/// </summary>
public interface IDataManagementJobExecution : IDisposable
{
    #region Events

    /// <summary>
    /// Occurs when the status property is changed.
    /// </summary>
    event EventHandler<Lantaria.EventArgs<DataManagementJobStatusDefinition>> JobStatusChanged;

    /// <summary>
    /// Occurs when progress has changed.
    /// </summary>
    event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

    /// <summary>
    /// Occurs when the job has completed.
    /// </summary>
    event EventHandler<DataManagementJobCompletedEventArgs> Completed;
    #endregion

    #region Properties

    /// <summary>
    /// The status of this execution.
    /// </summary>
    DataManagementJobStatusDefinition JobStatus { get; }

    /// <summary>
    /// The type of this execution.
    /// </summary>
    DataManagementJobTypeDefinition JobType { get; }

    /// <summary>
    /// The job from which the execution is created.
    /// </summary>
    IDataManagementJob DataManagementJob { get; }

    /// <summary>
    /// The serial number of this execution.
    /// Each job can generate multiple executions, and this number represents the execution's position in the sequence.
    /// </summary>
    int JobExecutionOccurenceNumber { get; }

    /// <summary>
    /// The date and time when the execution was queued.
    /// </summary>
    DateTime QueuedSince { get; }

    /// <summary>
    /// The date and time when the execution started.
    /// </summary>
    DateTime ExecutionStart { get; }

    /// <summary>
    /// The date and time when the execution stopped.
    /// </summary>
    DateTime ExecutionStop { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Cancels execution of the execution asynchronously.
    /// </summary>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    Task CancelAsync();

    /// <summary>
    /// Removes the data management execution asynchronously.
    /// </summary>
    /// <returns>
    /// A task that represents the asynchronous operation.
    /// </returns>
    Task TrashAsync();

    #endregion
}
