/*
 * Mirrors one data-management job execution into change-notified properties for display, tracking
 * its status and its queue, start and stop times. The constructor copies the execution's current
 * status and subscribes to the execution's status-change and completion events and to the job's
 * completion event. It then calls SetStatus, which picks one Set* method per status to fill in the
 * times. While the job runs, a one-second timer raises ExecutionDuration notifications so a bound
 * view can show live elapsed time. When the job is trashed or cancelled, or the execution
 * completes, all subscriptions are removed and the references and timer released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Timers;
using ch.AlraBex.Lantaria.Annotations;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    /// <summary>
    /// Derived types supply the job type, time range and extra text. This base owns all status and
    /// timing state, whose setters are private and change only in response to the constructor and
    /// the subscribed events.
    /// </summary>
    public abstract class DataManagementJobInformation : IDataManagementJobInformation, INotifyPropertyChanged
    {
        #region Private Fields

        private DateTime m_executionStart;
        private DateTime m_executionStop;
        private DateTime m_queuedSince;
        private Timer m_timer;
        /// <summary>
        /// Both references are set to null once the job ends, which is why later code reaches them
        /// through null-conditional access.
        /// </summary>
        private IDataManagementJobExecution m_dataManagementJobExecution;
        private IDataManagementJob m_dataManagementJob;
        private bool m_jobStarted;
        /// <summary>
        /// Starting at Queued means an execution that is already queued raises no status
        /// notification in the constructor and leaves JobStarted false.
        /// </summary>
        private DataManagementJobStatusDefinition m_dataManagementJobStatus = DataManagementJobStatusDefinition.Queued;

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Fields

        public abstract DataManagementJobTypeDefinition DataManagementJobType { get; }
        public abstract DateTime JobRangeFromDateTime { get; }
        public abstract DateTime JobRangeToDateTime { get; }
        /// <summary>
        /// Stays Guid.Empty when the execution has no job attached.
        /// </summary>
        public Guid JobId { get; } = Guid.Empty;
        public abstract string JobAdditionalInformations { get; }

        public bool JobStarted
        {
            get => m_jobStarted;
            // Only the status setter assigns this, and only to true, so once started a job never
            // reads as not started again.
            private set => SetField(ref m_jobStarted, value);
        }

        public DateTime QueuedSince
        {
            get => m_queuedSince;
            private set
            {
                SetField(ref m_queuedSince, value);
                // ExecutionDuration is notified as well, so views bound to it refresh whenever the
                // queue time changes.
                OnPropertyChanged(nameof(ExecutionDuration));
            }
        }

        public DateTime ExecutionStart
        {
            get => m_executionStart;
            private set => SetField(ref m_executionStart, value);
        }

        public DateTime ExecutionStop
        {
            get => m_executionStop;
            private set => SetField(ref m_executionStop, value);
        }

        public TimeSpan ExecutionDuration
        {
            get
            {
                // The duration is zero until a non-Queued status has been seen and a start time
                // recorded.
                if (!JobStarted || ExecutionStart == default)
                {
                    return TimeSpan.Zero;
                }
                // With no stop time yet, the duration is measured against the current UTC clock;
                // for example, a start of 10:00:00 read at 10:00:05 gives five seconds.
                TimeSpan requestDuration = ExecutionStop == default ? (DateTime.UtcNow - ExecutionStart) : (ExecutionStop - ExecutionStart);
                // A negative span, such as a stop earlier than the start, is clamped to zero.
                return requestDuration > TimeSpan.Zero ? requestDuration : TimeSpan.Zero;
            }
        }

        public DataManagementJobStatusDefinition DataManagementJobStatus
        {
            get => m_dataManagementJobStatus;
            private set
            {
                SetField(ref m_dataManagementJobStatus, value);
                // Any status other than Queued marks the job as started.
                if (m_dataManagementJobStatus != DataManagementJobStatusDefinition.Queued)
                {
                    JobStarted = true;
                }
            }
        }

        #endregion

        #region Constructors
        protected DataManagementJobInformation(IDataManagementJobExecution dataManagementJobExecution)
        {
            if (dataManagementJobExecution == null)
            {
                throw new ArgumentNullException(nameof(dataManagementJobExecution));
            }
            m_dataManagementJob = dataManagementJobExecution.DataManagementJob;
            m_dataManagementJobExecution = dataManagementJobExecution;
            // With no job, the job Completed event is not subscribed and JobId keeps its default.
            if (m_dataManagementJob != null)
            {
                m_dataManagementJob.Completed += OnDataManagementJobCompleted;
                JobId = m_dataManagementJobExecution.DataManagementJob.Id;
            }
            DataManagementJobStatus = m_dataManagementJobExecution.JobStatus;
            m_dataManagementJobExecution.JobStatusChanged += OnDataManagementJobExecutionStatusChanged;
            m_dataManagementJobExecution.Completed += OnDataManagementJobExecutionCompleted;
            // The timer is created stopped and only SetRunning starts it; AutoReset makes it fire
            // every 1000 ms until it is stopped.
            m_timer = new Timer(1000) { AutoReset = true };
            m_timer.Elapsed += TimerElapsed;
            // Running the dispatch once here fills in the times for an execution that is already
            // running or finished when this object is built.
            SetStatus();
        }
        #endregion
        #region Methods
        #region Event Handlers

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so notifications from
            // TimerElapsed arrive off the thread that created this object.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Assigns and notifies only when the value differs under default equality, so setting
            // the same status twice raises nothing.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            OnPropertyChanged(nameof(ExecutionDuration));
        }

        private void SetQueued()
        {
            // Keeps the first queue time seen; later Queued updates do not overwrite it.
            if (QueuedSince == default)
            {
                QueuedSince = m_dataManagementJobExecution?.QueuedSince ?? default;
            }
        }

        private void SetRunning()
        {
            // A job never seen queued uses its execution start as its queue time.
            if (QueuedSince == default)
            {
                QueuedSince = m_dataManagementJobExecution?.ExecutionStart ?? default;
            }
            ExecutionStart = m_dataManagementJobExecution?.ExecutionStart ?? default;
            m_timer.Start();
        }

        private void SetFinished()
        {
            m_timer.Stop();
            // A job that finishes without having been seen running gets a start equal to its stop,
            // so its duration shows zero.
            if (ExecutionStart == default)
            {
                ExecutionStart = m_dataManagementJobExecution?.ExecutionStop ?? default;
            }

            ExecutionStop = m_dataManagementJobExecution?.ExecutionStop ?? default;
            OnPropertyChanged(nameof(ExecutionDuration));
        }

        private void SetCancelled(DateTime date)
        {
            m_timer?.Stop();
            // Only an open interval is closed, so an existing stop time is never replaced.
            if (ExecutionStart != default && ExecutionStop == default)
            {
                ExecutionStop = date;
            }
            OnPropertyChanged(nameof(ExecutionDuration));
        }

        private void SetError()
        {
            m_timer.Stop();
            if (ExecutionStart != default && ExecutionStop == default)
            {
                ExecutionStop = m_dataManagementJobExecution.ExecutionStop;
            }
            OnPropertyChanged(nameof(ExecutionDuration));
        }

        private void SetTrashed()
        {
            m_timer?.Stop();
            OnPropertyChanged(nameof(ExecutionDuration));
        }

        private void OnDataManagementJobExecutionStatusChanged(object sender, EventArgs<DataManagementJobStatusDefinition> eventArgs)
        {
            // The status is read from the execution rather than from the event arguments.
            DataManagementJobStatus = m_dataManagementJobExecution?.JobStatus;
            SetStatus();
        }

        private void OnDataManagementJobExecutionCompleted(object sender, DataManagementJobCompletedEventArgs completionProgressChangedEventArgs)
        {
            // Completion of the execution ends tracking without changing the status.
            UnregisterAllEventsAndReleaseReferences();
        }

        private void OnDataManagementJobCompleted(object sender, DataManagementJobCompletedEventArgs dataManagementJobCompletedEventArgs)
        {
            // Trashed is checked before Cancelled; when neither flag is set, this handler changes
            // nothing.
            if (dataManagementJobCompletedEventArgs.Trashed)
            {
                DataManagementJobStatus = DataManagementJobStatusDefinition.Trashed;
                SetTrashed();
                UnregisterAllEventsAndReleaseReferences();
            }
            else if (dataManagementJobCompletedEventArgs.Cancelled)
            {
                // In this situation, the state machine might not have received a cancelled 
                // event, therefore it is not possible to rely on exec job status.
                DataManagementJobStatus = DataManagementJobStatusDefinition.Cancelled;
                // The environment's current time stands in for the stop time, because the
                // execution may not have recorded one.
                SetCancelled(LantariaEnvironment.Instance.Now);
                UnregisterAllEventsAndReleaseReferences();
            }
        }

        /// <summary>
        /// Every step is guarded by a null check, so a second call, such as a completion after a
        /// trash, does nothing.
        /// </summary>
        private void UnregisterAllEventsAndReleaseReferences()
        {
            if (m_dataManagementJob != null)
            {
                m_dataManagementJob.Completed -= OnDataManagementJobCompleted;
                m_dataManagementJob = null;
            }
            if (m_dataManagementJobExecution != null)
            {
                m_dataManagementJobExecution.JobStatusChanged -= OnDataManagementJobExecutionStatusChanged;
                m_dataManagementJobExecution.Completed -= OnDataManagementJobExecutionCompleted;
                m_dataManagementJobExecution = null;
            }
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Elapsed -= TimerElapsed;
                m_timer.Dispose();
                m_timer = null;
            }
        }

        private void SetStatus()
        {
            // Cancelling, and any status not matched here, leaves the times and the timer
            // unchanged.
            if (DataManagementJobStatus.Equals(DataManagementJobStatusDefinition.Queued))
            {
                SetQueued();
            }
            else if (DataManagementJobStatus.Equals(DataManagementJobStatusDefinition.Running))
            {
                SetRunning();
            }
            else if (!DataManagementJobStatus.Equals(DataManagementJobStatusDefinition.Cancelling))
            {
                if (DataManagementJobStatus.Equals(DataManagementJobStatusDefinition.Cancelled))
                {
                    // For a cancellation reported through the execution, its recorded stop time
                    // closes the interval.
                    SetCancelled(m_dataManagementJobExecution?.ExecutionStop ?? default);
                }
                else if (DataManagementJobStatus.Equals(DataManagementJobStatusDefinition.Trashed))
                {
                    SetTrashed();
                }
                else if (DataManagementJobStatus.Equals(DataManagementJobStatusDefinition.Error))
                {
                    SetError();
                }
                else if (DataManagementJobStatus.Equals(DataManagementJobStatusDefinition.Finished))
                {
                    SetFinished();
                }
            }
        }

        #endregion
        #endregion

    }
}
