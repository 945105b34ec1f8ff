/*
 * Runs auxiliary waveform and spectrum processing for one dynamic processing block on two
 * background threads that share a bounded blocking queue. The provider thread works out which
 * timestamps, spaced 100 ms apart, lead up to the next aligned update. It waits until the waveform
 * provider has data past each timestamp, reads waveforms of the configured point count and adds
 * them to the queue. The processing thread takes the same number of items, runs each through a
 * signal and spectrum analyzer pipe, can apply peak-hold, and raises DataProcessed with the last
 * waveform and the resulting spectrum. Start creates a fresh cancellation source and both threads,
 * Stop cancels them, and Dispose releases the analyzer objects and the queue; waveforms of the
 * wrong length are reported together by a 30-second timer.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using Zalveria.Signal;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Timers;
using JalraVik;
using JalraVik.Units;
using Timer = System.Timers.Timer;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary
{
    public class XmxAuxiliaryProcessing : IDisposable
    {
        #region Fields

        /// <summary>
        /// A TimeSpan tick is 100 ns, so 1,000,000 ticks is 100 ms. This is the spacing between
        /// consecutive waveform requests and the granularity to which the update rate is truncated.
        /// </summary>
        private const long BLOCK_LENGTH_IN_TICKS = 1000000L;
        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxAuxiliaryProcessing));

        private readonly XmxDynamicProcessingBlock _dynamicProcessingBlock;
        private readonly XmxAuxiliaryDynamicProcessing _auxiliaryProcessing;
        private readonly XmxWaveformDataEntity _waveformDataEntity;
        private readonly XmxSpectrumDataEntity _spectrumDataEntity;
        private readonly XmxDevice _card;
        private readonly IWaveformProvider _waveformProvider;
        /// <summary>
        /// The configured update rate truncated down to a whole multiple of 100 ms, for example
        /// 2.35 s becomes 2.3 s. It is the alignment period passed to GetNextAlignedOn.
        /// </summary>
        private readonly TimeSpan _updateRate;
        /// <summary>
        /// The number of waveforms requested per update: 1 when averaging is None, otherwise
        /// SpectrumAverageNumber. It is also the capacity of _waveformQueue.
        /// </summary>
        private readonly int _requestCount;
        private readonly TimeSpan _requestRate;
        private readonly bool _hasTacho;

        private TSpectrumAnalyzer _spectrumAnalyzer;
        private TSignal _signal;
        private MonitoredThread _auxiliaryProcessingThread;
        private MonitoredThread _dataProviderThread;
        private CancellationTokenSource _processingRunningCancellationTokenSource;
        /// <summary>
        /// The hand-off between the provider and processing threads. Its bounded capacity makes the
        /// provider's Add block while the processing side lags behind.
        /// </summary>
        private BlockingCollection<WaveformDescriptor> _waveformQueue;
        /// <summary>
        /// Working vectors created by InitializeProcessing on the processing thread and cleared at
        /// the end of every cycle, so no vector content carries over from one update to the next.
        /// </summary>
        private TVec _wave;
        private TVec _lastWave;
        private TVec _amp;
        private TVec _lastAmp;
        private TVec _phs;
        private TVec _lastPhs;
        /// <summary>
        /// Called at the start of each provider cycle, so every cycle uses the current device clock
        /// offset.
        /// </summary>
        private readonly Func<DeviceClockConverter> _getDeviceClockConverter;
        /// <summary>
        /// Restarted on every wrong-length waveform, so it fires only after 30 s without a new one
        /// and then logs the collected timestamps in one warning.
        /// </summary>
        private readonly Timer _cantCreateAuxiliaryLoggerTimer;
        private readonly List<DateTime> _cantCreateAuxiliaryTimeStamps;

        /// <summary>
        /// Delegates to all data processed.
        /// </summary>
        public event DataProcessedHandler DataProcessed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="XmxAuxiliaryProcessing"/> class.
        /// </summary>
        /// <param name="dynamicProcessingBlock">The dynamic processing block.</param>
        /// <param name="waveformProvider">The waveform provider.</param>
        /// <param name="getClockConverter">Method to get device clock converter.</param>
        /// <exception cref="System.ArgumentException">Dynamic processing does not contain auxiliary processing. - dynamicProcessingBlock</exception>
        /// <exception cref="System.ArgumentException">Invalid update rate. - dynamicProcessingBlock</exception>
        /// <exception cref="System.ArgumentNullException">waveformProvider</exception>
        public XmxAuxiliaryProcessing(XmxDynamicWithProcessingsProcessingBlock dynamicProcessingBlock, IWaveformProvider waveformProvider, Func<DeviceClockConverter> getClockConverter)
        {
            // Validation comes before any field is assigned, so a rejected block leaves no partly
            // built instance behind.
            if (dynamicProcessingBlock.Monitoring.AuxiliaryProcessing == null)
            {
                throw new ArgumentException("Dynamic processing does not contain auxiliary processing.", nameof(dynamicProcessingBlock));
            }

            // Rejects zero and negative update rates. A positive rate below 100 ms still passes
            // here and is truncated further down.
            if (dynamicProcessingBlock.Monitoring.AuxiliaryProcessing.UpdateRate.Ticks <= 0)
            {
                throw new ArgumentException("Invalid update rate.", nameof(dynamicProcessingBlock));
            }

            _dynamicProcessingBlock = dynamicProcessingBlock;
            _card = _dynamicProcessingBlock.Device;
            _auxiliaryProcessing = dynamicProcessingBlock.Monitoring.AuxiliaryProcessing;
            _waveformDataEntity = _auxiliaryProcessing.Waveform;
            _spectrumDataEntity = _auxiliaryProcessing.Spectrum;
            // Tacho mode is on when a speed reference is configured. It is passed to every
            // GetWaveform call.
            _hasTacho = dynamicProcessingBlock.Monitoring.SpeedReference != null;

            _waveformProvider = waveformProvider ?? throw new ArgumentNullException(nameof(waveformProvider));

            // Must follow the assignment of _auxiliaryProcessing, because GetRequestCount reads
            // its averaging settings.
            _requestCount = GetRequestCount();
            _requestRate = GetRequestRate();
            // Integer division drops the remainder: 23,500,000 ticks / 1,000,000 = 23, and 23 ×
            // 1,000,000 = 23,000,000 ticks, which is 2.3 s.
            _updateRate = TimeSpan.FromTicks(_auxiliaryProcessing.UpdateRate.Ticks / BLOCK_LENGTH_IN_TICKS * BLOCK_LENGTH_IN_TICKS);
            _waveformQueue = new BlockingCollection<WaveformDescriptor>(_requestCount);
            _getDeviceClockConverter = getClockConverter;
            _cantCreateAuxiliaryTimeStamps = new List<DateTime>();
            // The interval is 30,000 ms. The timer is only started from ProvideWaveformData, and
            // its Elapsed handler stops it again.
            _cantCreateAuxiliaryLoggerTimer = new Timer { Interval = TimeSpan.FromSeconds(30).TotalMilliseconds };
            _cantCreateAuxiliaryLoggerTimer.Elapsed += CantCreateAuxiliaryLoggerTimerOnElapsed;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A new token source is created on each call, so after Stop a later Start runs with an
        /// uncancelled token. The processing thread starts first and blocks on the empty queue
        /// until the provider adds items.
        /// </summary>
        public void Start()
        {
            _processingRunningCancellationTokenSource = new CancellationTokenSource();
            _auxiliaryProcessingThread = new MonitoredThread(ProcessAuxiliaryData, $"{nameof(XmxAuxiliaryProcessing)}-Processing-{_auxiliaryProcessing.ProcessingBlock.Name}", false);
            _auxiliaryProcessingThread.Thread.Start();
            _logger.Debug("Started thread {thread}.", _auxiliaryProcessingThread.Thread.Name);

            _dataProviderThread = new MonitoredThread(ProvideWaveformData, $"{nameof(XmxAuxiliaryProcessing)}-DataProvider-{_auxiliaryProcessing.ProcessingBlock.Name}", false);
            _dataProviderThread.Thread.Start();
            _logger.Debug("Started thread {thread}.", _dataProviderThread.Thread.Name);
        }

        /// <summary>
        /// Cancelling wakes the token-aware waits in both loops: the WaitOne on the wait handle,
        /// the queue take and the queue Add. Each loop then exits at its next check. This method
        /// does not wait for the threads to end; it only drops their references.
        /// </summary>
        public void Stop()
        {
            _processingRunningCancellationTokenSource?.Cancel();
            if (_auxiliaryProcessingThread != null)
            {
                _logger.Debug("Stopping thread {thread}.", _auxiliaryProcessingThread?.Thread.Name ?? string.Empty);
                _auxiliaryProcessingThread = null;
            }

            if (_dataProviderThread != null)
            {
                _logger.Debug("Stopping thread {thread}.", _dataProviderThread?.Thread.Name ?? string.Empty);
                _dataProviderThread = null;
            }
        }

        /// <summary>
        /// Null checks make repeated calls harmless. Call Stop first, because both threads use the
        /// signal, the analyzer and the queue released here.
        /// </summary>
        public void Dispose()
        {
            if (_signal != null)
            {
                _signal.Dispose();
                _signal = null;
            }

            if (_spectrumAnalyzer != null)
            {
                _spectrumAnalyzer.Dispose();
                _spectrumAnalyzer = null;
            }

            if (_waveformQueue != null)
            {
                _waveformQueue.Dispose();
                _waveformQueue = null;
            }

            _logger.Debug("Disposed complete auxiliary processing: {block}", _auxiliaryProcessing.ProcessingBlock.Name);
        }

        /// <summary>
        /// Runs on the processing thread before its loop. The signal's length is the waveform point
        /// count, and the analyzer reads that signal. SamplingTime is the point count divided by
        /// the sampling rate.
        /// </summary>
        private void InitializeProcessing()
        {
            _signal = new TSignal
            { 
                Active = true, 
                Complex = false, 
                Input = null, 
                Length = _waveformDataEntity.PointCount, 
                SamplingFrequency = _dynamicProcessingBlock.Monitoring.Sampling.Rate
            };

            _spectrumAnalyzer = new TSpectrumAnalyzer 
            { 
                Active = true, 
                Input = _signal, 
                Method = TSpectrumMethod.Lctc, 
                SamplingFrequency = _dynamicProcessingBlock.Monitoring.Sampling.Rate, 
                SamplingTime = (double)(_waveformDataEntity.PointCount/_dynamicProcessingBlock.Monitoring.Sampling.Rate)
            };

            // Maps the configured window to the analyzer's window; BlackmanHarris maps to
            // WinNuttall. Any other value throws NotSupportedException, which the outer catch in
            // ProcessAuxiliaryData logs at Debug level before the thread ends.
            switch (_auxiliaryProcessing.WindowType)
            {
                case XmxWindowType.Rectangular:
                    _spectrumAnalyzer.Window = TSignalWindowType.WinRectangular;
                    break;
                case XmxWindowType.Hanning:
                    _spectrumAnalyzer.Window = TSignalWindowType.WinHanning;
                    break;
                case XmxWindowType.Hamming:
                    _spectrumAnalyzer.Window = TSignalWindowType.WinHamming;
                    break;
                case XmxWindowType.FlatTop:
                    _spectrumAnalyzer.Window = TSignalWindowType.WinFlatTop;
                    break;
                case XmxWindowType.BlackmanHarris:
                    _spectrumAnalyzer.Window = TSignalWindowType.WinNuttall;
                    break;
                case XmxWindowType.Blackman:
                    _spectrumAnalyzer.Window = TSignalWindowType.WinBlackman;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // None and PeakHold both use a plain linear-amplitude spectrum, because peak-hold is
            // computed separately in ComputePeakHoldAveraging. Mean and Rms use the analyzer's
            // recursive averaging, with ExpDecay set to SpectrumAverageNumber. Rms also switches
            // the spectrum type, and PrepareData later takes the square root of its amplitudes.
            switch (_auxiliaryProcessing.SpectrumAveragingMethod)
            {
                case XmxSpectrumAveragingMethod.None:
                case XmxSpectrumAveragingMethod.PeakHold:
                    _spectrumAnalyzer.SpectrumType = TSpectrumType.LinearAmplitude;
                    _spectrumAnalyzer.Stats.Averaging = TAveraging.Averaging;
                    break;
                case XmxSpectrumAveragingMethod.Mean:
                    _spectrumAnalyzer.SpectrumType = TSpectrumType.LinearAmplitude;
                    _spectrumAnalyzer.Stats.Recursive = true;
                    _spectrumAnalyzer.Stats.ExpDecay = _auxiliaryProcessing.SpectrumAverageNumber;
                    _spectrumAnalyzer.Stats.Averaging = TAveraging.Recursive;
                    break;
                case XmxSpectrumAveragingMethod.Rms:
                    _spectrumAnalyzer.SpectrumType = TSpectrumType.RmsAmplitude;
                    _spectrumAnalyzer.Stats.Recursive = true;
                    _spectrumAnalyzer.Stats.ExpDecay = _auxiliaryProcessing.SpectrumAverageNumber;
                    _spectrumAnalyzer.Stats.Averaging = TAveraging.Recursive;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Allocates the three vector pairs that the processing loop fills and clears each
            // cycle.
            MtxVec.CreateIt(out _wave, out _lastWave);
            MtxVec.CreateIt(out _amp, out _lastAmp);
            MtxVec.CreateIt(out _phs, out _lastPhs);

            _logger.Debug("Initialized processing for device {device} and block {block}", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name);
        }

        private int GetRequestCount()
        {
            // For example, Mean averaging with SpectrumAverageNumber 8 gives 8 requests per
            // update, while None always gives 1.
            return _auxiliaryProcessing.SpectrumAveragingMethod == XmxSpectrumAveragingMethod.None ? 1 : _auxiliaryProcessing.SpectrumAverageNumber;
        }

        private static TimeSpan GetRequestRate()
        {
            // A fixed 100 ms between consecutive waveform timestamps.
            return new TimeSpan(BLOCK_LENGTH_IN_TICKS);
        }

        /// <summary>
        /// Body of the processing thread. Each cycle takes up to the expected number of waveforms,
        /// runs them through the analyzer and emits one set of data items.
        /// </summary>
        private void ProcessAuxiliaryData()
        {
            try
            {
                InitializeProcessing();
                var previousTimeStamp = DateTime.MinValue;

                do
                {
                    // Repeats the provider's calculation with a zero offset, so the number of
                    // items taken here matches the number the provider reads for the same update.
                    // The timestamp output is discarded.
                    var requestCount = GetNextTimeStamp(TimeSpan.Zero, previousTimeStamp, out _);
                    try
                    {
                        WaveformDescriptor waveformDesc = null;
                        var waveformCount = 0;
                        var spectrumCount = 0;

                        var updatedSuccessfully = true;
                        // Stops early on cancellation. A count of zero or less, from
                        // GetNextTimeStamp, skips the loop and nothing is emitted this cycle.
                        for (var i = 0; i < requestCount && !_processingRunningCancellationTokenSource.Token.IsCancellationRequested; i++)
                        {
                            // Waits for the next queued waveform with a timeout of -1 and the
                            // token. The cancellation check right after it stops a take that
                            // returned because of cancellation from being processed.
                            if (_waveformQueue.TryTakeSafe(out waveformDesc, -1, _processingRunningCancellationTokenSource.Token))
                            {
                                if (_processingRunningCancellationTokenSource.Token.IsCancellationRequested)
                                {
                                    break;
                                }

                                if (waveformDesc != null)
                                {
                                    waveformCount++;
                                    // Overwrites _wave with each waveform, so when the loop ends
                                    // it holds the last waveform taken. That is the waveform
                                    // PrepareData sends.
                                    _wave.SetSingle(false, waveformDesc.Waveform);

                                    if (!_auxiliaryProcessing.Spectrum.IsDisabled)
                                    {
                                        if (_processingRunningCancellationTokenSource.Token.IsCancellationRequested)
                                        {
                                            break;
                                        }

                                        // Loads the waveform into the signal the analyzer reads.
                                        // The analyzer Update that follows computes the spectrum
                                        // for this waveform and updates any recursive average.
                                        _signal.Data.Copy(_wave);
                                        // A failed update ends this cycle's loop and clears
                                        // updatedSuccessfully, so no data is emitted for the
                                        // waveforms already taken.
                                        if (TryUpdateSpectrumAnalyzer(ref updatedSuccessfully))
                                        {
                                            break;
                                        }

                                        // Peak-hold combines each new spectrum with the held one.
                                        // Mean and Rms averaging happen inside the analyzer
                                        // instead.
                                        if (_auxiliaryProcessing.SpectrumAveragingMethod == XmxSpectrumAveragingMethod.PeakHold)
                                        {
                                            if (_processingRunningCancellationTokenSource.Token.IsCancellationRequested)
                                            {
                                                break;
                                            }

                                            ComputePeakHoldAveraging();
                                        }

                                        spectrumCount++;
                                    }
                                }
                            }
                        }

                        _logger.Debug($"Tried to read {requestCount} items, read waveform item: {(waveformDesc?.TimeStamp):o}");
                        // Nothing is emitted after a failed analyzer update. A short read, where
                        // fewer waveforms than requested arrived, is logged and the partial result
                        // is still emitted.
                        if (updatedSuccessfully)
                        {
                            if (waveformCount < requestCount)
                            {
                                _logger.Information("No enough waveform data for device {device}, processing block {block} available, read {itemCount} items of {requestCount}.", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, requestCount, waveformCount);
                            }

                            // waveformDesc is the last item taken, or null if none was taken. In
                            // that case previousTimeStamp stays unchanged and no event is raised.
                            if (waveformDesc != null)
                            {
                                var data = PrepareData(waveformDesc, waveformCount, spectrumCount);
                                _logger.Debug("Processed data for device {device} and block {block}, number of data items: {number}.", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, data.Length);

                                // Feeds the next GetNextTimeStamp call, so timestamps already
                                // processed are not counted again.
                                previousTimeStamp = waveformDesc.TimeStamp;
                                if (data.Length > 0)
                                {
                                    // The event runs on the processing thread, carrying the last
                                    // waveform's timestamp and the waveform and/or spectrum items.
                                    DataProcessed?.Invoke(waveformDesc.TimeStamp, data);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An interrupt is passed to the outer catch, which ends the thread. Any
                        // other exception is logged and the loop continues with the next cycle.
                        if (ex is ThreadInterruptedException)
                        {
                            throw;
                        }

                        _logger.Error(ex, "Cannot process data for device {device}, processing block {block}, cause: {message}", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, ex.Message);
                    }
                    finally
                    {
                        // Runs after every cycle, whether it succeeded or failed. Clearing
                        // _lastAmp and _lastPhs also resets the peak-hold state, so peak-hold only
                        // spans the waveforms of one cycle.
                        _wave.Clear();
                        _lastWave.Clear();
                        _amp.Clear();
                        _lastAmp.Clear();
                        _phs.Clear();
                        _lastPhs.Clear();
                    }
                } while (!_processingRunningCancellationTokenSource.Token.IsCancellationRequested);
            }
            catch (ThreadInterruptedException)
            {
                // An interrupt ends the thread quietly.
                _logger.Debug("Stopping auxiliary processing data for device {device}.", _card.Name);
            }
            catch (Exception ex)
            {
                // Catches exceptions outside the per-cycle try, such as an unsupported window or
                // averaging type thrown by InitializeProcessing. They are logged at Debug level
                // and the thread ends.
                _logger.Debug(ex, "Cannot process data for device {device}, processing block {block}, cause: {message}", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, ex.Message);
            }
        }

        /// <summary>
        /// Tries to update the spectrum analyzer.
        /// </summary>
        /// <param name="updatedSuccessfully">Receives true if processing pipe have been updated successfully, false otherwise.</param>
        /// <returns>True if waveform data processing is to be canceled, false otherwise.</returns>
        private bool TryUpdateSpectrumAnalyzer(ref bool updatedSuccessfully)
        {
            // A non-Ok pipe state and a thrown exception are handled the same way: the flag is
            // cleared and the method returns true to break the caller's loop. It returns false
            // only when the update succeeded.
            try
            {
                if (_spectrumAnalyzer.Update() != TPipeState.Ok)
                {
                    _logger.Warning("Cannot update processing pipe for {device}, processing block {block}.", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name);
                    updatedSuccessfully = false;
                    return true;
                }

            }
            catch (Exception ex)
            {
                updatedSuccessfully = false;
                _logger.Warning(ex, "Cannot update processing pipe for {device}, processing block {block}.", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name);
                return true;
            }

            return false;
        }

        private void ComputePeakHoldAveraging()
        {
            // Copies the analyzer's current amplitude and phase so the held values can be compared
            // against them.
            _amp.Copy(_spectrumAnalyzer.Amplt);
            _phs.Copy(_spectrumAnalyzer.Phase);

            // After the per-cycle clear, the held vectors are empty, so the first spectrum of a
            // cycle seeds them and is effectively compared with itself.
            if (_lastAmp.Length != _amp.Length)
            {
               _lastAmp.Copy(_amp);
            }

            if (_lastPhs.Length != _phs.Length)
            {
                _lastPhs.Copy(_phs);
            }

            // Factor for averaging
            _lastAmp.Mul((float)(_auxiliaryProcessing.SpectrumAverageNumber-1) / _auxiliaryProcessing.SpectrumAverageNumber);

            // Before this, the held amplitude is multiplied by (N-1)/N. With N = 4 the factor is
            // 0.75, so a held peak of 2.0 decays to 1.5 and a new 1.6 replaces it. The index
            // result of the amplitude comparison is passed to the phase step, so phase selection
            // follows the amplitude selection.
            _amp = _amp.Maximize(_lastAmp, out var biggestIdx);
            _phs = _phs.Maximize(_lastPhs, biggestIdx);

            // Stores the combined spectrum as the held state for the next waveform in the same
            // cycle.
            _lastAmp.Copy(_amp);
            _lastPhs.Copy(_phs);
        }

        /// <summary>
        /// Builds zero, one or two items: a waveform item and/or a spectrum item. Each depends on
        /// whether it is enabled and on whether this cycle produced any waveform or spectrum.
        /// </summary>
        private XmxDataItem[] PrepareData(WaveformDescriptor waveformDesc, int waveformCount, int spectrumCount)
        {
            var data = new List<XmxDataItem>();

            // The item contains a copy of _wave, the last waveform taken this cycle. Earlier
            // waveforms only contribute through the spectrum.
            if (!_auxiliaryProcessing.Waveform.IsDisabled && waveformCount > 0)
            {
                var waveform = new float[_wave.Length];
                _wave.CopyToArray(ref waveform);

                _logger.Debug("Send waveform data for device {device} and data entity {block}, timestamp: {timestamp}", _card.Name, _waveformDataEntity.Name, waveformDesc.TimeStamp);
                // The speed flag is true only when both start and end speeds are present. Missing
                // speeds are sent as 0.
                data.Add(new XmxWaveformDataItem(
                    _waveformDataEntity,
                    waveformDesc.TimeStamp,
                    waveform,
                    _waveformDataEntity.Sampling,
                    waveformDesc.StartSpeed.HasValue && waveformDesc.EndSpeed.HasValue,
                    waveformDesc.StartSpeed ?? 0,
                    waveformDesc.EndSpeed ?? 0,
                    waveformDesc.StartDeltaTime,
                    waveformDesc.EndDeltaTime,
                    waveformDesc.StartSamplingFrequency,
                    waveformDesc.EndSamplingFrequency,
                    waveformDesc.StartDc,
                    waveformDesc.EndDc,
                    waveformDesc.StartCmv,
                    waveformDesc.EndCmv,
                    (XmxDataFlags)waveformDesc.Flags,
                    waveformDesc.PointsPerRevolution));
            }

            if (!_auxiliaryProcessing.Spectrum.IsDisabled && spectrumCount > 0)
            {
                // With Rms averaging, the analyzer's averaged values are square-rooted once here
                // and indexed in the loops below. Other methods leave this null and never read it.
                var amplts = _auxiliaryProcessing.SpectrumAveragingMethod == XmxSpectrumAveragingMethod.Rms ? _spectrumAnalyzer.Amplt.Sqrt() : null;
                if (_auxiliaryProcessing.Spectrum.HasPhase)
                {
                    // The array holds LineCount + 1 values, bins 0 through LineCount; 400 lines
                    // give 401 values.
                    var amplitudes = new LantariaPolarValue[_spectrumDataEntity.LineCount + 1];
                    for (var i = 0; i < amplitudes.Length; i++)
                    {
                        // Only PeakHold sets a phase. The other methods fill only Amplitude and
                        // leave Phase at its default.
                        if (_auxiliaryProcessing.SpectrumAveragingMethod == XmxSpectrumAveragingMethod.PeakHold)
                        {
                            amplitudes[i].Amplitude = (float)_amp.Values[i];
                            amplitudes[i].Phase = (float)_phs.Values[i];
                        }
                        else if (_auxiliaryProcessing.SpectrumAveragingMethod == XmxSpectrumAveragingMethod.Rms)
                        {
                            amplitudes[i].Amplitude = (float)amplts[i];
                        }
                        else
                        {
                            amplitudes[i].Amplitude = (float)_spectrumAnalyzer.Amplt[i];
                        }
                    }

                    _logger.Debug("Send spectrum data for device {device} and data entity {block}, timestamp: {timestamp}", _card.Name, _spectrumDataEntity.Name, waveformDesc.TimeStamp);
                    // Passes the waveform's point count along with the spectrum, and the same
                    // speed and timing metadata as the waveform item.
                    data.Add(new XmxSpectrumDataItem(
                        _spectrumDataEntity,
                        waveformDesc.TimeStamp,
                        amplitudes,
                        waveformDesc.Waveform.Length,
                        _spectrumDataEntity.Sampling,
                        waveformDesc.StartSpeed.HasValue && waveformDesc.EndSpeed.HasValue,
                        waveformDesc.StartSpeed ?? 0,
                        waveformDesc.EndSpeed ?? 0,
                        waveformDesc.StartDeltaTime,
                        waveformDesc.EndDeltaTime,
                        waveformDesc.StartSamplingFrequency,
                        waveformDesc.EndSamplingFrequency,
                        waveformDesc.StartDc,
                        waveformDesc.EndDc,
                        waveformDesc.StartCmv,
                        waveformDesc.EndCmv,
                        (XmxDataFlags)waveformDesc.Flags,
                        waveformDesc.PointsPerRevolution,
                        false));
                }
                else
                {
                    // The same per-method choice as the phase branch above, but producing
                    // amplitudes only.
                    var amplitudes = new float[_spectrumDataEntity.LineCount + 1];
                    for (var i = 0; i < amplitudes.Length; i++)
                    {
                        switch (_auxiliaryProcessing.SpectrumAveragingMethod)
                        {
                            case XmxSpectrumAveragingMethod.Rms:
                                amplitudes[i] = (float)amplts[i];
                                break;
                            case XmxSpectrumAveragingMethod.PeakHold:
                                amplitudes[i] = (float)_amp.Values[i];
                                break;
                            default:
                                amplitudes[i] = (float)_spectrumAnalyzer.Amplt[i];
                                break;
                        }
                    }

                    _logger.Debug("Send spectrum data for device {device} and data entity {block}, timestamp: {timestamp}", _card.Name, _spectrumDataEntity.Name, waveformDesc.TimeStamp);
                    data.Add(new XmxSpectrumDataItem(
                        _spectrumDataEntity,
                        waveformDesc.TimeStamp,
                        amplitudes,
                        waveformDesc.Waveform.Length,
                        _spectrumDataEntity.Sampling,
                        waveformDesc.StartSpeed.HasValue && waveformDesc.EndSpeed.HasValue,
                        waveformDesc.StartSpeed ?? 0,
                        waveformDesc.EndSpeed ?? 0,
                        waveformDesc.StartDeltaTime,
                        waveformDesc.EndDeltaTime,
                        waveformDesc.StartSamplingFrequency,
                        waveformDesc.EndSamplingFrequency,
                        waveformDesc.StartDc,
                        waveformDesc.EndDc,
                        waveformDesc.StartCmv,
                        waveformDesc.EndCmv,
                        (XmxDataFlags)waveformDesc.Flags,
                        waveformDesc.PointsPerRevolution,
                        false));
                }
            }

            return data.ToArray();
        }

        /// <summary>
        /// Body of the provider thread. Each cycle computes the timestamps for the next update,
        /// waits for the data to exist, reads it and adds it to the queue.
        /// </summary>
        private void ProvideWaveformData()
        {
            try
            {
                var previousTimeStamp = DateTime.MinValue;

                do
                {
                    try
                    {
                        // The offset is fetched each cycle and is used both for the timestamp
                        // calculation and for the waveform read.
                        var deviceTimeConversionOffset = _getDeviceClockConverter().GetConversionOffset();
                        // Returns the first timestamp to read in device time and how many 100 ms
                        // steps follow up to the update time.
                        var requestCount = GetNextTimeStamp(deviceTimeConversionOffset, previousTimeStamp, out var waveformDeviceTimeStamp);

                        _logger.Debug($"Read waveform for device {_card.Name} and processing block {_auxiliaryProcessing.ProcessingBlock.Name}, read {requestCount} of {_requestCount} items, timestamp: {waveformDeviceTimeStamp.Add(deviceTimeConversionOffset):o} - {waveformDeviceTimeStamp.Add(deviceTimeConversionOffset + TimeSpan.FromTicks(_requestRate.Ticks * (requestCount - 1))):o}");

                        var periodPending = TimeSpan.Zero;
                        for (var i = 0; i < requestCount && !_processingRunningCancellationTokenSource.Token.IsCancellationRequested; i++)
                        {
                            // Waits until the period to read is available
                            do
                            {
                                // Only the end of the available period is used; the start is
                                // overwritten. A positive pending time means the data is not
                                // available yet. For example, a timestamp at 10.00 s with data
                                // ending at 9.95 s gives 10.10 − 9.95 = 150 ms to wait.
                                _waveformProvider.TryGetAvailableWaveformPeriod(out var start, out var end);

                                start = waveformDeviceTimeStamp + _requestRate;
                                periodPending = start.Subtract(end);

                                if (periodPending.Ticks > 0)
                                {
                                    _logger.Trace("Waveform data processing for device {device} and processing block {block} have to wait {time} [s].", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, periodPending.TotalSeconds);
                                    // Waits on the token's wait handle, so Stop ends the wait
                                    // immediately instead of after the full pending time.
                                    _processingRunningCancellationTokenSource.Token.WaitHandle.WaitOne(periodPending);
                                }
                            } while (periodPending.Ticks > 0 && !_processingRunningCancellationTokenSource.Token.IsCancellationRequested);

                            // On cancellation, stops before reading.
                            if (_processingRunningCancellationTokenSource.Token.IsCancellationRequested)
                            {
                                break;
                            }

                            _logger.Trace("Waveform data processing for device {device} and processing block {block}, read timestamp {timeStamp}.", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, waveformDeviceTimeStamp.ToString("o"));

                            // Reading waveform
                            var waveformDesc = _waveformProvider.GetWaveform(_dynamicProcessingBlock, waveformDeviceTimeStamp, _auxiliaryProcessing.Waveform.PointCount, _hasTacho, deviceTimeConversionOffset);
                            // A missing waveform is logged and skipped. The timestamp still
                            // advances, so it is not retried within this cycle.
                            if (waveformDesc == null)
                            {
                                _logger.Warning("Waveform provider failed to provide waveform for device {device} and processing block {block}.", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name);
                            }
                            else if (waveformDesc.Waveform.Length != _auxiliaryProcessing.Waveform.PointCount)
                            {
                                // Wrong-length waveforms are not queued. Their timestamps are
                                // collected, and restarting the timer pushes the summary warning
                                // to 30 s after the latest one.
                                _cantCreateAuxiliaryTimeStamps.Add(waveformDesc.TimeStamp);
                                _cantCreateAuxiliaryLoggerTimer.Stop();
                                _cantCreateAuxiliaryLoggerTimer.Start();
                            }
                            else
                            {
                                // Blocks while the queue is full. If the token is cancelled, Add
                                // throws, and the catch below stays silent because cancellation
                                // was requested.
                                _waveformQueue.Add(waveformDesc, _processingRunningCancellationTokenSource.Token);
                                // Only queued waveforms advance previousTimeStamp, which
                                // GetNextTimeStamp uses to skip timestamps already read.
                                previousTimeStamp = waveformDeviceTimeStamp;
                            }

                            // Moves to the next timestamp, 100 ms later.
                            waveformDeviceTimeStamp = waveformDeviceTimeStamp.Add(_requestRate);
                        }

                        _logger.Debug($"Read waveform for device {_card.Name} and processing block {_auxiliaryProcessing.ProcessingBlock.Name}, read {requestCount} items, previous timestamp: {(previousTimeStamp != DateTime.MinValue ? previousTimeStamp.Add(deviceTimeConversionOffset) : DateTime.MinValue):o}");
                    }
                    catch (Exception ex)
                    {
                        // Interrupts end the thread through the outer catch. Other exceptions are
                        // logged only when they did not come from cancellation, and the loop
                        // carries on.
                        if (ex is ThreadInterruptedException)
                        {
                            throw;
                        }

                        if (!_processingRunningCancellationTokenSource.Token.IsCancellationRequested)
                        {
                            _logger.Error(ex, "Cannot process waveform for device {device} and processing block {block}, cause: {message}", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, ex.Message);
                        }
                    }
                }
                while (!_processingRunningCancellationTokenSource.Token.IsCancellationRequested);
            }
            catch (ThreadInterruptedException)
            {
                // An interrupt ends the provider thread quietly.
                _logger.Debug("Stopping waveform processing data for device {device}.", _card.Name);
            }
        }

        /// <summary>
        /// Computes the next time stamp to read for the current processing block.
        /// </summary>
        /// <param name="deviceTimeConversionOffset">The device time conversion offset time</param>
        /// <param name="previousWaveformDeviceTimestamp">The previous waveform device timestamp.</param>
        /// <param name="nextWaveformDeviceTimestamp">The next waveform device timestamp.</param>
        /// <returns>Request count.</returns>
        private int GetNextTimeStamp(TimeSpan deviceTimeConversionOffset, DateTime previousWaveformDeviceTimestamp, out DateTime nextWaveformDeviceTimestamp)
        {
            // Starts from the full request count and counts back from the next aligned update.
            var requestCount = _requestCount;

            // The host time of the next update, as returned by GetNextAlignedOn for the truncated
            // update rate. Adding the offset converts it to device time.
            var nextProcessingBlockUpdate = LantariaEnvironment.Instance.Now.GetNextAlignedOn(_updateRate);
            var nextUpdateDeviceTimestamp = nextProcessingBlockUpdate.Add(deviceTimeConversionOffset);
            // The first timestamp is (count − 1) × 100 ms before the update. With 5 requests and
            // an update at 1.0 s, reading starts at 0.6 s and ends at 1.0 s.
            nextWaveformDeviceTimestamp = nextUpdateDeviceTimestamp.Subtract(TimeSpan.FromTicks((requestCount - 1) * _requestRate.Ticks));
            // Skips timestamps already read. With a previous timestamp of 0.7 s, the start moves
            // 0.6 → 0.7 → 0.8 and the count drops from 5 to 3. If the previous timestamp is at or
            // past the update time, the count can reach zero or below, and the callers read
            // nothing.
            while (nextWaveformDeviceTimestamp <= previousWaveformDeviceTimestamp)
            {
                nextWaveformDeviceTimestamp = nextWaveformDeviceTimestamp.Add(_requestRate);
                requestCount--;
            }

            return requestCount;
        }

        /// <summary>
        /// Runs on a timer thread. It writes one line per collected timestamp into a single
        /// warning, then stops the timer and empties the list so the next batch starts fresh.
        /// </summary>
        private void CantCreateAuxiliaryLoggerTimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            var timeStampsString = string.Empty;
            foreach (var date in _cantCreateAuxiliaryTimeStamps)
            {
                timeStampsString += $"  {date:o}\r\n";
            }

            _logger.Warning("Cannot create auxiliary data for device {device} and processing block {block}, data for {count} timestamps not available:\r\n{dates}", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, _cantCreateAuxiliaryTimeStamps.Count, timeStampsString);
            _cantCreateAuxiliaryLoggerTimer.Stop();
            _cantCreateAuxiliaryTimeStamps.Clear();
        }

        #endregion
    }
}
