using System;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Common.Driver
{
    /// <summary>
    /// IMPORTANT: ALWAYS use <see cref="Start"/> and <see cref="Stop"/> methods to start and stop <see cref="DeviceClockConverter"/>.
    /// Constructor should not have any logic.
    /// </summary>
    public abstract class DeviceClockConverter : IDisposable
    {
        #region Constants

        /// <summary>
        /// How frequently LANTARIA host will check the difference between clocks of device and LANTARIA server.
        /// </summary>
        private const int CHECK_DEVICE_TIME_GAP_PERIOD_MS = 1000;

        /// <summary>
        /// Default NTP version implemented in LANTARIA.
        /// </summary>
        protected const int NTP_PROTOCOL_VERSION = 4;

        /// <summary>
        /// The default timeout in millisec.
        /// </summary>
        protected const int NTP_REQUEST_TIMEOUT_MS = 20 * 1000;

        #endregion

        #region Members

        #region Events

        /// <summary>
        /// Event fire when the gap between device and host clocks changed.
        /// </summary>
        public event EventHandler<DeviceClockConverter, EventArgs<TimeSpan>> GapChanged;

        #endregion

        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(LantariaLoggingSourceNames.LOGGING_SOURCE_COMMON_DRIVER_DEVICE_CLOCK_CONVERTER);
        private readonly AutoResetEvent _deviceTimeGapGetterThreadAutoResetEvent = new AutoResetEvent(false);

        private readonly object _deviceTimeGapLock = new object();

        private Thread _deviceTimeGapGetterThread;

        private TimeSpan _deviceTimeGap;

        private bool _started;

        #endregion

        #region Properties

        protected readonly string DeviceIdentifier;

        /// <summary>
        /// If real reference time (aka UTC) should be rounded to <see cref="Rounding"/> value.
        /// </summary>
        protected virtual TimeSpan Rounding => TimeSpan.Zero;

        #endregion

        #endregion

        #region Construction and Finalization

        protected DeviceClockConverter(string deviceNameOrIpAddress)
        {
            // An empty name is rejected the same way as null.
            if (string.IsNullOrEmpty(deviceNameOrIpAddress))
            {
                // Thrown for an empty string too, even though the exception type names null.
                throw new ArgumentNullException(nameof(deviceNameOrIpAddress));
            }

            _logger.Information(LantariaSingletonSettingsBase<DevSettings>.Instance
                .IsFeatureWorkWithoutNtpEnabled
                ? "LANTARIA configured to ignore NTP and to use hosts time: It will be used in all device related times."
                : "LANTARIA configured to use NTP time: If NTP can't be achieved LANTARIA will not find the Device and Event details will be wrong.");

            DeviceIdentifier = deviceNameOrIpAddress;
        }

        #endregion

        #region Public methods

        #region IDisposable implementation

        /// <summary>
        /// Call <see cref="Stop"/> when disposing the instance.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// This method start the logic behind <see cref="DeviceClockConverter"/>.
        /// It should be called explicitly because the constructor is used for instantiation only and shouldn't contain any logic.
        /// </summary>
        public void Start()
        {
            // Start and Stop do nothing unless the work-without-NTP feature is enabled; the
            // feature flag is read again on every call.
            if (LantariaSingletonSettingsBase<DevSettings>.Instance.IsFeatureWorkWithoutNtpEnabled)
            {
                if (!_started)
                {
                    // The first gap is measured synchronously before the worker starts, so
                    // conversions made right after Start already use a measured offset, or zero if
                    // the query failed.
                    InitializeDeviceTimeGap();
                    // Clears any signal left by an earlier Stop so the new worker does not exit on
                    // its first wait.
                    _deviceTimeGapGetterThreadAutoResetEvent.Reset();
                    // Must be set before the thread starts, because the worker loop runs only
                    // while this flag is true.
                    _started = true;
                    _deviceTimeGapGetterThread = new Thread(UpdateDeviceGap);
                    _deviceTimeGapGetterThread.Start();
                }
            }
        }

        /// <summary>
        /// This method stop the logic behind <see cref="DeviceClockConverter"/>.
        /// It should be called explicitly because the destructor is used only to disconnect object and free stuff  and should not contain any logic. 
        /// </summary>
        public void Stop()
        {
            if (LantariaSingletonSettingsBase<DevSettings>.Instance.IsFeatureWorkWithoutNtpEnabled)
            {
                if (_started)
                {
                    // Cleared before signalling so the worker cannot start another iteration after
                    // it wakes.
                    _started = false;
                    _deviceTimeGapGetterThreadAutoResetEvent.Set();
                    // Blocks until the worker has finished, which can take as long as one pending
                    // GetDifferenceBetweenDeviceAndHost call.
                    _deviceTimeGapGetterThread.Join();
                }
            }
        }

        public TimeSpan GetConversionOffset()
        {
            // Read without taking the lock; with the feature off or before initialization this is
            // zero.
            return _deviceTimeGap;
        }

        /// <summary>
        /// Convert <paramref name="deviceTime"/> with <paramref name="conversionOffset"/>.   
        /// </summary>
        /// <param name="deviceTime">Time from device (i.e. timestamp, data ready and similar).</param>
        /// <param name="conversionOffset"></param>
        /// <returns>
        /// 1. If LANTARIA uses NTP time (for example conversionOffset is <see cref="TimeSpan.Zero"/>) input parameter <paramref name="deviceTime"/> is treated 
        ///   as timestamp and thus returned without further modifications.
        /// 2. If LANTARIA uses own Utility (for example conversionOffset is NOT <see cref="TimeSpan.Zero"/>) input parameter <paramref name="deviceTime"/> is treated 
        ///   as time for <b>DEVICE</b> and thus is converted to <b>TIMESTAMP</b> value.
        /// </returns>
        public static DateTime ConvertFromDevice(DateTime deviceTime, TimeSpan conversionOffset)
        {
            // The offset is device minus host, so subtracting it gives host time: device 12:00:05
            // with offset 5 s becomes 12:00:00.
            return deviceTime.Subtract(conversionOffset);
        }

        /// <summary>
        /// Convert <paramref name="deviceTime"/> with the current conversion offset.   
        /// </summary>
        /// <param name="deviceTime">Time from device (i.e. timestamp, data ready and similar).</param>
        /// <returns>
        /// 1. If LANTARIA uses NTP time (for example <see cref="GetConversionOffset"/> is <see cref="TimeSpan.Zero"/>) input parameter <paramref name="deviceTime"/> is treated 
        ///   as timestamp and thus returned without further modifications.
        /// 2. If LANTARIA uses own Utility (for example <see cref="GetConversionOffset"/> is NOT <see cref="TimeSpan.Zero"/>) input parameter <paramref name="deviceTime"/> is treated 
        ///   as time for <b>DEVICE</b> and thus is converted to <b>TIMESTAMP</b> value.
        /// </returns>
        public DateTime ConvertFromDevice(DateTime deviceTime)
        {
            // With the feature off the device time is returned unchanged and the started state is
            // not checked.
            if (LantariaSingletonSettingsBase<DevSettings>.Instance.IsFeatureWorkWithoutNtpEnabled)
            {
                try
                {
                    if (_started)
                    {
                        return deviceTime.Subtract(_deviceTimeGap);
                    }

                    // Outside the try, only ArgumentOutOfRangeException is caught here, so this
                    // exception reaches the caller whenever the feature is on but Start has not
                    // run.
                    throw new ApplicationException("DeviceClockConverter instance is not started.");
                }
                catch (ArgumentOutOfRangeException)
                {
                    // An underflow while subtracting the gap yields MinValue instead of
                    // propagating the exception.
                    return DateTime.MinValue;
                }
            }

            return deviceTime;
        }

        /// <summary>
        /// Converts <paramref name="referenceTime"/> to device time .   
        /// </summary>
        /// <param name="referenceTime">Time that is timestamp-ish.</param>
        /// <param name="timestampConversionOffset"></param>
        /// <returns>
        /// 1. If LANTARIA uses NTP time (for example conversionOffset is <see cref="TimeSpan.Zero"/>) input parameter <paramref name="referenceTime"/> is returned
        ///   as is.
        /// 2. If LANTARIA uses own Utility (for example conversionOffset is NOT <see cref="TimeSpan.Zero"/>) input parameter <paramref name="referenceTime"/> is converted
        ///   to device time and returned.
        /// </returns>
        public DateTime ConvertToDevice(DateTime referenceTime, TimeSpan timestampConversionOffset)
        {
            // The inverse of ConvertFromDevice: host 12:00:00 with offset 5 s becomes device time
            // 12:00:05.
            return referenceTime.Add(timestampConversionOffset);
        }

        /// <summary>
        /// Converts <paramref name="referenceTime"/> to device time .   
        /// </summary>
        /// <param name="referenceTime">Time that is timestamp-ish.</param>
        /// <returns>
        /// 1. If LANTARIA uses NTP time (for example <see cref="GetConversionOffset"/> is <see cref="TimeSpan.Zero"/>) input parameter <paramref name="referenceTime"/> is returned
        ///   as is.
        /// 2. If LANTARIA uses own Utility (for example <see cref="GetConversionOffset"/> is NOT <see cref="TimeSpan.Zero"/>) input parameter <paramref name="referenceTime"/> is converted
        ///   to device time and returned.
        /// </returns>
        public DateTime ConvertToDevice(DateTime referenceTime)
        {
            if (LantariaSingletonSettingsBase<DevSettings>.Instance.IsFeatureWorkWithoutNtpEnabled)
            {
                try
                {
                    if (_started)
                    {
                        // MaxValue is passed through as is, since adding a positive gap to it
                        // would overflow.
                        return referenceTime == DateTime.MaxValue ? DateTime.MaxValue : referenceTime.Add(_deviceTimeGap);
                    }

                    throw new ApplicationException("DeviceClockConverter instance is not started.");
                }
                catch (ArgumentOutOfRangeException)
                {
                    // An overflow while adding the gap clamps to MaxValue, in line with the
                    // MaxValue pass-through above.
                    return DateTime.MaxValue;
                }
            }

            return referenceTime;
        }

        #endregion

        #endregion

        #region Private/protected methods

        /// <summary>
        /// Must return device clock minus host clock; a positive value means the device runs ahead.
        /// May throw, which the callers catch and log.
        /// </summary>
        protected abstract TimeSpan GetDifferenceBetweenDeviceAndHost();

        /// <summary>
        /// Get difference between UTC system time and device clock.
        /// </summary>
        protected void InitializeDeviceTimeGap()
        {
            if (LantariaSingletonSettingsBase<DevSettings>.Instance.IsFeatureWorkWithoutNtpEnabled)
            {
                lock (_deviceTimeGapLock)
                {
                    // Always start with zero - thus no adjustment is done if the device can't be queried.
                    _deviceTimeGap = TimeSpan.Zero;
                    try
                    {
                        // No rounding is applied to this first value, unlike the periodic updates.
                        _deviceTimeGap = GetDifferenceBetweenDeviceAndHost();

                        // INFO: NO rounding here  because this algorithm can't converge
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Can't initialize DeviceTimeGap for device \'{0}\'", DeviceIdentifier);
                    }

                    _logger.Information("DeviceTimeGap for device \'{0}\' initialized to \'{1}\'", DeviceIdentifier, _deviceTimeGap.ToString());
                }
            }
        }

        /// <summary>
        /// Thread that updates gap between device time and system UTC.
        /// Thread should be stopped explicitly from client code.
        /// </summary>
        private void UpdateDeviceGap(object state)
        {
            // Loop exits when Stop clears the flag or signals the event.
            while (_started)
            {
                try
                {
                    TimeSpan diff;
                    lock (_deviceTimeGapLock)
                    {
                        TimeSpan newTimeGap = GetDifferenceBetweenDeviceAndHost();

                        // INFO: Adjust the value to provide stable system
                        if (Rounding != TimeSpan.Zero)
                        {
                            // Quantizes the gap to the nearest multiple of Rounding, ties to even;
                            // with Rounding 1 s a measured 2.5 s becomes 2 s and 3.5 s becomes 4
                            // s, so small jitter does not move the gap back and forth.
                            newTimeGap = TimeSpan.FromSeconds(Math.Round(newTimeGap.TotalSeconds / Rounding.TotalSeconds, 0, MidpointRounding.ToEven) * Rounding.TotalSeconds);
                        }

                        // Drift is old gap minus new gap; a gap going from 2 s to 5 s reports a
                        // drift of -3 s, so subscribers get the signed change, not the new gap.
                        diff = _deviceTimeGap.Subtract(newTimeGap);
                        _deviceTimeGap = newTimeGap;
                    }

                    // Only the absolute drift is compared, so a jump either way past
                    // MinMaxTimeDrift raises GapChanged; smaller changes still replace the stored
                    // gap silently.
                    if (diff.Duration() > ReferenceClockConfiguration.MinMaxTimeDrift)
                    {
                        _logger.Information("Drift detected: \'{0}\'. DeviceTimeGap for device \'{1}\' updated to \'{2}\'", diff.ToString(), DeviceIdentifier, _deviceTimeGap.ToString());
                        NotifyGapChanged(diff);
                    }

                    // Sleeps up to one period between queries; a signal from Stop ends the wait
                    // early and exits the loop instead of waiting out the full second.
                    if (_deviceTimeGapGetterThreadAutoResetEvent.WaitOne(CHECK_DEVICE_TIME_GAP_PERIOD_MS))
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    _logger.Warning(e, "Problem updating DeviceTimeGap for device \'{0}\'", DeviceIdentifier);

                    // A failed query keeps the previous gap and retries after the same period, so
                    // a device that stays unreachable does not spin the loop.
                    if (_deviceTimeGapGetterThreadAutoResetEvent.WaitOne(CHECK_DEVICE_TIME_GAP_PERIOD_MS))
                    {
                        break;
                    }
                }
            }
        }

        private void NotifyGapChanged(TimeSpan drift)
        {
            // Raised on the worker thread, so handlers run there and delay the next query until
            // they return.
            GapChanged?.Invoke(this, new EventArgs<TimeSpan>(drift));
        }

        #endregion
    }
}
