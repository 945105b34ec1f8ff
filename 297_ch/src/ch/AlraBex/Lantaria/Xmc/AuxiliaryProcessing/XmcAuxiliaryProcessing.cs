/*
 * Turns a stream of fixed-size waveforms from an IWaveformProvider into waveform and spectrum data
 * items for one auxiliary processing block. Start launches two threads that share a bounded queue.
 * ProvideWaveformData requests up to _requestCount waveforms per update cycle, spaced one request
 * rate apart, with the last one starting at the update instant that GetNextTimeStamp computes.
 * ProcessAuxiliaryData takes the waveforms and applies inversion, time-domain or peak-hold
 * averaging and an FFT. It then raises DataProcessed with items built from the cycle's last
 * waveform. Both threads size their cycles with GetNextTimeStamp and loop until the token created
 * by Start is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Threading;
using JalraVik;
using JalraVik.Units;
using Zalveria.Signal;
using System.Collections.Concurrent;
using System.Timers;

namespace ch.AlraBex.Lantaria.Xmc.AuxiliaryProcessing;

#region XmcAuxiliaryProcessing

public class XmcAuxiliaryProcessing : IDisposable
{
	/// <summary>
	/// Sets the step size for both the request spacing and the update rate. One tick is 100 ns.
	/// </summary>
	private const long BLOCK_LENGTH_IN_TICKS = 1000000; // 0.1s

	private readonly Logger _logger = LoggerProvider.GetLogger(typeof(XmcAuxiliaryProcessing).FullName);
	/// <summary>
	/// Raised on the processing thread, once per successful cycle, with the last waveform's
	/// timestamp and a non-empty item array.
	/// </summary>
	public event DataProcessedHandler? DataProcessed;

	private readonly XmcDynamicProcessingBlock _dynamicProcessingBlock;
	private readonly XmcAuxiliaryDynamicProcessing _auxiliaryProcessing;
	private readonly XmcWaveformDataEntity? _waveformDataEntity;
	private readonly XmcSpectrumDataEntity? _spectrumDataEntity;
	private readonly IXmcCard _card;
	private readonly IWaveformProvider _waveformProvider;
	private readonly TimeSpan _updateRate;
	private readonly int _requestCount;
	private readonly TimeSpan _requestRate;
	private readonly bool _hasTacho;
	private TSpectrumAnalyzer? _spectrumAnalyzer;
	private TSignal? _signal;
	private MonitoredThread? _auxiliaryProcessingThread;
	private MonitoredThread? _dataProviderThread;
	private CancellationTokenSource? _processingRunningCancellationTokenSource;
	/// <summary>
	/// Bounded to _requestCount, so the provider thread blocks on Add once a full cycle of
	/// descriptors is waiting and the processing thread has not taken any.
	/// </summary>
	private BlockingCollection<WaveformDescriptor>? _waveformQueue;
	/// <summary>
	/// Working vectors owned by the processing thread. _wave holds the current, possibly inverted
	/// and averaged, waveform. The _last* vectors hold the running history for time-domain and
	/// peak-hold averaging. _amp and _phs hold the peak-held spectrum that PrepareData reads.
	/// </summary>
	private TVec _wave;
	private TVec _lastWave;
	private TVec _amp;
	private TVec _lastAmp;
	private TVec _phs;
	private TVec _lastPhs;
	private readonly Func<DeviceClockConverter> _getDeviceClockConverter;

	//To avoid repetitive exception writing
	private readonly System.Timers.Timer _cantCreateAuxiliaryLoggerTimer;
	/// <summary>
	/// Timestamps of wrongly sized descriptors. The provider thread fills it and the timer handler
	/// drains it.
	/// </summary>
	private readonly List<DateTime> _cantCreateAuxiliaryTimeStamps;

	#region Constructor

	/// <summary>
	/// The validation runs before any field is set. _auxiliaryProcessing must be assigned before
	/// GetRequestCount, which reads it.
	/// </summary>
	public XmcAuxiliaryProcessing(XmcDynamicProcessingBlock dynamicProcessingBlock, IWaveformProvider waveformProvider, Func<DeviceClockConverter> getClockConverter)
	{
		if (dynamicProcessingBlock.AuxiliaryProcessing == null)
		{
			throw new ArgumentException(@"Not an auxiliary analysis block", nameof(dynamicProcessingBlock));
		}
		if (dynamicProcessingBlock.AuxiliaryProcessing.UpdateRate.Ticks <= 0)
		{
			throw new ArgumentException(@"Bad clock period", nameof(dynamicProcessingBlock));
		}

		_dynamicProcessingBlock = dynamicProcessingBlock;
		_card = _dynamicProcessingBlock.Card;
		_auxiliaryProcessing = dynamicProcessingBlock.AuxiliaryProcessing;
		_waveformDataEntity = _auxiliaryProcessing.Waveform;
		_spectrumDataEntity = _auxiliaryProcessing.Spectrum;
		_hasTacho = dynamicProcessingBlock.SpeedReference != null;
		_waveformProvider = waveformProvider ?? throw new ArgumentNullException(nameof(waveformProvider));
		// _requestCount is both the number of waveforms per cycle and the queue capacity. An
		// averaging parameter that rounds below 1 makes the BlockingCollection constructor throw
		// ArgumentOutOfRangeException.
		_requestCount = GetRequestCount();
		_requestRate = GetRequestRate();
		// Rounds the configured update rate down to whole 0.1 s blocks, with a minimum of one
		// block. For example, 2.35 s gives 23,500,000 / 1,000,000 = 23 blocks, which is 2.3 s, and
		// 0.05 s gives Math.Max(1, 0) = 1 block, which is 0.1 s.
		_updateRate =
			TimeSpan.FromTicks(Math.Max(1L, _auxiliaryProcessing.UpdateRate.Ticks / BLOCK_LENGTH_IN_TICKS) * BLOCK_LENGTH_IN_TICKS);
		_waveformQueue = new BlockingCollection<WaveformDescriptor>(_requestCount);
		_getDeviceClockConverter = getClockConverter;
		_cantCreateAuxiliaryTimeStamps = [];
		// Batches warnings about wrongly sized waveforms. It is started by the first bad
		// descriptor and fires once after 30 s.
		_cantCreateAuxiliaryLoggerTimer =
			new System.Timers.Timer { Interval = TimeSpan.FromSeconds(30).TotalMilliseconds };
		_cantCreateAuxiliaryLoggerTimer.Elapsed += CantCreateAuxiliaryLoggerTimerOnElapsed;
	}

	#endregion

	/// <summary>
	/// The token source must exist before the threads start, because each thread reads its token on
	/// entry. A second Start before Stop throws.
	/// </summary>
	public void Start()
	{
		if (_processingRunningCancellationTokenSource != null)
		{
			throw new InvalidOperationException(
				@"Cannot start auxiliary processing: " + _auxiliaryProcessing.ProcessingBlock.Name +
				@" is already started!");
		}

		_processingRunningCancellationTokenSource = new CancellationTokenSource();

		_auxiliaryProcessingThread = new MonitoredThread(ProcessAuxiliaryData,
			@"Auxiliary Processing: " + _auxiliaryProcessing.ProcessingBlock.Name + @" Thread", false);
		_auxiliaryProcessingThread.Thread.Start();
		_logger.Debug(@"{0} started", _auxiliaryProcessingThread.Thread.Name);

		_dataProviderThread = new MonitoredThread(ProvideWaveformData,
			@"Waveform Data Provider: " + _auxiliaryProcessing.ProcessingBlock.Name + @" Thread", false);
		_dataProviderThread.Thread.Start();
		_logger.Debug(@"{0} started", _dataProviderThread.Thread.Name);
	}

	/// <summary>
	/// Cancellation is the only signal the threads get. The references are dropped without waiting,
	/// and the loops end after their current step sees the token. Once the source is nulled, Start
	/// can run again.
	/// </summary>
	public void Stop()
	{
		_processingRunningCancellationTokenSource?.Cancel();

		if (_auxiliaryProcessingThread is not null)
		{
			_logger.Debug(@"Interrupt Thread {0}", _auxiliaryProcessingThread?.Thread.Name ?? string.Empty);
			_auxiliaryProcessingThread = null;
		}

		if (_dataProviderThread is not null)
		{
			_logger.Debug(@"Interrupt Thread {0}", _dataProviderThread?.Thread.Name ?? string.Empty);
			_dataProviderThread = null;
		}

		_processingRunningCancellationTokenSource?.Dispose();
		_processingRunningCancellationTokenSource = null;
	}

	/// <summary>
	/// Releases the analysis objects and the queue created by InitializeProcessing and the
	/// constructor.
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

		_logger.Debug(@"XmcAuxiliaryProcessing:{0} stopped", _auxiliaryProcessing.ProcessingBlock.Name);
	}


	/// <summary>
	/// Runs on the processing thread when it starts, so the analyzer and vectors exist before any
	/// descriptor is taken.
	/// </summary>
	private void InitializeProcessing()
	{
		// create signal with the same length as waveform
		_signal = new TSignal
		{
			Active = true,
			Complex = false,
			Input = null,
			Length = _auxiliaryProcessing.WaveformSize,
			SamplingFrequency = (double)_dynamicProcessingBlock.SamplingSettings.Rate
		};

		// create acquisition analyzer with a FFT refresh time corresponding to period between degb messages
		_spectrumAnalyzer = new TSpectrumAnalyzer
		{
			Active = true,
			Input = _signal,
			Method = TSpectrumMethod.FFT,
			SamplingFrequency = (double)_dynamicProcessingBlock.SamplingSettings.Rate,
			SamplingTime = (double)(_auxiliaryProcessing.WaveformSize / _dynamicProcessingBlock.SamplingSettings.Rate)
		};

		// dynamic windows
		switch (_auxiliaryProcessing.WindowType)
		{
			// Each configured window maps to its analyzer counterpart. An unknown value throws
			// outside the per-cycle try, so the exception leaves ProcessAuxiliaryData.
			case XmcDynamicProcessingWindowType.Flattop:
				_spectrumAnalyzer.Window = TSignalWindowType.FlatTop;
				break;
			case XmcDynamicProcessingWindowType.Hanning:
				_spectrumAnalyzer.Window = TSignalWindowType.Hanning;
				break;
			case XmcDynamicProcessingWindowType.Hamming:
				_spectrumAnalyzer.Window = TSignalWindowType.Hamming;
				break;
			case XmcDynamicProcessingWindowType.Rectangular:
				_spectrumAnalyzer.Window = TSignalWindowType.Rectangular;
				break;
			case XmcDynamicProcessingWindowType.Exponential:
				_spectrumAnalyzer.Window = TSignalWindowType.Exponential;
				break;
			case XmcDynamicProcessingWindowType.Triangular:
				_spectrumAnalyzer.Window = TSignalWindowType.Triangular;
				break;
			default:
				throw new NotSupportedException();
		}

		// dynamic averaging
		switch (_auxiliaryProcessing.AveragingType)
		{
			// Peak hold and time-domain averaging are computed in this class, so the analyzer
			// itself does no averaging for them.
			case XmcDynamicProcessingAveragingType.None:
			case XmcDynamicProcessingAveragingType.PeakHold:
			case XmcDynamicProcessingAveragingType.TimeDomain:
				_spectrumAnalyzer.SpectrumType = TSpectrumType.Amplitude;
				_spectrumAnalyzer.Stats.Averaging = TAveraging.None;
				break;
			// The analyzer averages exponentially, with a decay equal to the rounded averaging
			// parameter.
			case XmcDynamicProcessingAveragingType.Exponential:
				_spectrumAnalyzer.SpectrumType = TSpectrumType.Amplitude;
				_spectrumAnalyzer.Stats.Recursive = true;
				_spectrumAnalyzer.Stats.ExpDecay = (int)Math.Round(_auxiliaryProcessing.AveragingParameter);
				_spectrumAnalyzer.Stats.Averaging = TAveraging.Exponential;
				break;
			// Uses the Normal spectrum type with exponential averaging. PrepareData later takes
			// the square root of the amplitudes for this mode.
			case XmcDynamicProcessingAveragingType.Rms:
				_spectrumAnalyzer.SpectrumType = TSpectrumType.Normal;
				_spectrumAnalyzer.Stats.Recursive = true;
				_spectrumAnalyzer.Stats.ExpDecay = (int)Math.Round(_auxiliaryProcessing.AveragingParameter);
				_spectrumAnalyzer.Stats.Averaging = TAveraging.Exponential;
				break;
			default:
				throw new NotSupportedException();
		}

		// initialize storing vectors
		MtxVec.CreateIt(out _wave, out _lastWave);
		MtxVec.CreateIt(out _amp, out _lastAmp);
		MtxVec.CreateIt(out _phs, out _lastPhs);

		_logger.Debug(@"{0} {1} initialized", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name);
	}

	/// <summary>
	/// Returns 1 when averaging is off. Otherwise it rounds the averaging parameter, so 7.6 gives 8
	/// waveforms per cycle.
	/// </summary>
	private int GetRequestCount()
	{
		if (_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.None)
		{
			return 1;
		}

		return (int)Math.Round(_auxiliaryProcessing.AveragingParameter);
	}

	private static TimeSpan GetRequestRate()
	{
		return new TimeSpan(BLOCK_LENGTH_IN_TICKS);
	}

	private void ProcessAuxiliaryData()
	{
		try
		{
			// If Stop has already nulled the source, the thread uses an already-cancelled token,
			// and the do-while body runs exactly once.
			var cancellationToken = _processingRunningCancellationTokenSource?.Token ?? new CancellationToken(true);
			InitializeProcessing();
			var lastSpectrumDeviceTimeStamp = DateTime.MinValue;
			do
			{
				// The processing thread uses a zero offset and the last consumed timestamp only to
				// learn how many descriptors belong to this cycle.
				var processedSamples = GetNextTimeStamp(TimeSpan.Zero, lastSpectrumDeviceTimeStamp,
					out var waveformDeviceTimestamp);

				try
				{
					WaveformDescriptor? waveformDesc = null;
					var waveformCount = 0;
					var spectrumCount = 0;
					// Stays true unless TryUpdateSpectrumAnalyzer reports a failure. A failed
					// analyzer update in any iteration therefore suppresses publishing for the
					// whole cycle.
					var missingData = true;
					for (var i = 0; i < processedSamples &&
						!cancellationToken.IsCancellationRequested; i++)
					{
						// Blocks until the provider queues a descriptor or the token is cancelled.
						// The cancellation is checked again right after a successful take.
						if (_waveformQueue.TryTakeSafe(out waveformDesc, -1,
								cancellationToken))
						{
							if (cancellationToken.IsCancellationRequested)
							{
								break;
							}

							if (waveformDesc is not null)
							{
								waveformCount++;
								// convert float waveform buffer to double TVec
								_wave.SetSingle(false, waveformDesc.Waveform);

								// dynamic waveform inversion
								if (_auxiliaryProcessing.SignalInverted)
								{
									if (cancellationToken.IsCancellationRequested)
									{
										break;
									}

									_wave.Mul(-1);
								}

								// time domain averaging
								if (_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.TimeDomain)
								{
									if (cancellationToken.IsCancellationRequested)
									{
										break;
									}

									ComputeTimeDomainAveraging();
								}

								if (!_auxiliaryProcessing.Spectrum.IsDisabled)
								{
									if (cancellationToken.IsCancellationRequested)
									{
										break;
									}

									_signal.Data.Copy(_wave);
									// On a failed update, continue skips peak hold and the
									// spectrum count for this waveform but keeps taking the
									// remaining descriptors.
									if (TryUpdateSpectrumAnalyzer(ref missingData))
									{
										continue;
									}

									// peak hold averaging
									if (_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.PeakHold)
									{
										if (cancellationToken.IsCancellationRequested)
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

                    _logger.Debug(@"processedSamples:{0}  waveformDeviceTimestamp:{1:HH:mm:ss.fffff}", processedSamples, waveformDesc?.TimeStamp);
                    // Publishes only when no analyzer update failed. Items describe the last
                    // descriptor taken, combined with the state its processing left in _wave, _amp
                    // and _phs.
                    if (missingData)
					{
						if (waveformCount < processedSamples)
						{
							_logger.Information(@"{0} - {1}: Requested wave {2}, processed wave {3}", _card.Name
								, _auxiliaryProcessing.ProcessingBlock.Name, processedSamples, waveformCount);
						}

						if (waveformDesc is not null)
						{
							var dataItems = PrepareData(waveformDesc, waveformCount, spectrumCount);
							_logger.Debug(@"{0} - {1}: {2} dataItems prepared.", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name,dataItems.Length);
							// Becomes the lower bound for the next GetNextTimeStamp, so slots
							// already consumed are not counted again.
							lastSpectrumDeviceTimeStamp = waveformDesc.TimeStamp;

							if (dataItems.Length != 0)
							{
								DataProcessed?.Invoke(waveformDesc.TimeStamp, dataItems);
							}
						}
					}
					else if (waveformDesc is not null)
					{
						// After a failed cycle, the timestamp still advances, and nothing is
						// published for those slots.
						lastSpectrumDeviceTimeStamp = waveformDesc.TimeStamp;
					}
				}
				catch (Exception ex)
				{
					// Interrupts end the thread through the outer catch. Any other error is logged
					// and the loop starts a new cycle.
					if (ex is ThreadInterruptedException)
					{
						throw;
					}

					//for waveform update error the look will continue if we will log the error
					_logger.Error(ex, @"{0} - {1}: {2}", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name,
						ex.Message);
				}
				finally
				{
					// clean data
					_wave.Clear();
					// Every cycle ends by clearing all six vectors, so averaging history is not
					// carried into the next cycle.
					_lastWave.Clear();
					_amp.Clear();
					_lastAmp.Clear();
					_phs.Clear();
					_lastPhs.Clear();
				}
			} while (!cancellationToken.IsCancellationRequested);
		}
		catch (ThreadInterruptedException)
		{
			_logger.Debug(@"{0} - Thread was interrupted", _card.Name);
		}
	}

	/// <summary>
	/// Returns true when the caller should skip this waveform, either because Update returned a
	/// state other than Ok or because it threw. In both cases the ref flag is set to false.
	/// </summary>
	private bool TryUpdateSpectrumAnalyzer(ref bool updatedSuccessfully)
	{
		try
		{
			if (_spectrumAnalyzer.Update() != TPipeState.Ok)
			{
				_logger.Warning(@"{0} - {1}: Spectrum Analysis failed.", _card.Name,
					_auxiliaryProcessing.ProcessingBlock.Name);
				updatedSuccessfully = false;
				return true;
			}
		}
		catch (Exception ex)
		{
			updatedSuccessfully = false;
			_logger.Warning(ex, @"{0} - {1}: Error happened during calling Spectrum analyzer update",
				_card.Name, _auxiliaryProcessing.ProcessingBlock.Name);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Blends the new waveform with the previous average as (w + last × (N − 1)) / N. For example,
	/// with N = 4, last = 2 and w = 6, the result is (6 + 6) / 4 = 3. The first waveform, or one of
	/// a new length, seeds the history with itself.
	/// </summary>
	private void ComputeTimeDomainAveraging()
	{
		if (_lastWave.Length != _wave.Length)
		{
			_lastWave.Copy(_wave);
		}

		_wave.Add(_lastWave.Mul(_auxiliaryProcessing.AveragingParameter - 1));
		_wave.Mul(1 / _auxiliaryProcessing.AveragingParameter);
		_lastWave.Copy(_wave);
	}

	/// <summary>
	/// Decays the held spectrum by (N − 1)/N and then keeps, per line, the larger of the decayed
	/// hold and the new amplitude. For example, with N = 4, a held 8 decays to 6, so a new 5 keeps
	/// 6 and a new 7 replaces it. The selection output of the amplitude Maximize is passed to the
	/// phase Maximize.
	/// </summary>
	private void ComputePeakHoldAveraging()
	{
		_amp.Copy(_spectrumAnalyzer.Amplt);
		_phs.Copy(_spectrumAnalyzer.Phase);

		// initialize maximum slow references
		if (_lastAmp.Length != _amp.Length)
		{
			_lastAmp.Copy(_amp);
		}

		if (_lastPhs.Length != _phs.Length)
		{
			_lastPhs.Copy(_phs);
		}

		// dynamic slow averaging
		_lastAmp.Mul((_auxiliaryProcessing.AveragingParameter - 1) / _auxiliaryProcessing.AveragingParameter);
		_amp = _amp.Maximize(_lastAmp, out var ampDefaultArray);
		_phs = _phs.Maximize(_lastPhs, ampDefaultArray);
		_lastAmp.Copy(_amp);
		_lastPhs.Copy(_phs);
	}

	private XmcDataItem[] PrepareData(WaveformDescriptor waveformDesc, int waveformCount, int spectrumCount)
	{
		var dataItems = new List<XmcDataItem>();

		// The waveform item carries the processed _wave, not the raw descriptor samples.
		if (!_auxiliaryProcessing.Waveform.IsDisabled && waveformCount > 0)
		{
			var waveformArray = new float[_wave.Length];
			_wave.CopyToArray(ref waveformArray);
			_logger.Debug(@"{0} - {1}: {2} waveform prepared", _card.Name, _waveformDataEntity.Name, waveformDesc.TimeStamp);
			dataItems.Add(new XmcWaveformDataItem(
				_waveformDataEntity, waveformDesc.TimeStamp, waveformArray, _waveformDataEntity.Sampling
				, waveformDesc.StartSpeed.HasValue && waveformDesc.EndSpeed.HasValue,
				waveformDesc.StartSpeed.GetValueOrDefault(), waveformDesc.EndSpeed.GetValueOrDefault(),
				waveformDesc.StartDeltaTime, waveformDesc.EndDeltaTime,
				waveformDesc.StartSamplingFrequency, waveformDesc.EndSamplingFrequency,
				waveformDesc.StartDc, waveformDesc.EndDc,
				waveformDesc.StartCmv, waveformDesc.EndCmv,
				(XmcDataFlags)waveformDesc.Flags, waveformDesc.PointsPerRevolution));
		}

		if (!_auxiliaryProcessing.Spectrum.IsDisabled && spectrumCount > 0)
		{
			// Only the Rms mode needs the square-rooted amplitudes. For the other modes the value
			// stays null and is never read.
			var amplt =
				_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.Rms
					? _spectrumAnalyzer.Amplt.Sqrt()
					: null;


			if (_auxiliaryProcessing.Spectrum.HasPhase)
			{
				// Holds LineCount + 1 entries, so indexes 0 through LineCount are all filled from
				// the analyzer or peak-hold vectors.
				var esPolars = new LantariaPolarValue[_spectrumDataEntity!.LineCount + 1];
				for (var i = 0; i < esPolars.Length; i++)
				{
					// Outside peak hold the phase comes from the analyzer.
					if (_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.PeakHold)
					{
						esPolars[i].Amplitude = (float)_amp!.Values[i];
						esPolars[i].Phase = (float)_phs!.Values[i];
					}
					else if (_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.Rms)
					{
						esPolars[i].Amplitude = (float)amplt[i];
						esPolars[i].Phase = (float)_spectrumAnalyzer.Phase[i];
					}
					else
					{
						esPolars[i].Amplitude = (float)_spectrumAnalyzer.Amplt[i];
						esPolars[i].Phase = (float)_spectrumAnalyzer.Phase[i];
					}
				}
                _logger.Debug(@"{0} - {1}: {2} spectrum prepared", _card.Name, _spectrumDataEntity.Name, waveformDesc.TimeStamp);
                dataItems.Add(new XmcSpectrumDataItem(_spectrumDataEntity, waveformDesc.TimeStamp, esPolars,
					waveformDesc.Waveform.Length
					, _spectrumDataEntity!.Sampling
					, waveformDesc.StartSpeed.HasValue && waveformDesc.EndSpeed.HasValue,
					waveformDesc.StartSpeed.GetValueOrDefault(), waveformDesc.EndSpeed.GetValueOrDefault(),
					waveformDesc.StartDeltaTime, waveformDesc.EndDeltaTime,
					waveformDesc.StartSamplingFrequency, waveformDesc.EndSamplingFrequency,
					waveformDesc.StartDc, waveformDesc.EndDc,
					waveformDesc.StartCmv, waveformDesc.EndCmv,
					(XmcDataFlags)waveformDesc.Flags, waveformDesc.PointsPerRevolution));
			}
			else
			{
				var esAmpValues = new float[_spectrumDataEntity!.LineCount + 1];
				for (var i = 0; i < esAmpValues.Length; i++)
				{
					if (_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.Rms)
					{
						esAmpValues[i] = (float)amplt[i];
					}
					else if (_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.PeakHold)
					{
						esAmpValues[i] = (float)_amp!.Values[i];
					}
					else
					{
						esAmpValues[i] = (float)_spectrumAnalyzer.Amplt[i];
					}
				}
                _logger.Debug(@"{0} - {1}: {2} spectrum prepared", _card.Name, _spectrumDataEntity.Name, waveformDesc.TimeStamp);
                dataItems.Add(new XmcSpectrumDataItem(_spectrumDataEntity, waveformDesc.TimeStamp, esAmpValues,
					waveformDesc.Waveform.Length
					, _spectrumDataEntity.Sampling
					, waveformDesc.StartSpeed.HasValue && waveformDesc.EndSpeed.HasValue,
					waveformDesc.StartSpeed.GetValueOrDefault(), waveformDesc.EndSpeed.GetValueOrDefault(),
					waveformDesc.StartDeltaTime, waveformDesc.EndDeltaTime,
					waveformDesc.StartSamplingFrequency, waveformDesc.EndSamplingFrequency,
					waveformDesc.StartDc, waveformDesc.EndDc,
					waveformDesc.StartCmv, waveformDesc.EndCmv,
					(XmcDataFlags)waveformDesc.Flags, waveformDesc.PointsPerRevolution));
			}
		}

		return dataItems.ToArray();
	}

	/// <summary>
	/// Runs the request side of the pipeline. Each cycle computes how many slots remain, waits
	/// until the provider has data covering each slot, then requests the waveform and queues it.
	/// </summary>
	private void ProvideWaveformData()
	{
		try
		{
			var cancellationToken = _processingRunningCancellationTokenSource?.Token ?? new CancellationToken(true);
			var lastRequestedWaveformDeviceTimeStamp = DateTime.MinValue;
			do
			{
				try
				{
					// The device clock offset is read once per cycle and applied to both the slot
					// computation and every request in it.
					var deviceTimeConversionOffset = _getDeviceClockConverter().GetConversionOffset();
					var processedSamples = GetNextTimeStamp(deviceTimeConversionOffset,
						lastRequestedWaveformDeviceTimeStamp, out var waveformDeviceTimeStamp);

					_logger.Debug(
						@"{0} - {1}: {2} of {3} requests passed last, need to ask now. nextWaveformDeviceTimestamp:{4:HH:mm:ss.fffff}, lastTimestamp:{5:HH:mm:ss.fffff}",
						_card.Name, _auxiliaryProcessing.ProcessingBlock.Name, processedSamples, _requestCount,
						waveformDeviceTimeStamp.Add(deviceTimeConversionOffset),
						waveformDeviceTimeStamp.Add(deviceTimeConversionOffset).Add(TimeSpan.FromTicks(_requestRate.Ticks * (processedSamples - 1))));

					for (var i = 0; i < processedSamples &&
						!cancellationToken.IsCancellationRequested; i++)
					{
						//avoid requesting Waveform data if there is not enough.
						TimeSpan waitTimeForWaveformEnd;
						do
						{
							// Only the available end is used. The start is replaced by the end of
							// the requested slot, and the thread sleeps on the cancellation handle
							// for the shortfall before checking again.
							_waveformProvider.TryGetAvailableWaveformPeriod(out var availableWaveformStart, out var availableWaveformEnd);
							availableWaveformStart = waveformDeviceTimeStamp.Add(_requestRate);
							waitTimeForWaveformEnd = availableWaveformStart.Subtract(availableWaveformEnd);
							if (waitTimeForWaveformEnd.Ticks > 0)
							{
								_logger.Trace(@"{0} - {1}: Wait {2} seconds because does not have enough waveform.", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, waitTimeForWaveformEnd.TotalSeconds);
								cancellationToken.WaitHandle.WaitOne(waitTimeForWaveformEnd);
							}
						} while (waitTimeForWaveformEnd.Ticks > 0);

						//Request samples
						_logger.Trace(@"{0} - {1}: Waveform Request begin  NOW:{2:HH:mm:ss.fffff}", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name, waveformDeviceTimeStamp.ToString("HH:mm:ss.fffff"));
						var waveformDesc = _waveformProvider.GetWaveform(_dynamicProcessingBlock,
							waveformDeviceTimeStamp, _auxiliaryProcessing.WaveformSize,
							_hasTacho, deviceTimeConversionOffset);
						// A null descriptor is logged on every occurrence. A wrongly sized one is
						// only recorded, and the timer reports all such timestamps at most once
						// per 30 s.
						if (waveformDesc == null)
						{
							_logger.Warning(@"{0} - {1}: Something went wrong. Device may be disconnected", _card.Name,
								_auxiliaryProcessing.ProcessingBlock.Name);
						}
						else if (waveformDesc.Waveform.Length != _auxiliaryProcessing.WaveformSize)
						{
							_cantCreateAuxiliaryTimeStamps.Add(waveformDesc.TimeStamp);
							if (!_cantCreateAuxiliaryLoggerTimer.Enabled)
								_cantCreateAuxiliaryLoggerTimer.Start();
						}
						else
						{
							// Blocks while the queue is full. Cancellation makes Add throw
							// OperationCanceledException, which the general catch logs.
							_waveformQueue.Add(waveformDesc, cancellationToken);
							lastRequestedWaveformDeviceTimeStamp = waveformDeviceTimeStamp;
						}

						// Advances to the next slot whatever the outcome, so a failed or skipped
						// slot is not retried.
						waveformDeviceTimeStamp = waveformDeviceTimeStamp.Add(_requestRate);
					}

					_logger.Debug(@"{0} - {1}: {2} requests made. Starting from {3:HH:mm:ss.fffff}", _card.Name,
						_auxiliaryProcessing.ProcessingBlock.Name, processedSamples,
						(lastRequestedWaveformDeviceTimeStamp != DateTime.MinValue)
							? lastRequestedWaveformDeviceTimeStamp.Add(deviceTimeConversionOffset)
							: DateTime.MinValue);
				}
				catch (Exception ex)
				{
					if (ex is ThreadInterruptedException)
					{
						throw;
					}

					//Catching error for looping
					_logger.Error(ex, @"{0} - {1}: {2}", _card.Name, _auxiliaryProcessing.ProcessingBlock.Name,
						ex.Message);
				}
			} while (!cancellationToken.IsCancellationRequested);
		}
		catch (ThreadInterruptedException)
		{
			_logger.Debug(@"{0} - Thread was interrupted", _card.Name);
		}
	}

	/// <summary>
	/// Places _requestCount slots one request rate apart, with the last slot starting at the
	/// instant returned by GetNextAlignedOn(_updateRate) plus the offset. Slots not later than the
	/// previous timestamp are dropped. For example, with 5 slots, 0.1 s spacing and an instant of
	/// 01.0, the first slot is 00.6. If the previous timestamp was 00.7, the first slot moves to
	/// 00.8 and the method returns 3.
	/// </summary>
	private int GetNextTimeStamp(TimeSpan deviceTimeConversionOffset,
		DateTime previousWaveformDeviceTimestamp,
		out DateTime nextWaveformDeviceTimestamp)
	{
		// compute the number of waveforms since last processing period
		var processedSamples = _requestCount;

		//the requested waveform should begin at the spectrum calcution time.
		var spectrumStartTimestampSystema = LantariaEnvironment.Instance.Now.GetNextAlignedOn(_updateRate);
		var spectrumStartTimestampDevice = spectrumStartTimestampSystema.Add(deviceTimeConversionOffset);
		nextWaveformDeviceTimestamp = spectrumStartTimestampDevice.Subtract(TimeSpan.FromTicks((processedSamples - 1) * _requestRate.Ticks));;

		while (nextWaveformDeviceTimestamp <= previousWaveformDeviceTimestamp)
		{
			nextWaveformDeviceTimestamp = nextWaveformDeviceTimestamp.Add(_requestRate);
			processedSamples--;
		}

		return processedSamples;
	}

	/// <summary>
	/// Logs every timestamp collected since the timer started in one warning, then stops the timer
	/// and clears the list. The next bad descriptor starts a fresh 30 s window.
	/// </summary>
	private void CantCreateAuxiliaryLoggerTimerOnElapsed(object sender, ElapsedEventArgs e)
	{
		string invalidDates = string.Empty;
		foreach (DateTime dateTime in _cantCreateAuxiliaryTimeStamps)
		{
			invalidDates += $"{dateTime:HH:mm:ss.fffff} ";
		}

		//Need to repeat at most every 30sec
		_logger.Warning(@"{0} - {1}: {2} incorrect Waveform descriptors with size = [{3}] will be skipped.", _card.Name,
			_auxiliaryProcessing.ProcessingBlock.Name, _cantCreateAuxiliaryTimeStamps.Count, invalidDates);
		_cantCreateAuxiliaryLoggerTimer.Stop();
		_cantCreateAuxiliaryTimeStamps.Clear();
	}
}

#endregion
