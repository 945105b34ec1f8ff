/*
 * Keeps an application clock whose value is a stored base time plus a Stopwatch's elapsed time,
 * and steers it toward a reference source, which is either the machine's UTC clock or an NTP
 * provider chosen from settings. Once settings arrive, a 1000 ms timer measures the gap to the
 * reference. A 100 ms timer folds elapsed time into the base and slews it by at most 5 ms per
 * tick, while a gap above ReferenceClockConfiguration.MaxTimeDiffForDrift raises a jump event and
 * is applied whole on the next correction tick. Until ForceInitialise has been called and the
 * configuration raises a non-null settings change, Now returns DateTime.UtcNow and neither timer
 * runs. One ReaderWriterLockSlim guards the shared clock state; both timer handlers try it with a
 * zero timeout and skip the tick when it is busy, and events are raised after the lock is
 * released.
 */
using System;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Threading;
using ch.AlraBex.Lantaria.Settings;
using System.Timers;
using ch.AlraBex.Lantaria.TimeDisplay;
using Timer = System.Timers.Timer;
namespace ch.AlraBex.Lantaria
{
    public sealed class ReferenceClockMonitor
    {
        /// <summary>
        /// Interval of the check timer, so the reference is sampled once every 1000 ms.
        /// </summary>
        const int TIME_ACQUISITION_TIMEOUT_MS = 1000;
        /// <summary>
        /// Interval of the correction timer; it is also the tick length in the slewing-time
        /// estimate in OnCheckTimeShiftTimerElapsed.
        /// </summary>
        const int WATCH_TIME_TIMEOUT_MS = 100;
        /// <summary>
        /// Recursion is required because the check handler reads Now and takes the write lock while
        /// holding the upgradeable read lock, and the settings handler calls Initialize while
        /// already holding the write lock.
        /// </summary>
        readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Largest step per 100 ms correction tick, so slewing changes the clock rate by at most 5
        /// percent; for example, a 1 s gap takes 200 ticks, about 20 s, to absorb.
        /// </summary>
        static readonly TimeSpan MAX_CORRECTION_VALUE = TimeSpan.FromMilliseconds(5);
        /// <summary>
        /// Upper cap on the notify threshold; the configured MaxTimeDrift is used instead when it
        /// is smaller.
        /// </summary>
        static readonly TimeSpan DEFAULT_MAX_DRIFT = TimeSpan.FromSeconds(10);
        static readonly Logger _logger = LoggerProvider.GetLogger("ReferenceClockMonitor");
        static Timer m_correctTimeShiftTimer; // Used to correct the global time in a steady way over time (small change in the system time).
        static Timer m_checkTimeShiftTimer; // Used to check that the latest time read on the system is the same than the reference time (+/- the grace period). IF there is a difference the global time is updated to match the real reference time (important change in the system time).
        /// <summary>
        /// Base of the application clock: Now is this value plus m_realTimeTracker.Elapsed, and
        /// each correction tick moves the elapsed time into it.
        /// </summary>
        static DateTime m_realTime;
        /// <summary>
        /// Created stopped and first started by the Restart in the correction tick, so right after
        /// initialization Now equals m_realTime until that tick.
        /// </summary>
        static Stopwatch m_realTimeTracker;
        /// <summary>
        /// Offset still to apply, as reference minus application clock, positive when the
        /// application clock is behind; each check overwrites it and each correction tick reduces
        /// it.
        /// </summary>
        static TimeSpan m_correctionToApply;
        /// <summary>
        /// Set when a check flags a noticeable correction, and cleared, with a
        /// ReferenceTimeCorrectionFinished event, once that correction reaches zero.
        /// </summary>
        static bool m_isLargeCorrectionInProgress;
        /// <summary>
        /// False until Initialize runs from the first settings change; it selects between the
        /// corrected clock and DateTime.UtcNow in Now.
        /// </summary>
        bool m_settingsInitialized;
        /// <summary>
        /// Carries the pending correction and the estimated time needed to slew it away.
        /// </summary>
        public event Action<ReferenceClockMonitor, TimeSpan, TimeSpan> ReferenceTimeChanged;
        /// <summary>
        /// Carries the clock value before and after a gap larger than MaxTimeDiffForDrift, both
        /// converted to site time.
        /// </summary>
        public event Action<ReferenceClockMonitor, DateTime, DateTime> ReferenceTimeJumped;
        public event EventHandler<ReferenceClockMonitor, EventArgs> ReferenceTimeCorrectionFinished;
        public event EventHandler<ReferenceClockMonitor, EventArgs<string>> NtpServerConnectionLost;
        public event EventHandler<ReferenceClockMonitor, EventArgs<string>> NtpServerConnectionRecovered;
        /// <summary>
        /// Source sampled by the check timer; it starts as a SystemTimeProvider and is replaced on
        /// settings changes.
        /// </summary>
        static ICurrentTimeProvider m_referenceTimeProvider;
        static IReferenceClockConfiguration m_referenceClockConfiguration;
        public static ReferenceClockMonitor Instance {
            get;
        }
        public DateTime Now {
            get {
                using (new EnterReadLockSlimSafe(m_lock)) {
                    // Falls back to UTC before initialization; afterwards it returns the base plus
                    // the stopwatch time.
                    return m_settingsInitialized ? m_realTime + m_realTimeTracker.Elapsed : DateTime.UtcNow;
                }
            }
        }
        public TimeSpan GapWithReferenceTime {
            get {
                using (new EnterReadLockSlimSafe(m_lock)) {
                    return m_correctionToApply;
                }
            }
        }
        // init
        static ReferenceClockMonitor()
        {
            // The static constructor creates the single instance; the constructor is private, so
            // no other instance can be made.
            Instance = new ReferenceClockMonitor();
        }
        ReferenceClockMonitor() {
            m_settingsInitialized = false;
            m_correctionToApply = new TimeSpan(0);
            m_isLargeCorrectionInProgress = false;
            m_realTimeTracker = new Stopwatch();
            m_realTime = DateTime.UtcNow; //We initialize the m_realTime with the current system time
            m_referenceTimeProvider = new SystemTimeProvider(); //We use by default the SystemTimeProvider until we have the settings
            // Handlers are attached here, but the timers only start in Initialize.
            m_checkTimeShiftTimer = new Timer(TIME_ACQUISITION_TIMEOUT_MS);
            m_checkTimeShiftTimer.Elapsed += OnCheckTimeShiftTimerElapsed;
            m_correctTimeShiftTimer = new Timer(WATCH_TIME_TIMEOUT_MS);
            m_correctTimeShiftTimer.Elapsed += OnCorrectTimeShiftTimerElapsed;
        }
        /// <summary>
        /// Only stores the configuration and subscribes to its changes; nothing starts until the
        /// configuration raises ReferenceClockSettingsChanged with non-null settings.
        /// </summary>
        public void ForceInitialise(IReferenceClockConfiguration referenceClockConfiguration) {
            m_referenceClockConfiguration = referenceClockConfiguration;
            m_referenceClockConfiguration.ReferenceClockSettingsChanged += OnReferenceClockSettingsChanged;
        }
        /// <summary>
        /// Runs once: it takes the reference time as the new base and starts both timers, and later
        /// calls return at the flag check.
        /// </summary>
        void Initialize() {
            using (new EnterWriteLockSlimSafe(m_lock)) {
                if (m_settingsInitialized) {
                    return;
                }
                m_realTime = m_referenceTimeProvider.CurrentTime;
                m_checkTimeShiftTimer.Start();
                m_correctTimeShiftTimer.Start();
                m_settingsInitialized = true;
            }
        }
        /// <summary>
        /// Picks the next provider before taking the lock: a new NTP provider when NTP is turned on
        /// from another provider, the current NTP provider with its handlers reattached, a new
        /// SystemTimeProvider when NTP is turned off from a non-system provider, or otherwise the
        /// current provider.
        /// </summary>
        void OnReferenceClockSettingsChanged(ReferenceClockSettings newSettings) {
            if (newSettings == null)
            {
                return;
            }
            // The outgoing NTP provider's handlers are detached first and added back below only if
            // it is kept, so a kept provider stays subscribed once.
            var currentTimeProviderOld = m_referenceTimeProvider as NtpTimeProvider;
            if (currentTimeProviderOld != null) {
                currentTimeProviderOld.NtpServerConnectionLost -= OnNtpProviderNtpServerConnectionLost;
                currentTimeProviderOld.NtpServerConnectionRecovered -= OnNtpProviderOnServerConnectionRecovered;
            }
            ICurrentTimeProvider currentTimeProviderNext = null;
            if (newSettings.NtpEnabled) {
                if (currentTimeProviderOld == null) {
                    var ntpTimeProvider = new NtpTimeProvider(newSettings.NtpServerName, newSettings.ReferenceClockPollInterval);
                    ntpTimeProvider.NtpServerConnectionLost += OnNtpProviderNtpServerConnectionLost;
                    ntpTimeProvider.NtpServerConnectionRecovered += OnNtpProviderOnServerConnectionRecovered;
                    currentTimeProviderNext = ntpTimeProvider;
                } else {
                    currentTimeProviderOld.NtpServerConnectionLost += OnNtpProviderNtpServerConnectionLost;
                    currentTimeProviderOld.NtpServerConnectionRecovered += OnNtpProviderOnServerConnectionRecovered;
                }
            } else {
                if (!(m_referenceTimeProvider is SystemTimeProvider)) {
                    currentTimeProviderNext = new SystemTimeProvider();
                }
            }
            if (currentTimeProviderNext == null)
            {
                currentTimeProviderNext = m_referenceTimeProvider;
            }
            using (new EnterWriteLockSlimSafe(m_lock)) {
                // The branch is taken from the configuration's current settings; in the NTP branch
                // the provider's server name and poll interval are refreshed, so a kept provider
                // picks up changed values.
                if (m_referenceClockConfiguration != null && m_referenceClockConfiguration.ReferenceClockSettings.NtpEnabled) {
                    //Stop the previous m_referenceTimeProvider only if it's not the same type
                    //We don't need to stop the SystemTimeProvider
                    if (m_referenceTimeProvider.CurrentTimeProviderType != CurrentTimeProviderType.Ntp) {
                        m_referenceTimeProvider?.Stop();
                    }
                    m_referenceTimeProvider = currentTimeProviderNext;
                    ((NtpTimeProvider)m_referenceTimeProvider).NtpServerName = m_referenceClockConfiguration.ReferenceClockSettings.NtpServerName;
                    ((NtpTimeProvider)m_referenceTimeProvider).NtpPollingInterval = m_referenceClockConfiguration.ReferenceClockSettings.ReferenceClockPollInterval;
                } else {
                    // When NTP is off, the outgoing provider is stopped unless it is a
                    // SystemTimeProvider.
                    if (!(m_referenceTimeProvider is SystemTimeProvider)) {
                        m_referenceTimeProvider?.Stop();
                    }
                }
                m_referenceTimeProvider = currentTimeProviderNext;
                // The first settings change starts the clock.
                if (!m_settingsInitialized) {
                    Initialize();
                }
            }
        }
        /// <summary>
        /// Every 100 ms this folds elapsed stopwatch time into m_realTime and moves it toward the
        /// reference; for example, a 12 ms correction below MaxTimeDiffForDrift is applied as +5,
        /// +5 and then the remaining 2 ms whole, which ends the correction.
        /// </summary>
        void OnCorrectTimeShiftTimerElapsed(object state, ElapsedEventArgs elapsedEventArgs) {
            // Try to take the write lock without waiting. If failed, skip and will be handled in the next timer.
            bool finishCorrection = false;
            using (new TryEnterWriteLockSlimSafe(m_lock, 0, out var hasWriteLock)) {
                if (hasWriteLock) {
                    // Computing the current time before Restart keeps Now continuous: the new base
                    // equals the old Now before any correction is added.
                    var previousTime = m_realTime + m_realTimeTracker.Elapsed;
                    m_realTimeTracker.Restart();
                    if (m_correctionToApply.Ticks != 0) {
                        // If the correction value is larger than max correction value, we will use max correction value as a step to move.
                        // The residual value will be corrected in the next timer.
                        if (m_correctionToApply.Duration() >= MAX_CORRECTION_VALUE && m_correctionToApply.Duration() < ReferenceClockConfiguration.MaxTimeDiffForDrift.Duration()) {
                            var stepCorrection = m_correctionToApply > TimeSpan.Zero ? MAX_CORRECTION_VALUE : -MAX_CORRECTION_VALUE;
                            previousTime = previousTime.Add(stepCorrection);
                            _logger.Trace($"Apply time correction: {stepCorrection.ToString()}, now: {previousTime.ToString()}");
                            m_correctionToApply = m_correctionToApply.Subtract(stepCorrection);
                        } else {
                            // Apply the entire difference
                            previousTime = previousTime.Add(m_correctionToApply);
                            _logger.Trace($"Apply time correction: {m_correctionToApply.TotalMilliseconds.ToString()}, now: {previousTime.ToString()}");
                            m_correctionToApply = new TimeSpan(0);
                            // Only a correction flagged by the check handler raises the finished
                            // event; small unflagged corrections end silently.
                            finishCorrection = m_isLargeCorrectionInProgress;
                            m_isLargeCorrectionInProgress = false;
                        }
                    }
                    // Stored on every tick, even with no correction, because the stopwatch was
                    // just restarted.
                    m_realTime = previousTime;
                }
            }
            if (finishCorrection) {
                NotifyReferenceTimeCorrectionFinished();
            }
        }
        /// <summary>
        /// Once a second this compares the reference with Now, replaces the pending correction with
        /// the fresh gap, and decides whether to announce a jump or a noticeable change.
        /// </summary>
        void OnCheckTimeShiftTimerElapsed(object state, ElapsedEventArgs elapsedEventArgs) {
            // Try to take the lock without waiting, if failed, skip the handling and wait for the next timer.
            var displayChangeProgress = TimeSpan.FromTicks(0);
            var timeChangeEvent = TimeSpan.FromTicks(0);
            var createEvent = false;
            var createJumpEvent = false;
            var jumpBefore = default(DateTime);
            var jumpAfter = default(DateTime);
            // The upgradeable read lock allows reading Now, which takes a nested read lock, before
            // upgrading to the write lock.
            using (new TryEnterUpgradeableReadLockSlimSafe(m_lock, 0, out var hasUpgradableReadLock)) {
                if (hasUpgradableReadLock) {
                    var referenceTime = m_referenceTimeProvider.CurrentTime;
                    var globalTime = Now;
                    var timeSpanGap = referenceTime - globalTime; //Positive timeSpanGap means our clock is slower, negative means our clock is faster.
                    using (new EnterWriteLockSlimSafe(m_lock)) {
                        // Tests only how far the new gap differs from the previous pending
                        // correction, against min(10 s, MaxTimeDrift); for example, a previous
                        // correction of 200 ms and a new gap of 250 ms differ by 50 ms.
                        var notifyThreshold = timeSpanGap.Subtract(m_correctionToApply).Duration().Ticks > Math.Min(DEFAULT_MAX_DRIFT.Ticks, m_referenceClockConfiguration.ReferenceClockSettings.MaxTimeDrift.Ticks);
                        // Replaced rather than added to, because the gap is measured against Now,
                        // which already includes the steps applied so far.
                        m_correctionToApply = timeSpanGap;
                        _logger.Trace("Time diff: localTime:{localTime}, referenceTime:{referenceTime}, timeDiff{diff}", new object[] { globalTime, referenceTime, timeSpanGap.TotalMilliseconds });
                        if (timeSpanGap.Duration() > ReferenceClockConfiguration.MaxTimeDiffForDrift) {
                            // This equals globalTime, the application clock's value at the check.
                            jumpBefore = referenceTime - timeSpanGap;
                            jumpAfter = referenceTime;
                            createJumpEvent = true;
                        } else {
                            // If the difference is very small, then, just ignore it
                            if (notifyThreshold) {
                                // Estimated slewing time at 5 ms per 100 ms tick; for example, a
                                // 200 ms correction gives 200 * 100 / 5 = 4000 ms.
                                displayChangeProgress = TimeSpan.FromMilliseconds(m_correctionToApply.Duration().TotalMilliseconds * WATCH_TIME_TIMEOUT_MS / MAX_CORRECTION_VALUE.TotalMilliseconds);
                                timeChangeEvent = TimeSpan.FromTicks(m_correctionToApply.Ticks);
                                m_isLargeCorrectionInProgress = true;
                                // The event needs the whole correction to exceed MaxTimeDrift,
                                // while the threshold above only tests its change, so a flagged
                                // correction can mark a correction in progress yet raise no event.
                                createEvent = timeChangeEvent.Duration() > m_referenceClockConfiguration.ReferenceClockSettings.MaxTimeDrift;

                            }
                        }
                    }
                }
            }
            // Events are raised only after the lock has been released.
            if (createEvent) {
                NotifyReferenceTimeChanged(timeChangeEvent, displayChangeProgress);
            }
            if (createJumpEvent) {
                NotifyReferenceTimeJumped(jumpBefore, jumpAfter);
            }

        }
        void NotifyReferenceTimeChanged(TimeSpan timeJump, TimeSpan timeNeededToCorrect) {
            _logger.Information($"The system time jumped: {timeJump} {timeNeededToCorrect}");
            ReferenceTimeChanged?.Invoke(this, timeJump, timeNeededToCorrect);
        }
        void NotifyReferenceTimeCorrectionFinished() { 
            _logger.Information("Time correction finished");
            ReferenceTimeCorrectionFinished?.Invoke(this, new EventArgs());
        }
        void NotifyReferenceTimeJumped(DateTime timeBeforeJump, DateTime timeAfterJump) {
            // Both times are converted to site time through TimestampTimeZoneReferenceManager
            // before subscribers receive them.
            var referenceTimeBeforeJump = TimestampTimeZoneReferenceManager.Instance.Convert(timeBeforeJump, TimestampTimeZone.SiteTime);
            var referenceTimeAfterJump = TimestampTimeZoneReferenceManager.Instance.Convert(timeAfterJump, TimestampTimeZone.SiteTime);
            ReferenceTimeJumped?.Invoke(this, referenceTimeBeforeJump, referenceTimeAfterJump);
        }
        /// <summary>
        /// Re-raises the provider's event with the monitor as sender, so subscribers stay attached
        /// when the provider is swapped.
        /// </summary>
        void OnNtpProviderNtpServerConnectionLost(object sender, EventArgs<string> eventArgs) {
            NtpServerConnectionLost?.Invoke(this, eventArgs);
        }
        void OnNtpProviderOnServerConnectionRecovered(object sender, EventArgs<string> eventArgs) {
            NtpServerConnectionRecovered?.Invoke(this, eventArgs);
        }
    }
}
