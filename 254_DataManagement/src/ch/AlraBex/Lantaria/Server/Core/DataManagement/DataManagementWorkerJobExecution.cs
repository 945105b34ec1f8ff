using System;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    public abstract class DataManagementWorkerJobExecution : DataManagementJobExecution, IDataManagementRunnableJobExecution
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("DataManagementJobPrimitives");

        private readonly object _syncLock = new object();

        private IDataManagementJobWorker _jobWorker;

        private bool _completed;

        protected DataManagementWorkerJobExecution()
        {
            JobStatus = DataManagementJobStatusDefinition.Queued;
        }

        public override event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

        public override event EventHandler<DataManagementJobCompletedEventArgs> Completed;

        public event EventHandler<string> InformationGenerated;

        public override DataManagementJobTypeDefinition JobType => DataManagementJob.Type;

        protected abstract IDataManagementJobWorker CreateJobWorker();

        protected virtual void OnJobWorkerCompleted(IDataManagementJobWorker jobWorker)
        {
        }

        public void Run()
        {
            IDataManagementJobWorker jobWorker;
            lock (_syncLock)
            {
                if (_completed || JobStatus != DataManagementJobStatusDefinition.Queued)
                {
                    return;
                }
                jobWorker = CreateJobWorker();
                jobWorker.ProgressChanged += OnWorkerProgressChanged;
                jobWorker.InformationGenerated += OnWorkerInformationGenerated;
                jobWorker.RunWorkerCompleted += OnWorkerRunWorkerCompleted;
                _jobWorker = jobWorker;
                JobStatus = DataManagementJobStatusDefinition.Running;
            }
            try
            {
                jobWorker.RunAsync().Wait();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, JobType.DefinitionName + " execution failed");
                NotifyCompleted(DataManagementJobStatusDefinition.Error, exception);
            }
        }

        public override async Task CancelAsync()
        {
            IDataManagementJobWorker jobWorker;
            lock (_syncLock)
            {
                if (_completed)
                {
                    return;
                }
                jobWorker = _jobWorker;
                JobStatus = DataManagementJobStatusDefinition.Cancelling;
            }
            if (jobWorker != null && jobWorker.IsBusy)
            {
                await jobWorker.CancelAsync().ConfigureAwait(false);
            }
            NotifyCompleted(DataManagementJobStatusDefinition.Cancelled, null);
        }

        public override Task TrashAsync()
        {
            throw new NotSupportedException();
        }

        public override void Dispose()
        {
            IDataManagementJobWorker jobWorker;
            lock (_syncLock)
            {
                jobWorker = _jobWorker;
                _jobWorker = null;
            }
            if (jobWorker != null)
            {
                jobWorker.ProgressChanged -= OnWorkerProgressChanged;
                jobWorker.InformationGenerated -= OnWorkerInformationGenerated;
                jobWorker.RunWorkerCompleted -= OnWorkerRunWorkerCompleted;
                jobWorker.Dispose();
            }
        }

        private void OnWorkerProgressChanged(object sender, VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
        {
            ProgressChanged?.Invoke(this, verboseProgressChangedEventArgs);
        }

        private void OnWorkerInformationGenerated(object sender, string information)
        {
            InformationGenerated?.Invoke(this, information);
        }

        private void OnWorkerRunWorkerCompleted(object sender, CompletionProgressChangedEventArgs completionProgressChangedEventArgs)
        {
            OnJobWorkerCompleted(sender as IDataManagementJobWorker ?? _jobWorker);
            if (completionProgressChangedEventArgs.ErrorMessage != null)
            {
                NotifyCompleted(DataManagementJobStatusDefinition.Error, new Exception(completionProgressChangedEventArgs.ErrorMessage));
            }
            else if (completionProgressChangedEventArgs.Cancelled)
            {
                NotifyCompleted(DataManagementJobStatusDefinition.Cancelled, null);
            }
            else
            {
                NotifyCompleted(DataManagementJobStatusDefinition.Finished, null);
            }
        }

        private void NotifyCompleted(DataManagementJobStatusDefinition status, Exception error)
        {
            lock (_syncLock)
            {
                if (_completed)
                {
                    return;
                }
                _completed = true;
                JobStatus = status;
            }
            try
            {
                Completed?.Invoke(this, new DataManagementJobCompletedEventArgs(status, error));
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Exception in '" + JobType.DefinitionName + " execution Completed'");
            }
        }
    }
}
