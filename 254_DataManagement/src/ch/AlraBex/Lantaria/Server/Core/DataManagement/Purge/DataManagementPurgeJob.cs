/*
 * Wraps a single purge execution behind the job interfaces. Run moves the job from Queued to
 * Running, creates one DataManagementPurgeJobExecution and publishes it through
 * JobExecutionCreated. The job then forwards that execution's progress, information and completion
 * events to its own subscribers. CancelAsync, and Dispose through it, cancels the execution on a
 * monitored task and reports the job as Cancelled. The _jobCompleted flag ensures that later calls
 * to NotifyJobCompleted raise nothing, whichever of these paths calls it first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Hda;
using ch.AlraBex.Lantaria.DataManagement.Hdf;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement.Purge
{
    public class DataManagementPurgeJob : IDataManagementPurgeJob, IDataManagementRunnableJob
    {
        private readonly IDataRepository _sourceDataRepository;
        private static readonly Logger _logger = LoggerProvider.GetLogger("DataManagementJobPrimitives");

        /// <summary>
        /// Passed unchecked to each execution; it may be null, unlike the options and repository.
        /// </summary>
        private readonly ILantariaDataManagementService _dataManagementService;

        private DataManagementPurgeJobExecution _jobExecution;

        /// <summary>
        /// Set only by NotifyJobCompleted; CancelAsync reads it to skip cancelling a job that has
        /// already reported completion.
        /// </summary>
        private bool _jobCompleted;

        /// <summary>
        /// Marks that cancellation has begun; it is set under _syncLock, so only the first
        /// CancelAsync or Dispose call goes on.
        /// </summary>
        private bool _isDisposed;
        private readonly Object _syncLock = new Object();

        public DataManagementPurgeJob(ILantariaDataManagementService dataManagementService, PurgeDataManagementJobOptions options, IDataRepository sourceDataRepository)
        {
            DataPurgeOptions = options ?? throw new ArgumentNullException(nameof(options));
            _sourceDataRepository = sourceDataRepository ?? throw new ArgumentNullException(nameof(sourceDataRepository));
            this._dataManagementService = dataManagementService;
        }


        public Guid Id { get; } = Guid.NewGuid();

        public DataManagementJobTypeDefinition Type { get; } = DataManagementJobTypeDefinition.PurgeDataManagementJobTypeDefinition;

        public DataManagementJobStatusDefinition JobStatus { get; private set; } = DataManagementJobStatusDefinition.Queued;
        /// <summary>
        /// Fixed at one, matching the single execution that Run creates.
        /// </summary>
        public int TotalNumberOfExecution { get; } = 1;


        public void Run()
        {
            lock (_syncLock)
            {
                // A Running job passes this check too and gets a fresh execution; any other
                // status, such as Cancelling or Cancelled, makes Run do nothing.
                if (JobStatus == DataManagementJobStatusDefinition.Queued)
                {
                    JobStatus = DataManagementJobStatusDefinition.Running;
                }
                else if (JobStatus != DataManagementJobStatusDefinition.Running)
                {
                    return;
                }
            }
            // start an execution.
            _jobExecution = new DataManagementPurgeJobExecution(_dataManagementService, this, _sourceDataRepository);
            // Handlers are attached before JobExecutionCreated is raised, so events from the
            // execution reach this job as soon as listeners receive it.
            _jobExecution.Completed += OnExecutionCompleted;
            _jobExecution.ProgressChanged += OnProgressChanged;
            _jobExecution.InformationGenerated += OnInformationGenerated;

            JobExecutionCreated?.Invoke(this, new EventArgs<IDataManagementJobExecution>(_jobExecution));
        }

        public async Task CancelAsync()
        {
            lock (_syncLock)
            {
                if (_isDisposed) return;
                _isDisposed = true;
            }
            // A job that already completed keeps its final status instead of being marked
            // Cancelling.
            if (_jobCompleted) return;
            JobStatus = DataManagementJobStatusDefinition.Cancelling;
            // Captured locally so the task works on the execution that existed when cancellation
            // began.
            var jobExecution = _jobExecution;
            await MonitoredTask.ExecuteTask(() =>
            {
                if (jobExecution != null)
                {
                    // Exposes the cancelled execution to callers, then blocks inside the task
                    // until its own cancellation finishes.
                    TrashedOrCancelledExecutions = new[] { jobExecution };
                    jobExecution.CancelAsync().Wait();
                }
                // Set even when no execution was ever created, so a job cancelled while Queued
                // still ends as Cancelled.
                JobStatus = DataManagementJobStatusDefinition.Cancelled;
                NotifyJobCompleted();
            }).ConfigureAwait(false);
        }

        public Task TrashAsync()
        {
            throw new NotSupportedException();
        }

        public ICompressionData GetCompressionData()
        {
            return null;
        }

        public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<DataManagementJobCompletedEventArgs> Completed;
        public event EventHandler<string> InformationGenerated;
        public event EventHandler<EventArgs<IDataManagementJobExecution>> JobExecutionCreated;

        public bool IsTrashable
        {
            get;
        }
        public IEnumerable<IDataManagementJobExecution> TrashedOrCancelledExecutions
        {
            get;
            private set;
        }

        public PurgeDataManagementJobOptions DataPurgeOptions { get; }

        /// <summary>
        /// The exception argument goes into the event args; cancellation passes none.
        /// </summary>
        private void NotifyJobCompleted(Exception purgeExceptionMessage = null)
        {
            // Note that we don't want to notify this multiple times.
            if (!_jobCompleted)
            {
                _jobCompleted = true;

                try
                {
                    // Subscriber exceptions are logged rather than rethrown, so they cannot abort
                    // cancellation or execution completion.
                    Completed?.Invoke(this, new DataManagementJobCompletedEventArgs(JobStatus, purgeExceptionMessage));
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Exception in 'DataPurgeJob Completed'");
                }
            }
        }

        /// <summary>
        /// Disposing is cancellation; a second Dispose returns at once because _isDisposed is
        /// already set.
        /// </summary>
        public void Dispose()
        {
            // synchronous wait: dispose is no an async method.
            CancelAsync().Wait();
        }


        private void OnExecutionCompleted(object sender, DataManagementJobCompletedEventArgs completionProgressChangedEventArgs)
        {
            // The execution is disposed before its status is copied, and its error is then passed
            // on in the single Completed event.
            _jobExecution.Dispose();

            JobStatus = completionProgressChangedEventArgs.Status;

            NotifyJobCompleted(completionProgressChangedEventArgs.Error);
        }

        private void OnProgressChanged(object sender, VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
        {
            ProgressChanged?.Invoke(this, verboseProgressChangedEventArgs);
        }

        private void OnInformationGenerated(object sender, string s)
        {
            InformationGenerated?.Invoke(this, s);
        }
    }
}
