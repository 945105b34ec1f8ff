using System;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    /// <summary>
    /// Base for one execution of a data-management job; it stamps QueuedSince, ExecutionStart and
    /// ExecutionStop as the status changes and raises JobStatusChanged.
    /// </summary>
    public abstract class DataManagementJobExecution : IDataManagementJobExecution, IDisposable
    {
        /// <summary>
        /// Event raised when the status of the job is changed
        /// </summary>
        public event EventHandler<EventArgs<DataManagementJobStatusDefinition>> JobStatusChanged;

        protected DataManagementJobExecution()
        {
        }

        #region Properties

        public abstract event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
        public abstract event EventHandler<DataManagementJobCompletedEventArgs> Completed;

        /// <summary>
        /// Job status
        /// </summary>
        private DataManagementJobStatusDefinition m_jobStatus;

        /// <summary>
        /// Type of associated datamanagement job
        /// </summary>
        public abstract DataManagementJobTypeDefinition JobType { get; }

        /// <summary>
        /// Job status
        /// </summary>
        public DataManagementJobStatusDefinition JobStatus
        {
            get
            {
                return m_jobStatus;
            }
            protected set
            {
                // Setting the same status again records no timestamp and raises no event.
                if (m_jobStatus != value)
                {
                    m_jobStatus = value;

                    // Reads the field just assigned, so each branch sees the new status.
                    if (JobStatus.Equals(DataManagementJobStatusDefinition.Queued))
                    {
                        QueuedSince = LantariaEnvironment.Instance.Now;
                    }
                    else if (JobStatus.Equals(DataManagementJobStatusDefinition.Running))
                    {
                        ExecutionStart = LantariaEnvironment.Instance.Now;
                    }
                    else if (JobStatus.Equals(DataManagementJobStatusDefinition.Cancelling))
                    {
                        // nothing
                    }
                    else
                    {
                        ExecutionStop = LantariaEnvironment.Instance.Now;
                        // A job that ends without ever running (for example cancelled while
                        // queued) gets a zero duration instead of a start at DateTime.MinValue.
                        if (ExecutionStart == default)
                        {
                            ExecutionStart = ExecutionStop;
                        }
                    }

                    // Raised after the timestamps are updated, so handlers see consistent times.
                    JobStatusChanged?.Invoke(this, new EventArgs<DataManagementJobStatusDefinition>(value));
                }
            }
        }

        /// <summary>
        /// Date and time when the job entered the queue
        /// </summary>
        public DateTime QueuedSince { get; private set; }

        /// <summary>
        /// Date and time when the job has started its execution
        /// </summary>
        public DateTime ExecutionStart { get; private set; }

        /// <summary>
        /// Date and time when the job has ended its execution
        /// </summary>
        public DateTime ExecutionStop { get; private set; }

        /// <summary>
        /// Number of times the job has been executed
        /// </summary>
        public abstract int JobExecutionOccurenceNumber { get; }

        /// <summary>
        /// Associated Datamanagement job
        /// </summary>
        public abstract IDataManagementJob DataManagementJob { get; }

        #endregion

        public abstract Task CancelAsync();

        public abstract Task TrashAsync();

        public abstract void Dispose();
    }
}
