/*
 * Creates copy, purge and backup jobs, registers each in a dictionary paired with an unset
 * ManualResetEvent, hands them to a worker queue and lets callers await their completion. A job
 * must first come from one of the Create methods. The matching Run method then looks it up,
 * subscribes OnDataManagementJobCompleted, queues the job with the worker and waits on the event.
 * When the job raises Completed, the handler sets the event, removes the entry and disposes the
 * job, which releases the waiting Run call. Starting launches the worker and possibly a scheduler;
 * stopping disposes the scheduler, cancels all registered jobs in parallel, then stops the worker.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Ioc;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.FileRollManagement;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.Server.Core.DataManagement.Purge;
using ch.AlraBex.Lantaria.DataManagement.Common;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.Server.Core.DataManagement.Copy;
using ch.AlraBex.Lantaria.Server.Core.DataManagement.Backup;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    /// <summary>
    /// Element responsible for data management.
    /// </summary>
    public class DataManagementManager : CoreComponent, IDataManagementManager
    {
        /// <summary>
        /// Delay handed to each copy job. CreateCopyJob uses it only when the caller passes no
        /// override; for example, leaving the override null gives the one-minute default.
        /// </summary>
        public TimeSpan DelayEnsuringAllDataAreWrittenToStreams { get; set; } = TimeSpan.FromMinutes(1);

        #region Instance Creation

        /// <summary>
        /// Every dependency except dataManagementService is null-checked, and the service is stored
        /// as given.
        /// </summary>
        public DataManagementManager(IStorageManager storageManager, IServerConfigurationManager serverConfigurationManager,  IConfigurationManager configurationManager, IServerGateway[] serverGateways, IContainerExtension container, ILantariaDataManagementService dataManagementService)
        {
            _storageManager = storageManager ?? throw new ArgumentNullException("storageManager");
            _serverConfigurationManager = serverConfigurationManager ?? throw new ArgumentNullException("serverConfigurationManager");
            // EditableServerConfiguration is read right below to build the worker and later by the
            // Create methods, so a missing one is rejected up front.
            if (serverConfigurationManager.EditableServerConfiguration == null)
            {
                throw new ArgumentNullException(nameof(serverConfigurationManager.EditableServerConfiguration));
            }
            _configurationManager = configurationManager ?? throw new ArgumentNullException("configurationManager");
            _serverGateways = serverGateways ?? throw new ArgumentNullException("serverGateways");
            _container = container ?? throw new ArgumentNullException("container");
            // _fileRollManager is a field initializer and so already exists here; the worker gets
            // the queue size, compression timeout and interprocess synchronization flag from the
            // server configuration.
            _dataManagementWorker = new DataManagementWorker(
                _serverConfigurationManager.EditableServerConfiguration.MaximumNumberOfQueuedWorker,
                _serverConfigurationManager.EditableServerConfiguration.TimeoutForCompressionProcess,
                _serverConfigurationManager.EditableServerConfiguration.IsInterProcessSynchronizationEnabled,
                _fileRollManager);
            this._dataManagementService = dataManagementService;
        }

        /// <summary>
        /// Component Id accessor.
        /// </summary>        
        public override ComponentIdentifier ComponentId { get { return ComponentIdentifierProvider.DataManagementManager; } }

        /// <summary>
        /// Specify the Components on which the current object is dependent
        /// </summary>
        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get { return new ComponentIdentifier[] { ComponentIdentifierProvider.StorageManager }; } }

        #endregion

        #region Operations

        /// <summary>
        /// Asynchronous processing of copy/export of data
        /// </summary>
        public IDataManagementCopyJob CreateCopyJob(
            CopyDataManagementJobOptions options, IEnumerable<string> headerLines, TimeSpan? overrideDelayEnsuringAllDataAreWrittenToStreams = null)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            // Jobs can only be created while the component is running; the exception message
            // carries the current state.
            if (State != ComponentState.Running)
            {
                throw new NotSupportedException("Invalid manager state: " + State);
            }

            // Only when no temporary location is given are both it and the minimum free disk space
            // taken from the server configuration; a caller-supplied location leaves
            // MinimumFreeSpaceOnDisk as the caller set it. The options object passed in is
            // modified in place.
            if (string.IsNullOrEmpty(options.DestinationOptions.DataRepositoryOptions.TemporaryFilesLocation))
            {
                options.DestinationOptions.DataRepositoryOptions.TemporaryFilesLocation = _serverConfigurationManager.EditableServerConfiguration.TemporaryFilesDefaultLocation;
                options.DestinationOptions.RollFileOptions.MinimumFreeSpaceOnDisk = _serverConfigurationManager.EditableServerConfiguration.MinimumFreeSpaceOnDisk;
            }

            // Root data groups with at least one active applicable rule contribute all their
            // entities, and groups without one contribute none. The query is deferred and runs
            // whenever the job enumerates it.
            var dataEntities =
                _configurationManager.ActiveConfiguration.DataLogging.AllRootDataGroups.Where(g => g.AllApplicableRules.Any(r => r.IsActive)).SelectMany(g => g.AllEntities);
            // A non-null override wins over DelayEnsuringAllDataAreWrittenToStreams: passing
            // TimeSpan.FromSeconds(5) gives the job 5 seconds, passing null gives the property
            // value.
            DataManagementCopyJob dataManagementCopyJob = new DataManagementCopyJob(
                _dataManagementService,
                _configurationManager,
                dataEntities,
                options,
                headerLines,
                _storageManager.DataRepository,
                _fileRollManager,
                _serverGateways,
                _serverConfigurationManager.EditableServerConfiguration, overrideDelayEnsuringAllDataAreWrittenToStreams ?? DelayEnsuringAllDataAreWrittenToStreams);
            // Registration with an unset event is what makes the job acceptable to RunCopyAsync;
            // each call creates a new job, so Add never sees a duplicate key here.
            lock (_dataManagementJobs)
            {
                _dataManagementJobs.Add(dataManagementCopyJob, new ManualResetEvent(false));
            }

            return dataManagementCopyJob;
        }

        /// <summary>
        /// Execute the copy job
        /// </summary>
        /// <param name="copyJob">Copy job to be executed</param>
        /// <returns></returns>
        public async Task RunCopyAsync(IDataManagementCopyJob copyJob)
        {
            if (copyJob == null)
            {
                throw new ArgumentNullException(nameof(copyJob));
            }

            if (State != ComponentState.Running)
            {
                throw new NotSupportedException("Invalid manager state");
            }

            ManualResetEvent processEndedEvent;
            // The dictionary is also touched by the completion handler and OnStop, which may run
            // on other threads, so every access takes this lock.
            lock (_dataManagementJobs)
            {
                // Only jobs created by this manager and not yet completed are accepted; a finished
                // job has already been removed, so running it a second time throws here.
                if (!_dataManagementJobs.TryGetValue(copyJob, out processEndedEvent))
                {
                    throw new ArgumentException("copy job is not known by the datamanagement manager", nameof(copyJob));
                }
            }

            // The handler is attached before the job is queued, so a job that finishes immediately
            // still reaches it; attached afterwards, Completed could be missed and the wait below
            // would never end.
            copyJob.Completed += OnDataManagementJobCompleted;
            // The worker, not this method, runs the job; this method only waits for its
            // completion.
            _dataManagementWorker.AddJob(copyJob as IDataManagementRunnableJob);
            // The awaited task completes only after OnDataManagementJobCompleted sets this job's
            // event.
            await MonitoredTask.ExecuteTask(() =>
            {
                // The wait has no timeout, so it lasts until the job raises Completed.
                processEndedEvent.WaitOne();
            }, "Wait till job is completed").ConfigureAwait(false);
        }

        /// <summary>
        /// Creation of a purge job
        /// </summary>
        /// <param name="options">Describes the purge aspect of the job to be executed</param>
        /// <returns>purge job</returns>
        public IDataManagementPurgeJob CreatePurgeJob(PurgeDataManagementJobOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            if (State != ComponentState.Running)
            {
                throw new NotSupportedException("Invalid manager state");
            }

            // Unlike copy jobs, purge jobs get only the service, the options and the data
            // repository, and no temporary location defaults are applied.
            DataManagementPurgeJob dataManagementPurgeJob = new DataManagementPurgeJob(_dataManagementService, options, _storageManager.DataRepository);
            lock (_dataManagementJobs)
            {
                // The same registration as for copy jobs; without it RunPurgeAsync rejects the
                // job.
                _dataManagementJobs.Add(dataManagementPurgeJob, new ManualResetEvent(false));
            }

            return dataManagementPurgeJob;
        }

        /// <summary>
        /// Execute the purge job
        /// </summary>
        /// <param name="purgeJob">Purge job to execute</param>
        /// <returns>Task</returns>
        public async Task RunPurgeAsync(IDataManagementPurgeJob purgeJob)
        {
            if (purgeJob == null)
            {
                throw new ArgumentNullException(nameof(purgeJob));
            }

            if (State != ComponentState.Running)
            {
                throw new NotSupportedException("Invalid manager state");
            }

            ManualResetEvent processEndedEvent;
            lock (_dataManagementJobs)
            {
                // Purge jobs share the same dictionary and lookup rules as copy jobs.
                if (!_dataManagementJobs.TryGetValue(purgeJob, out processEndedEvent))
                {
                    throw new ArgumentException("Purge job is not known by the datamanagement manager", nameof(purgeJob));
                }
            }


            // Subscribed before queuing for the same reason as in RunCopyAsync.
            purgeJob.Completed += OnDataManagementJobCompleted;
            _dataManagementWorker.AddJob(purgeJob as IDataManagementRunnableJob);
            await MonitoredTask.ExecuteTask(() =>
            {
                // Blocks until the completion handler sets the event, with no timeout.
                processEndedEvent.WaitOne();
            }, "Wait till purge job is completed").ConfigureAwait(false);
        }



        /// <summary>
        /// Creation of a backup job
        /// </summary>
        /// <param name="options">Describes the backup setting of the job to be executed</param>
        /// <returns>backup job</returns>
        public IDataManagementBackupJob CreateBackupJob(BackupDataManagementJobOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            if (State != ComponentState.Running)
            {
                throw new NotSupportedException("Invalid manager state");
            }

            // The backup job is built from the same three inputs as a purge job.
            DataManagementBackupJob dataManagementPurgeJob = new DataManagementBackupJob(_dataManagementService, options, _storageManager.DataRepository);
            lock (_dataManagementJobs)
            {
                // Registered with an unset event so that RunBackupAsync can find and wait on it.
                _dataManagementJobs.Add(dataManagementPurgeJob, new ManualResetEvent(false));
            }

            return dataManagementPurgeJob;
        }

        /// <summary>
        /// Execute the backup job
        /// </summary>
        /// <param name="backupJob">backup job to execute</param>
        /// <returns>Task</returns>
        public async Task RunBackupAsync(IDataManagementBackupJob backupJob)
        {
            if (backupJob == null)
            {
                throw new ArgumentNullException(nameof(backupJob));
            }

            if (State != ComponentState.Running)
            {
                throw new NotSupportedException("Invalid manager state");
            }

            ManualResetEvent processEndedEvent;
            lock (_dataManagementJobs)
            {
                if (!_dataManagementJobs.TryGetValue(backupJob, out processEndedEvent))
                {
                    throw new ArgumentException("backup job is not known by the datamanagement manager", nameof(backupJob));
                }
            }


            // Attached before queuing so that completion cannot be missed.
            backupJob.Completed += OnDataManagementJobCompleted;
            _dataManagementWorker.AddJob(backupJob as IDataManagementRunnableJob);
            await MonitoredTask.ExecuteTask(() =>
            {
                processEndedEvent.WaitOne();
            }, "Wait till backup job is completed").ConfigureAwait(false);
        }

        /// <summary>
        /// Queue of the DataManagement job
        /// </summary>
        public ObservableCollection<IDataManagementJob> DataManagementJobs => _dataManagementWorker.DataManagementJobs;


        /// <summary>
        /// Queue of the DataManagement job execution
        /// </summary>
        public ObservableCollection<IDataManagementJobExecution> DataManagementJobExecutions => _dataManagementWorker.DataManagementJobExecutions;
        #endregion

        #region Management

        protected override void OnInitialize()
        {
            // The file roll manager, shared with the worker and copy jobs, is started at
            // initialization and stopped only at uninitialization, so it also runs while the
            // component is stopped.
            _fileRollManager.Start();
        }

        protected override void OnUninitialize()
        {
            _fileRollManager.Stop();
        }

        protected override bool OnStart()
        {
            // The watcher is only used by the scheduler created below.
            ICoreComponentsWatcher coreComponentsWatcher = _container.Resolve<ICoreComponentsWatcher>();

            _dataManagementWorker.Start();

            // Without a DataManagement section no scheduler is created and
            // _dataManagementScheduler keeps its previous value, which OnStop disposes through a
            // null-conditional call.
            if (_configurationManager.ActiveConfiguration?.DataManagement != null)
            {
                _dataManagementScheduler = new DataManagementSchedulerService(this, _storageManager, _serverConfigurationManager.EditableServerConfiguration, _configurationManager.ActiveConfiguration.DataManagement, coreComponentsWatcher, _serverConfigurationManager);
            }

            // Start always reports success; failures above surface as exceptions instead.
            return true;
        }

        protected override void OnStop()
        {
            _dataManagementScheduler?.Dispose();
            IDataManagementJob[] jobsToCancelSynchronously;
            lock (_dataManagementJobs)
            {
                // The keys are copied under the lock so that the cancellations below run outside
                // it and the completion handler can remove entries meanwhile without disturbing
                // the enumeration.
                jobsToCancelSynchronously = _dataManagementJobs.Keys.ToArray();
            }

            // Each job is cancelled and waited on synchronously, in parallel with the others. Wait
            // wraps a failure in an AggregateException, which the general catch logs, so one
            // failing job does not stop the rest.
            Parallel.ForEach(jobsToCancelSynchronously, dataManagementJob =>
            {
                try
                {
                    dataManagementJob.CancelAsync().Wait();
                }
                catch (Exception e)
                {
                    _logger.Error(e, "could not cancel some the jobs (timeout?");
                }
            });

            // Parallel.ForEach returns only after every cancellation has finished or failed, so
            // the worker is stopped last.
            _dataManagementWorker.Stop();
        }

        protected override void OnDispose()
        {
            // The worker is disposed before the base class runs its own disposal.
            _dataManagementWorker.Dispose();
            base.OnDispose();
        }

        /// <summary>
        /// Handler of the data management job completed event
        /// </summary>
        /// <param name="sender">Object sending the event (job data management)</param>
        /// <param name="completionProgressChangedEventArgs">Completion event argument</param>
        /// <returns></returns>
        private void OnDataManagementJobCompleted(object sender, DataManagementJobCompletedEventArgs completionProgressChangedEventArgs)
        {
            // The handler is attached only by the Run methods, so sender should be the job itself;
            // anything else throws.
            IDataManagementJob datamanagementJob = sender as IDataManagementJob;
            if (datamanagementJob == null)
            {
                throw new ArgumentException(nameof(sender) + " must be of type IDatamanagementJob", nameof(sender));
            }
            // Unsubscribing first means a repeated Completed from the same job does not run this
            // handler again.
            datamanagementJob.Completed -= OnDataManagementJobCompleted;

            lock (_dataManagementJobs)
            {
                ManualResetEvent processEndedEvent;
                // A job missing from the dictionary sets no event but is still disposed below.
                if (_dataManagementJobs.TryGetValue(datamanagementJob, out processEndedEvent))
                {
                    // Setting the event releases the WaitOne in the matching Run method, and
                    // removal makes a later run of the same job throw.
                    processEndedEvent.Set();
                    _dataManagementJobs.Remove(datamanagementJob);
                }
            }
            // Disposal happens outside the lock and after the waiting Run call has been released,
            // so callers resuming from it hold a disposed job.
            datamanagementJob.Dispose();
        }

        #endregion

        /// <summary>
        /// Maps each created, not yet completed job to the event its Run method waits on; every
        /// access locks on this dictionary.
        /// </summary>
        private readonly Dictionary<IDataManagementJob, ManualResetEvent> _dataManagementJobs = new Dictionary<IDataManagementJob, ManualResetEvent>();
        private readonly IStorageManager _storageManager;
        private readonly IServerConfigurationManager _serverConfigurationManager;
        private readonly IConfigurationManager _configurationManager;
        private readonly IServerGateway[] _serverGateways;
        private readonly IContainerExtension _container;
        private readonly DataManagementWorker _dataManagementWorker;
        /// <summary>
        /// Initialized inline so that it exists before the constructor hands it to the worker.
        /// </summary>
        private readonly FileRollManager _fileRollManager = new FileRollManager();
        /// <summary>
        /// Null until OnStart creates it, and stays null when the active configuration has no
        /// DataManagement section.
        /// </summary>
        private DataManagementSchedulerService _dataManagementScheduler;
        private readonly ILantariaDataManagementService _dataManagementService;
        /// <summary>
        /// Used by OnStop to log jobs whose cancellation failed.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("DataManagementManager");
    }
}
