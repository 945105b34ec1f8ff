/*
 * Abstract base for an action that runs a create-server workflow through a CreateHdfService
 * supplied by a subclass. Each settable input (instance name, location, repository file, overwrite
 * flag) raises its own change event when assigned, and the service reads Location, InstanceName
 * and OverwriteServerDataRepositoryFile from the action while it runs. Execute starts a background
 * MonitoredThread that runs SaveAsServerWorker.Process. That method calls NotifyActionStarted,
 * then the service's SaveAsServer, then NotifyActionCompleted. Cancel passes the request to the
 * service, which flags whichever step is running, and Steps and ServerDataInterface are read
 * straight from the service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration;



namespace ch.AlraBex.Lantaria.SystemManagement.Actions

{
 public abstract class CreateHdfAction : Interfaces.Actions.IAction, ch.AlraBex.Lantaria.Actions.IProjectAction
    {

        #region Events

        public event EventHandler ActionStarted;
        public event EventHandler<Interfaces.Actions.ActionCompleteEventArgs> ActionCompleted;
        public event CancelEventHandler ActionCanceled;

        public event EventHandler InstanceNameChanged;
        public event EventHandler LocationChanged;
        public event EventHandler ServerDataRepositoryFileChanged;

        public event EventHandler AdvancedSettingsEnabledChanged;
        public event EventHandler OverwriteServerDataRepositoryFileChanged;

        #endregion

        #region Properties

        public bool IsLocalHost { get; }

        private string _instanceName;
        public string InstanceName
        {
            get => _instanceName;
            set
            {
                _instanceName = value;
                // Raised on every assignment, even when the new value equals the old one or is
                // null, and handlers run on the assigning thread.
                InstanceNameChanged?.Invoke(this,EventArgs.Empty);
            }
        }

        private string _location;
        public string Location
        {
            get => _location;
            set
            {
                _location = value;
                LocationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public LantariaConfiguration Configuration { get; }

        public bool RenewIds { get; }

        /// <summary>
        /// The service builds its step list once and caches it, so every read returns the same
        /// OperationInfo objects that SaveAsServer updates while it runs.
        /// </summary>
        public IEnumerable<IOperationInfo> Steps => Service.GetSteps();

        private string _serverDataRepositoryFile;
        public string ServerDataRepositoryFile
        {
            get => _serverDataRepositoryFile;
            set
            {
                _serverDataRepositoryFile = value;
                ServerDataRepositoryFileChanged?.Invoke(this,EventArgs.Empty);
            }
        }

        private bool _overwriteServerDataRepositoryFile;

        public bool OverwriteServerDataRepositoryFile
        {
            get => _overwriteServerDataRepositoryFile;
            set
            {
                _overwriteServerDataRepositoryFile = value;
                OverwriteServerDataRepositoryFileChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Steps, ServerDataInterface, Execute and Cancel read this on every access, so Cancel only
        /// reaches the running workflow if it returns the same instance Execute used.
        /// </summary>
        protected abstract CreateHdfService Service { get; }
        public ServerDataInterface ServerDataInterface
        {
            get => Service.ServerDataInterface;
        }

        #endregion

        #region Constructor

        protected CreateHdfAction(LantariaConfiguration configuration, bool renewIds,
               bool isLocalHost)
        {
            Configuration = configuration;
            RenewIds = renewIds;
            IsLocalHost = isLocalHost;
        }

        #endregion

        #region Public methods
        public void Execute()
        {
            // Returns at once; ActionStarted and ActionCompleted are raised later on the new
            // thread, not on the caller's.
            new Lantaria.Threading.MonitoredThread(new ThreadStart(new SaveAsServerWorker(this, Service).Process),
                "SaveAsServer", false).Thread.Start();
        }

        public void Cancel()
        {
            // Only sets a flag on the current step. That step runs to completion and SaveAsServer
            // throws ActionCanceledException afterwards, or sooner if the step polls
            // CheckUserCancellation.
            Service.CancelOperation();
        }

        #endregion

        #region Notification methods

        public void NotifyActionStarted()
        {
            ActionStarted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The worker calls this once per run, with args that are empty on success or carry the
        /// cancellation or DatabaseManagementException.
        /// </summary>
        public void NotifyActionCompleted(Interfaces.Actions.ActionCompleteEventArgs args)
        {
            ActionCompleted?.Invoke(this, args);
        }

        #endregion
    }
}
