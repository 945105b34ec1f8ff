/*
 * Turns periodic batches of waveforms from a waveform provider into published auxiliary waveform
 * and spectrum items, using two threads joined by a queue. The provider thread picks a start time
 * aligned on the update rate, then fetches m_requestCount waveforms 100 ms apart. It puts each one
 * into the queue, or a null when a waveform is missing or has the wrong length. The processing
 * thread takes the same number of entries per cycle and rebuilds its analyzer and vectors. It then
 * applies inversion, time-domain averaging, spectrum analysis and peak hold as configured, and
 * raises DataProcessed with the last waveform's timestamp; both loops run from Start until
 * StopProcessing is set by Stop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Threading;
using JalraVik.Units;
using JalraVik;
using Zalveria.Signal;

namespace ch.AlraBex.Lantaria.Server.Xmc16Com.AuxiliaryProcessing
{
    /// <summary>
    /// Owns the two worker threads, the spectrum objects and the vectors; while running, the
    /// vectors and analyzer are used by the processing thread, the next-timestamp fields by the
    /// provider thread, and StopProcessing and the queue by both.
    /// </summary>
    public class XmcAuxiliaryProcessing : IDisposable
    {
        readonly Logger m_logger = LoggerProvider.GetLogger("Server.Driver.Xmc.XmcAuxiliaryProcesssing");

        /// <summary>
        /// Request times are rounded onto this 100 ms grid; a TimeSpan tick is 100 ns, so 1,000,000
        /// ticks is 100 ms.
        /// </summary>
        private readonly TimeSpan m_cardAlignement = TimeSpan.FromTicks(BLOCK_LENGTH_IN_TICKS);
        /// <summary>
        /// Added to the first request time of each batch in TryGetNextAlignedTimeStamp.
        /// </summary>
        private readonly TimeSpan m_delayForFirstQuery = TimeSpan.FromMilliseconds(DELAY_FOR_FIRST_QUERY_IN_MILLISECONDS);

        /// <summary>
        /// Largest weight the first waveform of a batch may keep in an exponential average;
        /// GetRequestCount sizes the batch so that ((N-1)/N)^k falls to this value.
        /// </summary>
        private const double FIRST_WAVE_TARGET_WEIGHT = 0.03;
        /// <summary>
        /// One block is 1,000,000 ticks, 100 ms: the spacing between waveforms of a batch and the
        /// unit the update rate is truncated to.
        /// </summary>
        private const int BLOCK_LENGTH_IN_TICKS = 1000000;
        private const int DELAY_FOR_FIRST_QUERY_IN_MILLISECONDS = 2000;

        /// <summary>
        /// Backing delegate for DataProcessed, swapped atomically by the accessors and read by the
        /// processing thread when publishing.
        /// </summary>
        private DataProcessedHandler DataProcessedDelegate;
        public event DataProcessedHandler DataProcessed
        {
            add
            {
                // Lock-free subscribe: build the combined delegate from a snapshot and swap it in
                // only if the field still holds that snapshot; if another thread changed it
                // meanwhile, CompareExchange returns the newer value and the loop retries from it,
                // so no concurrent subscription is lost.
                DataProcessedHandler currentDataProcessedDelegate = DataProcessedDelegate;
                DataProcessedHandler oldDataProcessedDelegate;
                do
                {
                    oldDataProcessedDelegate = currentDataProcessedDelegate;
                    DataProcessedHandler newDataProcessedDelegate = (DataProcessedHandler)Delegate.Combine(oldDataProcessedDelegate, value);
                    currentDataProcessedDelegate = System.Threading.Interlocked.CompareExchange<DataProcessedHandler>
                        (ref DataProcessedDelegate, newDataProcessedDelegate, oldDataProcessedDelegate);
                }
                while (currentDataProcessedDelegate != oldDataProcessedDelegate);
            }

            remove
            {
                DataProcessedHandler currentDataProcessedDelegate = DataProcessedDelegate;
                DataProcessedHandler oldDataProcessedDelegate;
                do
                {
                    oldDataProcessedDelegate = currentDataProcessedDelegate;
                    // Same retry loop as add, with Delegate.Remove; removing a handler that is not
                    // subscribed leaves the list unchanged.
                    DataProcessedHandler newDataProcessedDelegate = (DataProcessedHandler)Delegate.Remove(oldDataProcessedDelegate, value);
                    currentDataProcessedDelegate = System.Threading.Interlocked.CompareExchange<DataProcessedHandler>
                        (ref DataProcessedDelegate, newDataProcessedDelegate, oldDataProcessedDelegate);
                }
                while (currentDataProcessedDelegate != oldDataProcessedDelegate);
            }
        }

        /// <summary>
        /// Validates the configuration and derives the batch size and update rate; no thread starts
        /// and no analyzer is built until Start.
        /// </summary>
        public XmcAuxiliaryProcessing(XmcDynamicProcessingBlock dynamicProcessingBlock, IWaveformProvider waveformProvider, DeviceClockConverter clockConverter)
        {
            if (waveformProvider == null)
            {
                throw new ArgumentNullException("waveformProvider");
            }

            // Every later step reads AuxiliaryProcessing, so a missing one is rejected here
            // instead of failing inside a worker thread.
            if (dynamicProcessingBlock.AuxiliaryProcessing == null)
            {
                throw new ArgumentException("The dynamicProcessingBlock.AuxiliaryProcessing is null.", "dynamicProcessingBlock");
            }

            TimeSpan updateRate = dynamicProcessingBlock.AuxiliaryProcessing.UpdateRate;
            if (updateRate.Ticks <= 0)
            {
                throw new ArgumentException("The dynamicProcessingBlock.AuxiliaryProcessing.UpdateRate is equals or less than zero.", "dynamicProcessingBlock");
            }

            this.m_dynamicProcessingBlock = dynamicProcessingBlock;
            this.m_card = this.m_dynamicProcessingBlock.Card;

            this.m_auxiliaryProcessing = dynamicProcessingBlock.AuxiliaryProcessing;
            this.m_waveformDataEntity = this.m_auxiliaryProcessing.Waveform;
            this.m_spectrumDataEntity = this.m_auxiliaryProcessing.Spectrum;
            // Passed to every GetWaveform call as its last argument; true only when the block has
            // a speed reference.
            this.m_hasTacho = dynamicProcessingBlock.SpeedReference != null;

            this.m_waveformProvider = waveformProvider;
            // Batch size depends only on the averaging settings; see GetRequestCount.
            this.m_requestCount = GetRequestCount();
            this.m_requestRate = GetRequestRate();
            // Integer division truncates the update rate down to whole 100 ms blocks: 23,500,000
            // ticks (2.35 s) / 1,000,000 = 23, giving 2.3 s; any rate under 100 ms becomes zero.
            this.m_updateRate = TimeSpan.FromTicks((this.m_auxiliaryProcessing.UpdateRate.Ticks / BLOCK_LENGTH_IN_TICKS) * BLOCK_LENGTH_IN_TICKS);

            // Created with m_requestCount, the number of entries the processing thread takes per
            // batch.
            this.m_waveformQueue = new BlockingQueue<WaveformDescriptor>(this.m_requestCount, false);

            this.m_deviceClockConverter = clockConverter;

        }

        /// <summary>
        /// Clears the stop flag before the threads start so neither loop exits at once on a flag
        /// left by an earlier Stop.
        /// </summary>
        public void Start()
        {
            StopProcessing = false;

            // Consumer thread: dequeues batches, computes results and publishes them.
            this.m_auxiliaryProcessingThread = new MonitoredThread(
                ProcessAuxiliaryData, 
                "Auxiliary Processing Thread (" + m_auxiliaryProcessing.ProcessingBlock.Name + ")",
                false
                );
            this.m_auxiliaryProcessingThread.Thread.Start();
            m_logger.Debug("{0} started.", this.m_auxiliaryProcessingThread.Thread.Name);

            // Producer thread: schedules and fetches waveforms into m_waveformQueue.
            this.m_dataProviderThread = new MonitoredThread(
                ProvideWaveformData,
                "Auxiliary Processing waveform data provider Thread (" 
                + m_auxiliaryProcessing.ProcessingBlock.Name + ")",
                false
                );
            this.m_dataProviderThread.Thread.Start();
            m_logger.Debug("{0} started.", this.m_dataProviderThread.Thread.Name);

        }

        /// <summary>
        /// Sets the flag first so both loops see it at their next check, then stops each
        /// MonitoredThread and drops the reference, so a second Stop call finds nothing to stop.
        /// </summary>
        public void Stop()
        {
            StopProcessing = true;

            if (this.m_auxiliaryProcessingThread != null)
            {
                this.m_auxiliaryProcessingThread.Thread.Stop();
                m_logger.Debug("{0} stopped", this.m_auxiliaryProcessingThread.Thread.Name);
                this.m_auxiliaryProcessingThread = null;
            }

            if (this.m_dataProviderThread != null)
            {
                this.m_dataProviderThread.Thread.Stop();
                m_logger.Debug("{0} stopped", this.m_dataProviderThread.Thread.Name);
                this.m_dataProviderThread = null;
            }
        }

        /// <summary>
        /// Releases the signal, analyzer and queue and nulls them so a repeated Dispose skips them;
        /// it does not touch the worker threads, which Stop ends.
        /// </summary>
        public void Dispose()
        {
            if (this.m_signal != null)
            {
                this.m_signal.Dispose();
                this.m_signal = null;
            }

            if (this.m_spectrumAnalyzer != null)
            {
                this.m_spectrumAnalyzer.Dispose();
                this.m_spectrumAnalyzer = null;
            }

            if (this.m_waveformQueue != null)
            {
                this.m_waveformQueue.Dispose();
                this.m_waveformQueue = null;
            }

            m_logger.Debug("{0}: XmcAuxiliaryProcessing disposed.", m_auxiliaryProcessing.ProcessingBlock.Name);

        }

        /// <summary>
        /// Called at the start of every batch, so analyzer statistics and the last-wave and
        /// last-amplitude vectors restart each cycle and averaging spans one batch of
        /// m_requestCount waveforms only; earlier objects are disposed or freed before being
        /// replaced.
        /// </summary>
        private void InitializeProcessing()
        {
            if (this.m_spectrumAnalyzer != null)
            {
                this.m_spectrumAnalyzer.Dispose();
            }
            if (this.m_signal != null)
            {
                this.m_signal.Dispose();
            }
            // On the first call the vectors do not exist yet; the three pairs are created and
            // freed together, so testing m_wave covers all six.
            if (this.m_wave != null)
            {
                MtxVec.FreeIt(ref this.m_wave, ref this.m_lastWave);
                MtxVec.FreeIt(ref this.m_amp, ref this.m_lastAmp);
                MtxVec.FreeIt(ref this.m_phs, ref this.m_lastPhs);
            }
            // Real input of WaveformSize samples at the block's sampling rate; its Data is filled
            // from m_wave before each analyzer update.
            this.m_signal = new TSignal
            {
                Active = true,
                Complex = false,
                Input = null,
                Length = this.m_auxiliaryProcessing.WaveformSize,
                SamplingFrequency = (double)this.m_dynamicProcessingBlock.SamplingSettings.Rate
            };
            // FFT analyzer reading from m_signal; SamplingTime is the waveform duration,
            // WaveformSize divided by the rate.
            this.m_spectrumAnalyzer = new TSpectrumAnalyzer
            {
                Active = true,
                Input = this.m_signal,
                Method = TSpectrumMethod.Fft,
                SamplingFrequency = (double)this.m_dynamicProcessingBlock.SamplingSettings.Rate,
                SamplingTime = (double)(this.m_auxiliaryProcessing.WaveformSize / this.m_dynamicProcessingBlock.SamplingSettings.Rate)
            };
            // Maps the configured window onto the analyzer's window; a value without a case throws
            // NotSupportedException, which the processing loop logs before trying the next batch.
            switch (this.m_auxiliaryProcessing.WindowType)
            {
                case (XmcDynamicProcessingWindowType.Hanning):
                    this.m_spectrumAnalyzer.Window = (TSignalWindowType.Hann);
                    break;
                case (XmcDynamicProcessingWindowType.Hamming):
                    this.m_spectrumAnalyzer.Window = (TSignalWindowType.Hamming);
                    break;
                case (XmcDynamicProcessingWindowType.Flattop):
                    this.m_spectrumAnalyzer.Window = (TSignalWindowType.FlatTop);
                    break;
                case (XmcDynamicProcessingWindowType.BlackmanHarris):
                    this.m_spectrumAnalyzer.Window = (TSignalWindowType.Blackmann);
                    break;
                case (XmcDynamicProcessingWindowType.Rectangular):
                    this.m_spectrumAnalyzer.Window = (TSignalWindowType.Rectangular);
                    break;
                case (XmcDynamicProcessingWindowType.Kaiser):
                    this.m_spectrumAnalyzer.Window = (TSignalWindowType.Kaiser);
                    break;
                default:
                    throw new NotSupportedException();
            }
            // None, TimeDomain and PeakHold leave the analyzer without averaging, since TimeDomain
            // and PeakHold are computed in this class before and after the FFT; Exponential and
            // Rms let the analyzer average recursively with ExpDecay set to the rounded
            // AveragingParameter (7.6 gives 8), Rms on the power spectrum instead of the simple
            // one.
            switch (this.m_auxiliaryProcessing.AveragingType)
            {
                case XmcDynamicProcessingAveragingType.None:
                case XmcDynamicProcessingAveragingType.TimeDomain:
                case XmcDynamicProcessingAveragingType.PeakHold:
                    this.m_spectrumAnalyzer.SpectrumType = TSpectrumType.Simple;
                    this.m_spectrumAnalyzer.Stats.Averaging = TAveraging.None;
                    break;
                case XmcDynamicProcessingAveragingType.Exponential:
                    this.m_spectrumAnalyzer.SpectrumType = TSpectrumType.Simple;
                    this.m_spectrumAnalyzer.Stats.Recursive = true;
                    this.m_spectrumAnalyzer.Stats.ExpDecay = (int)Math.Round((double)this.m_auxiliaryProcessing.AveragingParameter);
                    this.m_spectrumAnalyzer.Stats.Averaging = TAveraging.Exponential;
                    break;
                case XmcDynamicProcessingAveragingType.Rms:
                    this.m_spectrumAnalyzer.SpectrumType = TSpectrumType.PowerSpectrum;
                    this.m_spectrumAnalyzer.Stats.Recursive = true;
                    this.m_spectrumAnalyzer.Stats.ExpDecay = (int)Math.Round((double)this.m_auxiliaryProcessing.AveragingParameter);
                    this.m_spectrumAnalyzer.Stats.Averaging = TAveraging.Exponential;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Fresh vector pairs: the current value and the value carried to the next waveform of
            // the batch.
            MtxVec.CreateIt(out this.m_wave, out this.m_lastWave);
            MtxVec.CreateIt(out this.m_amp, out this.m_lastAmp);
            MtxVec.CreateIt(out this.m_phs, out this.m_lastPhs);

            m_logger.Debug("Card {0}. {1}: XmcAuxiliaryProcessing initialized.", 
                this.m_card.Name,
                m_auxiliaryProcessing.ProcessingBlock.Name
                );

        }

        /// <summary>
        /// For averaging parameter N the previous average keeps weight (N-1)/N per step, so after k
        /// waveforms the first one weighs about ((N-1)/N)^k; k is the smallest whole number
        /// bringing that to 3%. Example N = 10: ln 0.03 / ln 0.9 = -3.5066 / -0.1054 = 33.3,
        /// ceiling 34. N = 1 gives ln 0 = negative infinity, a quotient of 0, and so the minimum of
        /// 1.
        /// </summary>
        private int GetRequestCount()
        {
            float averagingParameter = this.m_auxiliaryProcessing.AveragingParameter;
            if(this.m_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.None)
            {
                return 1;
            }
            // Any exception from the formula falls back to a single waveform per batch.
            try
            {
                return (int)Math.Max(Math.Ceiling(Math.Log(FIRST_WAVE_TARGET_WEIGHT) / Math.Log((averagingParameter - 1.0) / averagingParameter)), 1);
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Waveforms of a batch are requested one block, 100 ms, apart.
        /// </summary>
        private static TimeSpan GetRequestRate()
        {
            return new TimeSpan(BLOCK_LENGTH_IN_TICKS);
        }

        /// <summary>
        /// Plans the next batch from the period the provider currently holds; on failure it still
        /// fills both outputs with the current time plus the update rate, converted to device time,
        /// and returns false, and ProvideWaveformData sleeps one update rate and asks again.
        /// </summary>
        private bool TryGetNextAlignedTimeStamp(TimeSpan alignement, out DateTime nextRequestTimestamp, out DateTime nextWaveformTimestamp)
        {
            DateTime startWaveformTimestamp;
            DateTime stopWaveformTimestamp;

            if (!this.m_waveformProvider.TryGetAvailableWaveformPeriod(out startWaveformTimestamp, out stopWaveformTimestamp))
            {
                nextRequestTimestamp = this.m_deviceClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now + this.m_updateRate);
                nextWaveformTimestamp = nextRequestTimestamp;
                return false;
            }

            DateTime now = LantariaEnvironment.Instance.Now;            
            // Places the batch so its last waveform falls on the aligned point GetNextAlignedOn
            // gives for the end of the available data, by subtracting (m_requestCount-1) blocks:
            // with an aligned point at 10:00:05.0 and 34 requests, the first waveform is at
            // 10:00:01.7 and the last at 10:00:05.0.
            nextWaveformTimestamp = stopWaveformTimestamp.GetNextAlignedOn(alignement).Subtract(TimeSpan.FromTicks((this.m_requestCount - 1) * this.m_requestRate.Ticks));
            // Lag between the current time and the end of the available data, used below to shift
            // the request time by the same amount.
            TimeSpan delayInDeviceTime = now.Subtract(stopWaveformTimestamp);

            // Request time = first waveform time + that lag + 2 s, then put on the 100 ms grid;
            // waveform 10:00:01.7 with a lag of 0.4 s gives 10:00:04.1 before alignment.
            nextRequestTimestamp = nextWaveformTimestamp.Add(delayInDeviceTime).Add(m_delayForFirstQuery).GetNextAlignedOn(m_cardAlignement);
            return true;

        }

        /// <summary>
        /// Consumer loop: one pass per batch, taking m_requestCount queue entries to match the
        /// producer, which enqueues one entry per request, nulls included.
        /// </summary>
        private void ProcessAuxiliaryData()
        {
            try
            {
                do
                {
                    try
                    {
                        this.InitializeProcessing();

                        WaveformDescriptor waveformDesc = null;
                        int waveformCount = 0;
                        int spectrumCount = 0;
                        // Once a spectrum update fails, the rest of the batch is still dequeued,
                        // keeping the count in step, but ignored, and nothing is published for
                        // this batch.
                        bool spectrumSucceeded = true;
                        
                        for (int i = 0; i < this.m_requestCount && !StopProcessing; i++)
                        {
                            // Stop is checked again right after the dequeue, since it may have
                            // been requested meanwhile.
                            WaveformDescriptor nextWaveformDesc = this.m_waveformQueue.Dequeue();
                            if (StopProcessing)
                            {
                                break;
                            }

                            // A null entry stands for a missing or wrong-length waveform: it uses
                            // up one slot of the batch but changes nothing.
                            if (nextWaveformDesc != null && spectrumSucceeded)
                            {
                                waveformDesc = nextWaveformDesc;
                                waveformCount++;

                                // Loads the samples into m_wave, the vector that inversion and
                                // averaging then change; PrepareData reads the descriptor's array
                                // only for its length.
                                this.m_wave.SetSingle(false, waveformDesc.Waveform);

                                if (this.m_auxiliaryProcessing.SignalInverted)
                                {
                                    if (StopProcessing)
                                    {
                                        break;
                                    }
                                    this.m_wave.Mul(-1.0);
                                }

                                // Time-domain averaging runs before the FFT, so the spectrum is
                                // taken of the averaged waveform.
                                if (this.m_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.TimeDomain)
                                {
                                    if (StopProcessing)
                                    {
                                        break;
                                    }
                                    this.ComputeTimeDomainAveraging();
                                }

                                if (!this.m_auxiliaryProcessing.Spectrum.IsDisabled)
                                {
                                    if (StopProcessing)
                                    {
                                        break;
                                    }
                                    // The analyzer reads m_signal, so the processed wave must be
                                    // copied in before Update.
                                    this.m_signal.Data.Copy(this.m_wave);
                                    try
                                    {
                                        if (this.m_spectrumAnalyzer.Update() != TPipeState.Ok)
                                        {
                                            m_logger.Warning("Card {0}. {1}: Spectrum Analyzer update failed, processing will continue.", this.m_card.Name, m_auxiliaryProcessing.ProcessingBlock.Name);
                                            spectrumSucceeded = false;
                                            // continue skips the peak hold step and the spectrum
                                            // count for this waveform.
                                            continue;
                                        }
                                    }
                                    catch(Exception ex)
                                    {
                                        spectrumSucceeded = false;
                                        m_logger.Warning(ex, "Card {0}. {1}: Spectrum Analyzer update throws an error, processing will continue.", this.m_card.Name, m_auxiliaryProcessing.ProcessingBlock.Name);
                                        continue;
                                    }
                                    

                                    // Peak hold works on the analyzer's amplitude and phase, so it
                                    // has to follow a successful Update.
                                    if (this.m_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.PeakHold)
                                    {
                                        if (StopProcessing)
                                        {
                                            break;
                                        }
                                        this.ComputePeakHoldAveraging();
                                    }

                                    // Counts waveforms whose spectrum was computed; PrepareData
                                    // emits a spectrum only if this is above zero.
                                    spectrumCount++;
                                }
                            }
                        }

                        if (spectrumSucceeded)
                        {
                            // Fewer waveforms than requested means nulls were dequeued or Stop cut
                            // the batch short.
                            if (waveformCount < this.m_requestCount)
                            {
                                m_logger.Information(
                                    "Card {0}. {1}: Auxiliary processing has requested {2} waveforms and got only {3}.",
                                    this.m_card.Name,
                                    m_auxiliaryProcessing.ProcessingBlock.Name,
                                    this.m_requestCount,
                                    waveformCount
                                    );
                            }

                            // The timestamp of the last received block stamps the published items.
                            if (waveformDesc != null)
                            {
                                // Results are built from the vectors left by the last waveform
                                // processed.
                                var newItems = this.PrepareData(waveformDesc, waveformCount, spectrumCount);
                                m_logger.Debug("Card {0}. {1}: New auxiliary processing has been computed (#items:{2}).", 
                                    this.m_card.Name,
                                    m_auxiliaryProcessing.ProcessingBlock.Name,
                                    newItems.Length
                                    );

                                // Handlers run synchronously on this processing thread, so a slow
                                // handler delays the next batch.
                                if ((newItems.Length > 0) && (this.DataProcessedDelegate != null))
                                {
                                    this.DataProcessedDelegate(waveformDesc.TimeStamp, newItems);
                                }
                            }
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        // Thread stop signals are rethrown to the outer handlers so the thread
                        // ends; any other error is logged and the loop starts a fresh batch with a
                        // new InitializeProcessing.
                        if (ex is ThreadAbortException || ex is ThreadInterruptedException)
                        {
                            throw;
                        }

                        m_logger.Error(ex, "Card {0}. {1}: Error occurs while processing the auxiliary data. Error: {2}.",
                            this.m_card.Name,
                            m_auxiliaryProcessing.ProcessingBlock.Name,
                            ex.Message
                            );
                    }
                }while (!StopProcessing);
                    
            }
            catch (ThreadAbortException)
            {
                m_logger.Debug("Thread that processes the auxiliary data from card {0} has has been aborted.",
                    this.m_card.Name
                    );
            }
            catch (ThreadInterruptedException)
            {
                m_logger.Debug("Thread that processes the auxiliary data from card {0} has has been interupted.",
                    this.m_card.Name
                    );
            }
        }

        /// <summary>
        /// Running average new = (wave + last*(N-1))/N with N = AveragingParameter; when the stored
        /// vector's length differs, as with a freshly created one, it is seeded with the current
        /// wave so the first result equals the input. Example N = 4: last 2, new sample 6 gives (6
        /// + 2*3)/4 = 3.
        /// </summary>
        private void ComputeTimeDomainAveraging()
        {
            if (this.m_lastWave.Length != this.m_wave.Length)
            {
                this.m_lastWave.Copy(this.m_wave);
            }

            this.m_wave.Add(this.m_lastWave.Mul((double)(this.m_auxiliaryProcessing.AveragingParameter - 1.0f)));
            this.m_wave.Mul((double)(1.0f / this.m_auxiliaryProcessing.AveragingParameter));
            // Stores the averaged wave, not the raw input, as the base for the next waveform.
            this.m_lastWave.Copy(this.m_wave);
        }

        /// <summary>
        /// Decaying peak hold on the spectrum: the held amplitude shrinks by (N-1)/N per waveform,
        /// and each bin keeps the larger of held and new amplitude, with the phase taken from
        /// whichever won. Example N = 5: held 10 decays to 8; a new 7 keeps 8 and the old phase, a
        /// new 9 replaces it with 9 and the new phase.
        /// </summary>
        private void ComputePeakHoldAveraging()
        {
            this.m_amp.Copy(this.m_spectrumAnalyzer.Amplt);
            this.m_phs.Copy(this.m_spectrumAnalyzer.Phase);

            // A length mismatch, as on the first waveform of a batch, seeds the held values with
            // the current spectrum.
            if (this.m_lastAmp.Length != this.m_amp.Length)
            {
                this.m_lastAmp.Copy(this.m_amp);
            }
            if (this.m_lastPhs.Length != this.m_phs.Length)
            {
                this.m_lastPhs.Copy(this.m_phs);
            }

            this.m_lastAmp.Mul(((this.m_auxiliaryProcessing.AveragingParameter - 1) / this.m_auxiliaryProcessing.AveragingParameter));

            TVec maxmap;
            // maxmap from the amplitude pass is reused for the phase so each bin's phase comes
            // from the same source as its amplitude.
            this.m_amp = this.m_amp.Maximize(this.m_lastAmp, out maxmap);
            this.m_phs = this.m_phs.Maximize(this.m_lastPhs, maxmap);

            // The combined result becomes the held values for the next waveform.
            this.m_lastAmp.Copy(this.m_amp);
            this.m_lastPhs.Copy(this.m_phs);
        }

        /// <summary>
        /// Builds at most one waveform item and one spectrum item, each stamped with the last
        /// waveform's timestamp and carrying its speed, DC, CMV, sampling and flag values; an empty
        /// array means nothing is published.
        /// </summary>
        private XmcDataItem[] PrepareData(WaveformDescriptor waveformDesc, int waveformCount, int spectrumCount)
        {
            List<XmcDataItem> dataItems = new List<XmcDataItem>();

            // The waveform item holds m_wave, averaged when averaging is TimeDomain and inverted
            // when configured, not the raw samples.
            if (!this.m_auxiliaryProcessing.Waveform.IsDisabled && (waveformCount > 0))
            {
                float[] waveform = new float[this.m_wave.Length];
                this.m_wave.CopyToArray(ref waveform);

                m_logger.Debug("Card {0}. An auxiliary waveform (entity: {1}, timestamp: {2})) has has been created.",
                    this.m_card.Name,
                    this.m_waveformDataEntity.Name,
                    waveformDesc.TimeStamp
                    );

                // hasSpeed is true only when both speeds exist; a missing speed is sent as 0.
                dataItems.Add(new XmcWaveformDataItem(
                    entity: this.m_waveformDataEntity,
                    timeStamp: waveformDesc.TimeStamp,
                    value: waveform,
                    samplingSettings: this.m_waveformDataEntity.Sampling,
                    hasSpeed: waveformDesc.StartSpeed != null && waveformDesc.EndSpeed != null,
                    startSpeedValue: waveformDesc.StartSpeed == null ? 0.0f : (float)waveformDesc.StartSpeed, 
                    endSpeedValue: waveformDesc.EndSpeed == null ? 0.0f : (float)waveformDesc.EndSpeed, 
                    startDeltaTime: waveformDesc.StartDeltaTime, 
                    endDeltaTime: waveformDesc.EndDeltaTime,
                    startSamplingFrequency: waveformDesc.StartSamplingFrequency,
                    endSamplingFrequency: waveformDesc.EndSamplingFrequency,
                    startDcValue: waveformDesc.StartDc,
                    endDcValue: waveformDesc.EndDc,
                    startCmvValue: waveformDesc.StartCmv,
                    endCmvValue: waveformDesc.EndCmv,
                    flags: (XmcDataFlags)(int)waveformDesc.Flags,
                    pointCountPerRotation: waveformDesc.PointsPerRevolution)
                );

            }

            // A spectrum needs at least one successful analyzer update in the batch.
            if (!this.m_auxiliaryProcessing.Spectrum.IsDisabled && (spectrumCount > 0))
            {
                if (this.m_auxiliaryProcessing.Spectrum.HasPhase)
                {
                    LantariaPolarValue[] spectrum = new LantariaPolarValue[this.m_spectrumDataEntity.LineCount + 1];
                    for (int i = 0; i < spectrum.Length; i++)
                    {
                        // Peak hold results live in m_amp and m_phs; every other mode reads the
                        // analyzer's arrays directly.
                        if (this.m_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.PeakHold)
                        {
                            spectrum[i].Amplitude = (float)this.m_amp.Values[i];
                            spectrum[i].Phase = (float)this.m_phs.Values[i];
                        }
                        else
                        {
                            // Outside peak hold amplitude and phase come from the analyzer.
                            spectrum[i].Amplitude = (float)this.m_spectrumAnalyzer.Amplt[i];
                            spectrum[i].Phase = (float)this.m_spectrumAnalyzer.Phase[i];
                        }
                    }

                    m_logger.Debug("Card {0}. An auxiliary spectrum (entity: {1}, timestamp: {2}) has has been created.",
                        this.m_card.Name,
                        this.m_spectrumDataEntity.Name,
                        waveformDesc.TimeStamp
                        );

                    dataItems.Add(new XmcSpectrumDataItem(
                        entity: this.m_spectrumDataEntity,
                        timeStamp: waveformDesc.TimeStamp,
                        polarValues: spectrum,
                        sourceWaveformSize: waveformDesc.Waveform.Length,
                        samplingSettings: this.m_spectrumDataEntity.Sampling,
                        hasSpeed: waveformDesc.StartSpeed != null && waveformDesc.EndSpeed != null,
                        startSpeedValue: waveformDesc.StartSpeed == null ? 0.0f : (float)waveformDesc.StartSpeed,
                        endSpeedValue: waveformDesc.EndSpeed == null ? 0.0f : (float)waveformDesc.EndSpeed,
                        startDeltaTime: waveformDesc.StartDeltaTime,
                        endDeltaTime: waveformDesc.EndDeltaTime,
                        startSamplingFrequency: waveformDesc.StartSamplingFrequency,
                        endSamplingFrequency: waveformDesc.EndSamplingFrequency,
                        startDcValue: waveformDesc.StartDc,
                        endDcValue: waveformDesc.EndDc,
                        startCmvValue: waveformDesc.StartCmv,
                        endCmvValue: waveformDesc.EndCmv,
                        flags: (XmcDataFlags)(int)waveformDesc.Flags,
                        pointCountPerRotation: waveformDesc.PointsPerRevolution
                        ));
                }
                else
                {
                    // Amplitude-only spectrum with the same LineCount + 1 bins and the same choice
                    // of source as the polar branch.
                    float[] spectrum = new float[this.m_spectrumDataEntity.LineCount + 1];
                    for (int i = 0; i < spectrum.Length; i++)
                    {
                        if (this.m_auxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.PeakHold)
                        {
                            spectrum[i] = (float)this.m_amp.Values[i];
                        }
                        else
                        {
                            spectrum[i] = (float)this.m_spectrumAnalyzer.Amplt[i];
                        }
                    }

                    m_logger.Debug("Card {0}. An auxiliary spectrum (entity: {1}, timestamp: {2}) has has been created.",
                        this.m_card.Name,
                        this.m_spectrumDataEntity.Name,
                        waveformDesc.TimeStamp
                        );

                    dataItems.Add(new XmcSpectrumDataItem(
                        entity: this.m_spectrumDataEntity,
                        timeStamp: waveformDesc.TimeStamp,
                        amplitudeValues: spectrum,
                        sourceWaveformSize: waveformDesc.Waveform.Length,
                        samplingSettings: this.m_spectrumDataEntity.Sampling,
                        hasSpeed: waveformDesc.StartSpeed != null && waveformDesc.EndSpeed != null,
                        startSpeedValue: waveformDesc.StartSpeed == null ? 0.0f : (float)waveformDesc.StartSpeed,
                        endSpeedValue: waveformDesc.EndSpeed == null ? 0.0f : (float)waveformDesc.EndSpeed,
                        startDeltaTime: waveformDesc.StartDeltaTime,
                        endDeltaTime: waveformDesc.EndDeltaTime,
                        startSamplingFrequency: waveformDesc.StartSamplingFrequency,
                        endSamplingFrequency: waveformDesc.EndSamplingFrequency,
                        startDcValue: waveformDesc.StartDc,
                        endDcValue: waveformDesc.EndDc,
                        startCmvValue: waveformDesc.StartCmv,
                        endCmvValue: waveformDesc.EndCmv,
                        flags: (XmcDataFlags)(int)waveformDesc.Flags,
                        pointCountPerRotation: waveformDesc.PointsPerRevolution
                        ));
                }

            }

            return dataItems.ToArray();
        }

        /// <summary>
        /// Producer loop: for each batch, find a start time, then for each of m_requestCount
        /// waveforms wait for its request time, fetch it and enqueue it or a null placeholder,
        /// stepping both timestamps by 100 ms.
        /// </summary>
        private void ProvideWaveformData()
        {
            try
            {
                do
                {
                    try 
                    {
                        // Retries every update rate until the provider reports an available
                        // period.
                        while (!this.TryGetNextAlignedTimeStamp(m_updateRate, out this.m_nextRequestTimestamp, out this.m_nextWaveformTimestamp))
                        {
                            Thread.Sleep(this.m_updateRate);
                        }

                        m_logger.Debug("Card {0}. {1}: Getting the waveform data (wanted samples:{2})", 
                            this.m_card.Name,
                            m_auxiliaryProcessing.ProcessingBlock.Name,
                            this.m_requestCount
                            );
                        for (int i = 0; i < this.m_requestCount && !StopProcessing; i++)
                        {
                            // A request time already in the past, for example after a slow fetch,
                            // means the waveform is fetched at once without sleeping.
                            TimeSpan timeToWait = this.m_nextRequestTimestamp - LantariaEnvironment.Instance.Now;
                            if (timeToWait.Ticks > 0)
                            {
                                m_logger.Debug("Card {0}. {1}: Waveform data acquisition has to wait {2} sec.", 
                                    this.m_card.Name,
                                    m_auxiliaryProcessing.ProcessingBlock.Name,
                                    timeToWait.TotalSeconds
                                    );
                                Thread.Sleep(timeToWait);
                            }

                            m_logger.Debug("Card {0}. {1}: Waveform data acquisition for {2}.", 
                                this.m_card.Name,
                                m_auxiliaryProcessing.ProcessingBlock.Name,
                                this.m_nextWaveformTimestamp.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss.fff")
                                );
                            // Asks for WaveformSize samples at the planned waveform time.
                            WaveformDescriptor waveform = this.m_waveformProvider.GetWaveform(
                                this.m_dynamicProcessingBlock,
                                this.m_nextWaveformTimestamp, 
                                this.m_auxiliaryProcessing.WaveformSize,
                                this.m_hasTacho
                                );

                            if(waveform == null)
                            {
                                m_logger.Warning("Card {0}. Unable to create a auxiliary Waveform \"{1}\" because no data is available from the card.", 
                                    this.m_card.Name,
                                    this.m_auxiliaryProcessing.Waveform.Name
                                    );
                                // The null placeholder keeps one queue entry per request, so the
                                // consumer's batch boundaries line up with these.
                                this.m_waveformQueue.Enqueue(null);
                            }
                            else if (waveform.Waveform.Length != this.m_auxiliaryProcessing.WaveformSize)
                            {
                                // A waveform of any other length, shorter or longer, is also
                                // replaced by null, since the signal is sized for exactly
                                // WaveformSize samples.
                                m_logger.Warning("Card {0}. Unable to create a auxiliary Waveform \"{1}\" because the number of points got from the card ({2}) is too small (expected: {3}).", 
                                    this.m_card.Name,
                                    this.m_auxiliaryProcessing.Waveform.Name,
                                    waveform.Waveform.Length,
                                    this.m_auxiliaryProcessing.WaveformSize
                                    );
                                this.m_waveformQueue.Enqueue(null);
                            }
                            else
                            {
                                this.m_waveformQueue.Enqueue(waveform);
                            }

                            // Both timestamps advance together, so every request keeps the same
                            // lag after its waveform time.
                            this.m_nextWaveformTimestamp = this.m_nextWaveformTimestamp.Add(this.m_requestRate);
                            this.m_nextRequestTimestamp = this.m_nextRequestTimestamp.Add(this.m_requestRate);
                        }

                        m_logger.Debug("Card {0}. {1}: Waveform data acquisition done.",
                           this.m_card.Name,
                           m_auxiliaryProcessing.ProcessingBlock.Name
                           );
                    }
                    catch (Exception ex)
                    {
                        // Stop signals go to the outer handlers; other errors are logged and a new
                        // batch is planned.
                        if (ex is ThreadAbortException || ex is ThreadInterruptedException)
                        {
                            throw;
                        }

                        m_logger.Error(ex, "Card {0}. {1}: Error occurs while providing the auxiliary waveforms. Error: {2}.",
                            this.m_card.Name,
                            m_auxiliaryProcessing.ProcessingBlock.Name,
                            ex.Message
                            );
                    }
                }while (!StopProcessing);
            }
            catch (ThreadAbortException)
            {
                m_logger.Debug("Thread that provides auxiliary waveforms from card {0} has has been aborted.", 
                    this.m_card.Name
                    );
            }
            catch (ThreadInterruptedException)
            {
                m_logger.Debug("Thread that provides auxiliary waveforms from card {0} has has been interupted.", 
                    this.m_card.Name
                    );
            }
        }

        /// <summary>
        /// Read by both worker threads and written by Start and Stop; the lock makes each read see
        /// the latest write.
        /// </summary>
        private bool StopProcessing
        {
            get
            {
                bool result;
                lock (this.m_sync)
                {
                    result = this.m_stopProcessing;
                }

                return result;
            }
            set
            {
                lock (this.m_sync)
                {
                    this.m_stopProcessing = value;
                }
            }
        }

        private readonly XmcDynamicProcessingBlock m_dynamicProcessingBlock;
        private readonly XmcAuxiliaryDynamicProcessing m_auxiliaryProcessing;
        private readonly XmcWaveformDataEntity m_waveformDataEntity;
        private readonly XmcSpectrumDataEntity m_spectrumDataEntity;
        private readonly IXmcCard m_card;

        private readonly IWaveformProvider m_waveformProvider;

        /// <summary>
        /// Truncated to whole 100 ms blocks in the constructor; used both as the alignment for
        /// batch times and as the retry sleep.
        /// </summary>
        private readonly TimeSpan m_updateRate;

        /// <summary>
        /// Planned times for the next request and the waveform it asks for; written only by the
        /// provider thread.
        /// </summary>
        private DateTime m_nextRequestTimestamp;
        private DateTime m_nextWaveformTimestamp;

        /// <summary>
        /// Waveforms per batch, at least 1; also the count the consumer dequeues per batch.
        /// </summary>
        private readonly int m_requestCount;
        private readonly TimeSpan m_requestRate;
        private readonly bool m_hasTacho;

        private TSpectrumAnalyzer m_spectrumAnalyzer;
        private TSignal m_signal;

        private MonitoredThread m_auxiliaryProcessingThread;
        private MonitoredThread m_dataProviderThread;
        /// <summary>
        /// Hands waveform descriptors, or null placeholders, from the provider thread to the
        /// processing thread.
        /// </summary>
        private BlockingQueue<WaveformDescriptor> m_waveformQueue;
        /// <summary>
        /// Working vectors of the processing thread, recreated every batch; the last ones carry
        /// state between waveforms of a batch.
        /// </summary>
        private TVec m_wave;
        private TVec m_lastWave;
        private TVec m_amp;
        private TVec m_lastAmp;
        private TVec m_phs;
        private TVec m_lastPhs;
        /// <summary>
        /// Guards only m_stopProcessing.
        /// </summary>
        private readonly object m_sync = new object();
        private bool m_stopProcessing;

        /// <summary>
        /// Used only to express the fallback request time in device time when no waveform period is
        /// available.
        /// </summary>
        private readonly DeviceClockConverter m_deviceClockConverter;
    }
}
