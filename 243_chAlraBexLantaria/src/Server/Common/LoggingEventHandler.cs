/*
 * Forwards entries from the technical log to subscribers of OnLogMessage. The constructor
 * registers a method-call target at Debug level. The logging call then enqueues each entry and
 * signals a worker thread, which dequeues the entries one by one and raises the event on that
 * thread. Dispose removes the target, signals termination and joins the worker.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Threading;
using NLog.Targets;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public class LoggingEventHandler : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("LoggingEventHandler");

        #region Member Variables

        private readonly string _applicationName;
        bool _disposed;
        private readonly WaitHandle[] _eventArray;
        private readonly Queue<NLog.LogEventInfo> _queue;

        private MonitoredThread _logMessagesQueueThread;
        private readonly MethodCallTarget _methodCallTarget;

        #endregion // Member Variables

        #region Event

        public event EventHandler<TechnicalLogMessageEventArgs> OnLogMessage;

        #endregion // Event

        #region Construction

        public LoggingEventHandler(string applicationName)
        {
            _applicationName = applicationName;
            _disposed = false;
            _queue = new Queue<NLog.LogEventInfo>();
            // The order matters: WaitAny returns the lowest signalled index. Terminate at index 0
            // therefore wins over pending messages, and entries still queued at Dispose are never
            // delivered.
            _eventArray = new WaitHandle[2];
            _eventArray[0] = new ManualResetEvent(false); //terminate thread
            _eventArray[1] = new AutoResetEvent(false); //new message to log
            _logMessagesQueueThread = new MonitoredThread(LookUpThread, "LoggingEventHandler thread", false);
            _logMessagesQueueThread.Thread.Start();

            _methodCallTarget = new MethodCallTarget(string.Empty, OnInternalLogMessage);

            // From here on, every entry at Debug or above reaches OnInternalLogMessage on the
            // thread that logged it.
            LantariaTechnicalLogSettings.GetInstance(_applicationName).AddExternalTarget(_methodCallTarget, LoggingLevel.Debug);
        }

        #endregion // Construction

        #region IDisposable

        public void Dispose()
        {
            if (!_disposed)
            {
                // The target is removed first so that no new entries are queued once termination
                // is signalled.
                LantariaTechnicalLogSettings.GetInstance(_applicationName).RemoveExternalTarget(_methodCallTarget);

                ((ManualResetEvent)_eventArray[0]).Set();
                _logMessagesQueueThread?.Thread.Join();
                _logMessagesQueueThread = null;
                _disposed = true;
            }
        }

        #endregion // IDisposable
       
        #region Private Methods

        private void LookUpThread()
        {
            try
            {
                // Each wake dequeues exactly one entry, so the auto-reset signal must be raised
                // again while entries remain.
                while (WaitHandle.WaitAny(_eventArray) != 0)
                {
                    NLog.LogEventInfo eventInfo;
                    // Shares the queue's SyncRoot with OnInternalLogMessage, so enqueue and
                    // dequeue never run at the same time.
                    lock (((System.Collections.ICollection)_queue).SyncRoot)
                    {
                        eventInfo = _queue.Dequeue();

                        if (_queue.Count > 0)
                        {
                            ((AutoResetEvent)_eventArray[1]).Set(); //set again new event as the queue is not empty.
                        }
                    }

                    if (eventInfo != null)
                    {
                        try
                        {
                            OnLogMessage?.Invoke(this, new TechnicalLogMessageEventArgs(eventInfo));
                        }
                        catch (Exception ex)
                        {
                            // A failing handler is logged and the loop goes on with the next
                            // entry.
                            _logger.Error(ex, "Error in OnLogMessage handler");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An unexpected exception here ends this thread, and no further entries are
                // delivered.
                _logger.Error(ex, "Error on LookUpThread");
            }
        }

        /// <summary>
        /// Runs on the logging caller's thread and only queues the entry and signals, leaving
        /// subscriber work to the worker thread.
        /// </summary>
        private void OnInternalLogMessage(NLog.LogEventInfo logEventInfo, object[] objects)
        {
            lock (((System.Collections.ICollection)_queue).SyncRoot)
            {
                _queue.Enqueue(logEventInfo);
                ((AutoResetEvent)_eventArray[1]).Set();
            }
        }
        #endregion // Private Methods
    }
}
