using System;
using System.Diagnostics;
using System.Threading;
using Rebex.Net;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Provides current time by polling an NTP server identified by its server name.
    /// </summary>
    public class NtpTimeProvider : ICurrentTimeProvider, IDisposable
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(NtpTimeProvider));

        /// <summary>
        /// NTP protocol version. Currently 4 is the recommended version.
        /// </summary>
        private const int NTP_PROTOCOL_VERSION = 4;

        /// <summary>
        /// When a request is sent to an NTP server and no answer is received after this timeout, the request is aborted.
        /// </summary>
        private const int NTP_REQUEST_TIMEOUT_MS = 2000;

        /// <summary>
        /// Number of failure before considering a NTP server as definitely unavailable. In this situation 
        /// the NTP logic falls back to DateTime.Now in UTC.
        /// </summary>
        private const int NTP_SERVER_MAX_CONNECTON_FAILURE_BEFORE_NOTIFICATION = 5;

        /// <summary>
        /// Guards the time base, its stopwatch restart, the server name, the unresponsive flag and
        /// the failure count, so readers see them change together.
        /// </summary>
        private readonly object m_lock = new object();

        /// <summary>
        /// The last time retrieved check from the server.
        /// </summary>
        private DateTime m_currentTime;

        /// <summary>
        /// This tracker allow to have a current time using the last value received from the server.
        /// </summary>
        private Stopwatch m_currentTimeTracker;

        /// <summary>
        /// Thread that query the NTP server.
        /// </summary>
        private readonly MonitoredThread m_monitorThread;

        /// <summary>
        /// Indicates if the NTP server is availabe or not after NTP_SERVER_MAX_CONNECTON_FAILURE_BEFORE_NOTIFICATION failure.
        /// </summary>
        private bool m_ntpServerNotResponsive;

        /// <summary>
        /// The stop thread event.
        /// </summary>
        private readonly AutoResetEvent m_stopEvent;

        /// <summary>
        /// The NTP poll set event.
        /// </summary>
        private readonly AutoResetEvent m_ntpSetEvent;

        /// <summary>
        /// The NTP server name.
        /// </summary>
        private string m_ntpServerName;

        /// <summary>
        /// Indicates if the first query on the NTP server was performed.
        /// </summary>
        private bool m_initialized;

        /// <summary>
        /// Number of connection failure since last connection.
        /// </summary>
        private int m_numberOfConnectionFailure;

        #region Events

        /// <summary>
        /// Raised on the polling thread after every failed poll while the server is marked
        /// unresponsive.
        /// </summary>
        public event EventHandler<EventArgs<string>>? NtpServerConnectionLost;

        /// <summary>
        /// Raised on the polling thread once, on the first successful poll after the server was
        /// marked unresponsive.
        /// </summary>
        public event EventHandler<EventArgs<string>>? NtpServerConnectionRecovered;

        #endregion

        /// <summary>
        /// The NTP time provider creator.
        /// </summary>
        /// <param name="ntpServerName">The NTP server name.</param>
        /// <param name="pollingInterval">The polling interval.</param>
        /// <exception cref="System.ArgumentNullException">ntpServerName must not be null</exception>
        public NtpTimeProvider(string ntpServerName, TimeSpan pollingInterval)
        {
            if (string.IsNullOrEmpty(ntpServerName))
            {
                throw new ArgumentNullException(nameof(ntpServerName));
            }

            // m_ntpServerNotResponsive and m_currentTimeTracker belong to this instance and start
            // fresh here.
            m_ntpServerNotResponsive = false;
            m_numberOfConnectionFailure = 0;
            m_initialized = false;
            m_currentTimeTracker = Stopwatch.StartNew();
            m_monitorThread = new MonitoredThread(MonitorThread, "AdxtTimeProvider", true);
            m_stopEvent = new AutoResetEvent(false);
            m_ntpSetEvent = new AutoResetEvent(false);
            m_ntpServerName = ntpServerName;
            NtpPollingInterval = pollingInterval;
            // The constructor blocks until the first poll ends. That poll always sets a time: the
            // NTP result, or the UTC system time at once if it fails.
            m_monitorThread.Thread.Start();
            m_ntpSetEvent.WaitOne();
            m_stopEvent.Reset();
        }

        /// <summary>
        /// Destoy the NTP Time Provider.
        /// </summary>
        ~NtpTimeProvider()
        {
            Dispose(false);
        }

        #region Properties

        /// <inheritdoc />
        public string NtpServerName
        {
            get => m_ntpServerName;
            set
            {
                // An unchanged name keeps the failure state. A new name clears it and is used from
                // the next poll.
                if (m_ntpServerName == value)
                {
                    return;
                }

                lock (m_lock)
                {
                    this.m_ntpServerName = value;
                    m_ntpServerNotResponsive = false;
                    m_numberOfConnectionFailure = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the NTP polling interval.
        /// </summary>
        public TimeSpan NtpPollingInterval { get; set; }

        /// <inheritdoc />
        public CurrentTimeProviderType CurrentTimeProviderType => CurrentTimeProviderType.Ntp;

        #endregion

        #region Public Methods

        /// <inheritdoc/>
        public DateTime CurrentTime
        {
            get
            {
                lock (m_lock)
                {
                    // Last synced UTC time plus time elapsed since then: synced at 10:00:00.000
                    // with 1.5 s elapsed gives 10:00:01.500.
                    return this.m_currentTime + m_currentTimeTracker.Elapsed;
                }
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Signals the monitor thread to stop.
        /// </summary>
        public void Stop()
        {
            // Only signals. The thread ends at its next wait, after any poll in progress, and is
            // not joined.
            if (!m_monitorThread.Thread.IsAlive)
            {
                return;
            }

            m_stopEvent.Set();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// The release unmanaged ressources.
        /// </summary>
        /// <param name="disposing">Indicates if this function is called in the disposable context.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Stop();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The NTP server polling thread.
        /// </summary>
        private void MonitorThread()
        {
            var ntpServerName = m_ntpServerName;
            try
            {
                do
                {
                    bool ntpServerNotResponsive;
                    // Snapshot under the lock, so one poll uses one server name even if it is
                    // changed meanwhile.
                    lock (m_lock)
                    {
                        ntpServerName = m_ntpServerName;
                        ntpServerNotResponsive = m_ntpServerNotResponsive;
                    }

                    try
                    {
                        var ntp = new Ntp(ntpServerName)
                        {
                            VersionNumber = NTP_PROTOCOL_VERSION
                        };
                        ntp.Timeout = NTP_REQUEST_TIMEOUT_MS;
                        ntp.SkipStratumCheck = true;

                        // The offset is added to local time to get server time: local 10:00:00
                        // with an offset of 0.25 s gives 10:00:00.25, then converted to UTC.
                        var timespan = ntp.GetTime().TimeOffset.ToTimeSpan();
                        lock (m_lock)
                        {
                            m_currentTime = (DateTime.Now + timespan).ToUniversalTime();
                            // Base and stopwatch change under the same lock, so CurrentTime never
                            // adds old elapsed time to a new base.
                            m_currentTimeTracker.Restart();
                            if (ntpServerNotResponsive)
                            {
                                m_ntpServerNotResponsive = false;
                                m_numberOfConnectionFailure = 0;
                                _logger.Information("Reconnect to NTP server " + ntpServerName + ".");
                            }
                        }

                        if (ntpServerNotResponsive)
                        {
                            NtpServerConnectionRecovered?.Invoke(this, new EventArgs<string>(ntpServerName));
                        }
                    }
                    catch (Exception ex)
                    {
                        lock (m_lock)
                        {
                            // Check if the ntp configuration as changed. 
                            if (m_ntpServerName == ntpServerName && !m_ntpServerNotResponsive)
                            {
                                m_numberOfConnectionFailure++;
                                _logger.Debug(ex, $"Failed to connect to NTP server {ntpServerName}. Number of failure = {m_numberOfConnectionFailure}.");
                                // Falls back to the UTC system time after 5 counted failures, or
                                // on the very first poll so the constructor has a time. Until then
                                // CurrentTime keeps extrapolating from the last NTP time.
                                if (m_numberOfConnectionFailure >= NTP_SERVER_MAX_CONNECTON_FAILURE_BEFORE_NOTIFICATION || !m_initialized)
                                {
                                    m_currentTime = DateTime.UtcNow;
                                    m_currentTimeTracker.Restart();
                                    m_ntpServerNotResponsive = true;
                                    _logger.Warning(ex, "Failed to connect to NTP server " + ntpServerName + ".");
                                }
                            }
                        }

                        if (m_ntpServerNotResponsive)
                        {
                            NtpServerConnectionLost?.Invoke(this, new EventArgs<string>(ntpServerName));
                        }
                    }

                    // Every poll sets the event; only the constructor waits on it.
                    m_initialized = true;
                    m_ntpSetEvent.Set();
                } while (!this.m_stopEvent.WaitOne(NtpPollingInterval, false));
            }
            catch (Exception ex)
            {
                // An exception escaping the loop ends polling for good. CurrentTime then keeps
                // extrapolating from the last base.
                _logger.Error(ex, "Fatal exception in NtpTimeProvider." + ntpServerName + ".");
            }
        }
        #endregion
    }
}
