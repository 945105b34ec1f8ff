using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Server.Client.Infrastructure.Messages;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Microsoft.Win32;
using NLog;
using NLog.Config;
using NLog.Targets;
using Prism.Commands;
using Prism.Events;
using LogLevel = NLog.LogLevel;
using NLog.Layouts;
using ch.AlraBex.Lantaria.Server.Client.UI.Properties;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    using Resources = ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources;
    /// <summary>
    ///     Shows the log messages of NLog
    /// </summary>
    public class LogMessagesViewModel : LantariaViewModel
    {
        #region Constants

        /// <summary>
        /// The maximum number of log events that will be displayed.
        /// </summary>
        public const int MAX_EVENTS_DISPLAYED = 1000;

        /// <summary>
        /// The maximum number of log events that can be awaiting display in queue.
        /// </summary>
        public const int MAX_EVENTS_IN_QUEUE = 5000;

        /// <summary>
        /// The maximum number of log events that can be collected from the queue at onece.
        /// </summary>
        public const int EVENTS_BATCH_MAX_SIZE = 1000;

        /// <summary>
        /// The maximum time to wait for events while collecting events at once from the queue.
        /// </summary>
        public const int EVENTS_BATCH_MAX_WAIT_TIMESPAN_MS = 300;

        #endregion

        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger();

        private readonly ICoreManager _coreManager;

        private readonly IApplicationEnvironmentService _applicationEnvironmentService;

        private LimitedSizeBlockingQueue<LogEventInfo> _logMessagesQueue;

        private CancellationTokenSource _logMessagesQueueThreadCancellationTokenSource;

        private MonitoredThread _logMessagesQueueThread;

        private string _applicationName;

        private MethodCallTarget _methodCallTarget;

        #endregion

        #region Commands

        /// <summary>
        /// Gets or sets the clear messages command.
        /// </summary>
        /// <value>
        /// The clear messages command.
        /// </value>
        public DelegateCommand ClearMessagesCommand
        {
            get => GetValue<DelegateCommand>();
            set => SetValue(value);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title => Resources.LogMessagesModuleTitle;

        /// <summary>
        ///     List of the events shown in the grid.
        /// </summary>
        public ObservableCollection<LoggingEventViewModel> EventsList
        {
            get => GetValue<ObservableCollection<LoggingEventViewModel>>();
            set => SetValue(value);
        }

        /// <summary>
        ///     List of all the severities that have to be displayed for nlog messages
        /// </summary>
        public ObservableCollection<LogLevel> VisibleLevels
        {
            get => GetValue<ObservableCollection<LogLevel>>();
            set => SetValue(value);
        }

        /// <summary>
        ///     The text that is used to filter the grid content
        /// </summary>
        public string SearchedString
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should display fatal.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance should display fatal; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayFatal
        {
            get => GetValue<bool>();
            set
            {
                SetValue(value);
                UpdateSeverity(LogLevel.Fatal, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should display error.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance should display error; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayError
        {
            get => GetValue<bool>();
            set
            {
                SetValue(value);
                UpdateSeverity(LogLevel.Error, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should display warning.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance should display warning; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayWarning
        {
            get => GetValue<bool>();
            set
            {
                SetValue(value);
                UpdateSeverity(LogLevel.Warn, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should display info.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance should display info; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayInfo
        {
            get => GetValue<bool>();
            set
            {
                SetValue(value);
                UpdateSeverity(LogLevel.Info, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should display debug.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance should display debug; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayDebug
        {
            get => GetValue<bool>();
            set
            {
                SetValue(value);
                UpdateSeverity(LogLevel.Debug, value);
            }
        }

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessagesViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        ///<param name="coreManager">The core manager.</param>
        public LogMessagesViewModel(IEventAggregator eventAggregator, ICoreManager coreManager)
        {
            _coreManager = coreManager;

            VisibleLevels = new ObservableCollection<LogLevel>();
            EventsList = new ObservableCollection<LoggingEventViewModel>();

            ClearMessagesCommand = new DelegateCommand(ClearMessages);

            _applicationEnvironmentService = PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();

            // Must be called before adding the new target.
            InitializeDisplayedSeverities();

            // The queue is created before StartListening because the new target's callback
            // enqueues into it as soon as it is registered.
            _logMessagesQueue = new LimitedSizeBlockingQueue<LogEventInfo>(MAX_EVENTS_IN_QUEUE, nameof(_logMessagesQueue));
            _logMessagesQueue.QueueLimitReached += OnQueueCapacityReached;

            StartListening();

            // On application close the target is detached and the worker is cancelled. The queue
            // itself is kept.
            eventAggregator.GetEvent<ApplicationClosingEvent>().Subscribe(StopListening);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts listening.
        /// </summary>
        private void StartListening()
        {
            // The key under which the target is registered. StopListening removes the target under
            // the value stored here, so on an instance-name change it must run before this line
            // overwrites it.
            _applicationName = ExecutionContext.Instance.EntryAssemblyName.Name + "-" + _coreManager.Configuration.GlobalConfiguration.InstanceName;

            _methodCallTarget = new MethodCallTarget(string.Empty, OnLoggerNewMessage);
            LantariaTechnicalLogSettings.GetInstance(_applicationName).AddExternalTarget(_methodCallTarget, LoggingLevel.Information);

            _logMessagesQueueThreadCancellationTokenSource = new CancellationTokenSource();

            _logMessagesQueueThread = new MonitoredThread(() => LogMessagesQueueThreadWorker(_logMessagesQueueThreadCancellationTokenSource.Token), nameof(_logMessagesQueueThread));

            _logMessagesQueueThread.Thread.Start();

            _coreManager.Configuration.GlobalConfiguration.PropertyChanged += OnGlobalConfigurationPropertyChanged;
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        private void StopListening()
        {
            _coreManager.Configuration.GlobalConfiguration.PropertyChanged -= OnGlobalConfigurationPropertyChanged;

            LantariaTechnicalLogSettings.GetInstance(_applicationName).RemoveExternalTarget(_methodCallTarget);

            // Cancel comes before Dispose. The worker treats both OperationCanceledException and
            // ObjectDisposedException as a normal end.
            _logMessagesQueueThreadCancellationTokenSource?.Cancel();
            _logMessagesQueueThread = null;
            _logMessagesQueueThreadCancellationTokenSource?.Dispose();
        }

        /// <summary>
        ///     Initialize the list of severities to display
        /// </summary>
        private void InitializeDisplayedSeverities()
        {
            DisplayDebug = true;
            DisplayInfo = true;
            DisplayWarning = true;
            DisplayError = true;
            DisplayFatal = true;
        }

        /// <summary>
        /// Clears the messages.
        /// </summary>
        private void ClearMessages()
        {
            EventsList.Clear();
        }

        /// <summary>
        /// Each call raises PropertyChanged for the collection property itself. Bindings that read
        /// VisibleLevels as a whole are then re-evaluated, not only observers of its collection
        /// events.
        /// </summary>
        private void UpdateSeverity(LogLevel logLevel, bool isPresent)
        {
            if (isPresent)
            {
                VisibleLevels.Add(logLevel);
            }
            else
            {
                VisibleLevels.Remove(logLevel);
            }

            RaisePropertyChanged(nameof(VisibleLevels));
        }

        /// <summary>
        /// Logs the messages queue thread worker.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        private void LogMessagesQueueThreadWorker(CancellationToken cancellationToken)
        {
            // Collects events into batches and hands each batch to the UI thread in one dispatcher
            // call. An exception not caught inside the loop ends this thread for good.
            try
            {
                var stopWatch = new Stopwatch();

                while (!cancellationToken.IsCancellationRequested)
                {
                    var logEventInfoList = new List<LogEventInfo>();

                    try
                    {
                        // Blocks until at least one event arrives, so an empty batch is never
                        // dispatched.
                        logEventInfoList.Add(_logMessagesQueue.Dequeue(cancellationToken));

                        // The 300 ms window starts at the first event of the batch, not at the
                        // start of the loop. For example, with events every 50 ms a batch holds
                        // about six or seven; a burst stops at 1000.
                        stopWatch.Start();

                        // Starts at 1 because the first event has already been added.
                        for (int i = 1; i < EVENTS_BATCH_MAX_SIZE; i++)
                        {
                            int maxWaitTimeRemainingMs = EVENTS_BATCH_MAX_WAIT_TIMESPAN_MS - (int)stopWatch.ElapsedMilliseconds;

                            // The remaining-time check comes first so TryDequeue is never given a
                            // zero or negative timeout.
                            if (maxWaitTimeRemainingMs <= 0 || !_logMessagesQueue.TryDequeue(maxWaitTimeRemainingMs, out var logEventInfo, cancellationToken))
                            {
                                break;
                            }

                            logEventInfoList.Add(logEventInfo);
                        }

                        stopWatch.Reset();
                    }
                    catch (Exception exception) when (exception is ObjectDisposedException || exception is OperationCanceledException)
                    {
                        _logger.Debug(exception, "Worker CoreManager BusinessEvent Thread is terminated");

                        break;
                    }

                    // EventsList is bound to the grid, so it is changed only on the UI thread.
                    _applicationEnvironmentService.DispatcherInvoke(() =>
                    {
                        // Overflow beyond MAX_EVENTS_DISPLAYED. For example, 950 shown plus a
                        // batch of 100 gives 50. A batch holds at most EVENTS_BATCH_MAX_SIZE,
                        // which equals the display limit, so this value never exceeds
                        // EventsList.Count.
                        int numberOfItemToRemove = EventsList.Count + logEventInfoList.Count - MAX_EVENTS_DISPLAYED;

                        if (numberOfItemToRemove > 0)
                        {
                            EventsList.RemoveRange(0, numberOfItemToRemove - 1);
                        }

                        try
                        {
                            EventsList.AddRange(logEventInfoList.Select(lei => new LoggingEventViewModel(lei)));
                        }
                        catch (Exception exception)
                        {
                            // A failure while converting or adding the batch is logged and
                            // dropped. The worker keeps running.
                            _logger.Debug(exception);
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Worker CoreManager BusinessEvent Thread has stopped!");
            }
        }

        /// <summary>
        /// Called when a new log is sent.
        /// </summary>
        /// <param name="logEventInfo">The log event information.</param>
        /// <param name="objects">The objects.</param>
        private void OnLoggerNewMessage(LogEventInfo logEventInfo, object[] objects)
        {
            // Runs on the logging thread and only enqueues. Once MAX_EVENTS_IN_QUEUE is reached
            // the queue raises QueueLimitReached.
            _logMessagesQueue.Enqueue(logEventInfo);
        }

        /// <summary>
        /// Called when queue capacity has been reached.
        /// </summary>
        /// <param name="loggingQueue">The logging queue.</param>
        /// <param name="message">The message.</param>
        private static void OnQueueCapacityReached(LimitedSizeBlockingQueue<LogEventInfo> loggingQueue, string message)
        {
            _logger.Error("Logging events queue capacity has been reached! Events will be discarded as needed to make room.");
        }

        /// <summary>
        /// Called when global configuration property has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnGlobalConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Restarting registers the target under a name built from the new InstanceName. Events
            // already in the queue are kept.
            if (e.PropertyName == nameof(_coreManager.Configuration.GlobalConfiguration.InstanceName))
            {
                // In case instance name changes, we must reconfigure the nLog target to use new file naming.
                StopListening();

                StartListening();
            }
        }

        #endregion
    }
}
