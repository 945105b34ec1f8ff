/*
 * Builds a peak-hold spectrum. Each initialization merges the current data item's spectrum bin by
 * bin with the stored one, keeping the higher amplitude together with its FSD value and its
 * frequency or order. When the stored axis and the new axis end at different values,
 * CalculatePeakHolds first rebins whichever spectrum ends lower onto the spacing of the other.
 * ClearAllValues empties the stored arrays and PeakHoldStart. That happens when the sampling mode,
 * the amplitude, frequency or orders dimension, or the quality filter changes, so the next
 * spectrum starts a new peak hold. The merged arrays are written under the base class's write
 * lock, and listeners are notified after that lock is released.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Represents a data series for peak hold data.
    /// </summary>
    public sealed class SpectrumPeakHoldSeries : SpectrumBaseSeries, ISpectrumPeakHoldSeries
    {
        /// <summary>
        /// Kept so PeakHoldDataIdentifier can return the identifier typed as the peak-hold variant
        /// that was passed to the base constructor.
        /// </summary>
        private readonly SpectrumPeakHoldSeriesDataIdentifier m_seriesDataIdentifier;

        /// <summary>
        /// Chooses which axis is merged: frequencies for FixedFrequency, orders for OrderTracked.
        /// The default value makes InitializeAllValues clear everything.
        /// </summary>
        private SamplingMode m_samplingMode;

        /// <inheritdoc/>
        public SpectrumPeakHoldSeriesDataIdentifier PeakHoldDataIdentifier
        {
            get { return m_seriesDataIdentifier; }
        }

        /// <inheritdoc/>
        public override string Name
        {
            get { return base.Name + " PeakHold"; }
        }

        /// <inheritdoc/>
        public SamplingMode SamplingMode
        {
            get
            {
                return m_samplingMode;
            }
            set
            {
                Lock.EnterWriteLock();
                try
                {
                    // Assigning the current mode again returns early, so the accumulated peak hold
                    // is not discarded.
                    if (m_samplingMode.Equals(value))
                    {
                        return;
                    }

                    m_samplingMode = value;
                }
                finally
                {
                    Lock.ExitWriteLock();
                }

                // The rebuild runs after the lock is released. It starts from the current data
                // item only, so every earlier peak gathered under the old mode is dropped.
                ClearAllValues();

                InitializeAllValues(out var baselineDataChanged);

                NotifyAllPointsUpdated();
                NotifySeriesModified();
            }
        }

        /// <inheritdoc/>
        public DateTime? PeakHoldStart
        {
            get;
            private set;
        }

        /// <inheritdoc/>
        public override TimeRange TimeRange
        {
            get
            {
                // Always null. The span of this series is only described by PeakHoldStart, not by
                // a time range.
                return null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpectrumPeakHoldSeries"/> class.
        /// </summary>
        /// <param name="dataEntity">The spectrum data entity.</param>
        /// <param name="seriesDataIdentifier">The peak hold series data identifier.</param>
        /// <param name="samplingMode">The used sampling mode.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="dataItemCollection">The data item collection.</param>
        /// <param name="analysisParameterManager">The analysis parameter manager.</param>
        /// <param name="machineUnitStateItemCollection">The machine-unit state item collection.</param>
        /// <param name="decibelManualReferenceValue">The manually fixed decibel reference level.</param>
        /// <param name="dataSettingMode">The mode to retrieve the data.</param>
        /// <param name="specificValueTimestamp">The specific value timestamp used for one time reading.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="dataEntity"/> is <c>null</c>.
        /// <para>- or -</para>
        /// <paramref name="seriesDataIdentifier"/> is <c>null</c>.
        /// <para>- or -</para>
        /// <paramref name="dataProvider"/> is <c>null</c>.
        /// <para>- or -</para>
        /// <paramref name="dataItemCollection"/> is <c>null</c>.
        /// <para>- or -</para>
        /// <paramref name="analysisParameterManager"/> is <c>null</c>.
        /// <para>- or -</para>
        /// <paramref name="machineUnitStateItemCollection"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="NotSupportedException">The dimensions of the series do not support the <paramref name="samplingMode"/>.</exception>
        /// <exception cref="NotImplementedException">The source is not from an online source.</exception>
        /// <exception cref="ArgumentException">Specific value timestamp must be set for one time reading.</exception>
        public SpectrumPeakHoldSeries(ISpectrumDataEntity dataEntity, SpectrumPeakHoldSeriesDataIdentifier seriesDataIdentifier, SamplingMode samplingMode, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, IAnalysisParameterManager analysisParameterManager, StateItemCollection machineUnitStateItemCollection, float decibelManualReferenceValue, DataSettingMode dataSettingMode, DateTime? specificValueTimestamp = null)
            : base(dataEntity, seriesDataIdentifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection, decibelManualReferenceValue, dataSettingMode, specificValueTimestamp)
        {
            m_seriesDataIdentifier = seriesDataIdentifier;

            // No spectrum has been merged yet. UpdatePeakHoldStart fills this in on the first
            // merge.
            PeakHoldStart = null;

            // Must be assigned before InitializeAllValues below, which reads it to choose the axis
            // and to decide whether to clear.
            m_samplingMode = samplingMode;

            InitializeAllValues(out var baselineDataChanged);
        }

        /// <inheritdoc/>
        public override void SetDataItem(DateTime timestamp)
        {
            // If no data item exists for the timestamp, nothing happens and the current peak hold
            // stays unchanged.
            var dataItem = GetDataItemForTimestamp(timestamp);
            if (dataItem != null)
            {
                SetDataItem(timestamp, dataItem);
            }
        }

        /// <inheritdoc cref="IDynamicDataSeries.InitializeBaselineValues"/>
        protected override void InitializeBaselineValues()
        {
            // Deliberately empty: a peak-hold series keeps no baseline values.
            return;
        }

        /// <inheritdoc/>
        protected override void ClearAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                base.ClearAllValues();

                // Resetting to null lets UpdatePeakHoldStart record the timestamp of the next
                // spectrum that reaches the merge.
                PeakHoldStart = null;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <inheritdoc cref="SpectrumBaseSeries.HandleSeriesDimensionFloatChanged"/>
        protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            if (seriesDimension == null)
            {
                throw new ArgumentNullException("seriesDimension");
            }

            // Changes to these three dimensions affect how amplitudes, frequencies and orders are
            // read. Values stored under the old settings are therefore discarded and rebuilt from
            // the current item. Any other dimension is left to the base class.
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude) ||
                seriesDimension.DimensionType.Equals(SeriesDimensionType.Frequency) ||
                seriesDimension.DimensionType.Equals(SeriesDimensionType.Orders))
            {
                ClearAllValues();

                InitializeAllValues(out var baselineDataChanged);

                NotifyAllPointsUpdated();
                NotifySeriesModified();
            }
            else
            {
                base.HandleSeriesDimensionFloatChanged(seriesDimension);
            }
        }

        /// <inheritdoc cref="SpectrumBaseSeries.HandleQualityDataFilterDefinitionChanged"/>
        protected override void HandleQualityDataFilterDefinitionChanged(SeriesQualityFilterDefinition oldQualityFilterDefinition, SeriesQualityFilterDefinition newQualityFilterDefinition)
        {
            // Unlike the other rebuild paths in this class, this one forwards the baseline flag
            // from InitializeAllValues and raises NotifyBaselineDataChanged when it is set.
            var baselineDataChangedNeeded = false;
            ClearAllValues();
            InitializeAllValues(out baselineDataChangedNeeded);
            if (baselineDataChangedNeeded)
            {
                NotifyBaselineDataChanged();
            }

            NotifyAllPointsUpdated();
            NotifySeriesModified();
        }

        /// <inheritdoc cref="SpectrumBaseSeries.InitializeAllValues"/>
        protected override void InitializeAllValues(out bool baselineDataChangedNotificationNeeded)
        {
            // The base initialization runs first, outside this class's lock. Its out flag is
            // passed to the caller unchanged.
            base.InitializeAllValues(out baselineDataChangedNotificationNeeded);

            Lock.EnterWriteLock();
            try
            {
                // Without a data item or with the default sampling mode, the series is emptied
                // rather than merged.
                if (DataItem == null || m_samplingMode == default(SamplingMode))
                {
                    ClearAllValues();
                    return;
                }

                var isDimensionAvailable = false;

                // An unsupported mode throws NotSupportedException before any stored value has
                // been changed.
                switch (m_samplingMode)
                {
                    case SamplingMode.FixedFrequency:
                        isDimensionAvailable = IsDimensionAvailable(SeriesDimensionType.Frequency);
                        break;

                    case SamplingMode.OrderTracked:
                        isDimensionAvailable = IsDimensionAvailable(SeriesDimensionType.Orders);
                        break;

                    default:
                        throw new NotSupportedException(String.Format("The sampling mode '{0}' is not supported.", m_samplingMode));
                }

                // If the axis or the amplitudes are missing, the method returns without clearing,
                // so the existing peak hold survives this spectrum.
                if (!isDimensionAvailable || !DataItem.CanGetAmplitudeValues())
                {
                    return;
                }

                // Only sets PeakHoldStart while it is null, so it keeps the timestamp of the first
                // spectrum merged since the last clear.
                UpdatePeakHoldStart();

                var frequencyDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
                var amplitudeDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];

                // Both axes are read in either mode, so a spectrum stored whole keeps both
                // FixedFrequencyValues and OrderTrackedFrequencyValues in step with it.
                var currentFixedFrequencies = SpectrumSeriesHelper.GetFrequencyValues(DataItem, frequencyDimension.Unit);

                var currentOrders = SpectrumSeriesHelper.GetOrdersValues(DataItem);

                float[] amplitudeValues;
                float[] amplitudeFsdValues;

                SpectrumSeriesHelper.GetAmplitudeValues(DataItem, amplitudeDimension, out amplitudeValues, out amplitudeFsdValues);

                // The first valid spectrum after a reset, or one whose number of bins differs from
                // the stored peak hold, is stored as received and becomes the base for later
                // merges.
                if (!AmplitudeValues.Any() || AmplitudeValues.Length != amplitudeValues.Length)
                {
                    AmplitudeValues = amplitudeValues;
                    AmplitudeFsdValues = amplitudeFsdValues;
                    FixedFrequencyValues = currentFixedFrequencies;
                    OrderTrackedFrequencyValues = currentOrders;
                    return;
                }

                // After the branch below, "slower" always holds the stored peak-hold data and
                // "faster" holds the new spectrum. Either one may be the rebinned copy.
                float[] faster;
                float[] fasterFsd;
                float[] fasterFrequencies;
                float[] slower;
                float[] slowerFsd;
                float[] slowerFrequencies;

                float fasterFirst;
                float fasterLast;
                float slowerFirst;
                float slowerLast;

                float[] fasterValues;
                float[] slowerValues;

                switch (m_samplingMode)
                {
                    case SamplingMode.FixedFrequency:
                        fasterLast = FixedFrequencyValues.Last();
                        fasterFirst = FixedFrequencyValues.First();

                        slowerLast = currentFixedFrequencies.Last();
                        slowerFirst = currentFixedFrequencies.First();

                        fasterValues = FixedFrequencyValues;
                        slowerValues = currentFixedFrequencies;
                        break;
                    case SamplingMode.OrderTracked:
                        fasterLast = OrderTrackedFrequencyValues.Last();
                        fasterFirst = OrderTrackedFrequencyValues.First();

                        slowerLast = currentOrders.Last();
                        slowerFirst = currentOrders.First();

                        fasterValues = OrderTrackedFrequencyValues;
                        slowerValues = currentOrders;
                        break;
                    default:
                        throw new NotSupportedException(String.Format("The sampling mode '{0}' is not supported.", m_samplingMode));
                }

                // If the stored axis ends higher, the new spectrum is rebinned onto the stored
                // spacing. For example, stored 0..100 and new 0..80, each with 11 values, give a
                // bin size of (100-0)/10 = 10 starting at 0. Slots whose bin would start above 80
                // are left at 0, so the stored amplitudes win there unless they are 0 or below.
                if (fasterLast > slowerLast)
                {
                    CalculatePeakHolds((fasterLast - fasterFirst) / (AmplitudeValues.Length - 1), fasterFirst,
                                           slowerValues, amplitudeValues, amplitudeFsdValues, out fasterFrequencies,
                                           out faster, out fasterFsd);
                    slower = AmplitudeValues;
                    slowerFsd = AmplitudeFsdValues;
                    slowerFrequencies = fasterValues;
                }
                else if (fasterLast < slowerLast)
                {
                    // This mirrors the case above: the stored spectrum is rebinned onto the new
                    // axis. Both arrays have the same length here, so the divisor equals
                    // AmplitudeValues.Length - 1.
                    CalculatePeakHolds((slowerLast - slowerFirst) / (amplitudeValues.Length - 1), slowerFirst,
                                           fasterValues, AmplitudeValues, AmplitudeFsdValues, out slowerFrequencies,
                                           out slower, out slowerFsd);
                    faster = amplitudeValues;
                    fasterFsd = amplitudeFsdValues;
                    fasterFrequencies = slowerValues;
                }
                else
                {
                    // Both axes end at the same value, so no rebinning is done. Values are
                    // compared index by index even if the axes start at different values.
                    slower = AmplitudeValues;
                    slowerFsd = AmplitudeFsdValues;
                    slowerFrequencies = fasterValues;

                    faster = amplitudeValues;
                    fasterFsd = amplitudeFsdValues;
                    fasterFrequencies = slowerValues;
                }

                var amplitudePeaks = new float[faster.Length];
                var fsdPeaks = new float[faster.Length];
                var frequencyPeaks = new float[faster.Length];

                // Ties go to the new spectrum. Each slot takes its FSD value and frequency from
                // the spectrum that won it, so the stored axis can mix values from both spectra.
                for (int i = 0; i < faster.Count(); i++)
                {
                    if (slower[i] > faster[i])
                    {
                        amplitudePeaks[i] = slower[i];
                        fsdPeaks[i] = slowerFsd[i];
                        frequencyPeaks[i] = slowerFrequencies[i];
                    }
                    else
                    {
                        amplitudePeaks[i] = faster[i];
                        fsdPeaks[i] = fasterFsd[i];
                        frequencyPeaks[i] = fasterFrequencies[i];
                    }
                }

                AmplitudeValues = amplitudePeaks;
                AmplitudeFsdValues = fsdPeaks;

                // Only the axis of the active mode is replaced. The other axis array keeps
                // whatever it held before.
                switch (m_samplingMode)
                {
                    case SamplingMode.FixedFrequency:
                        FixedFrequencyValues = frequencyPeaks;
                        break;
                    case SamplingMode.OrderTracked:
                        OrderTrackedFrequencyValues = frequencyPeaks;
                        break;
                    default:
                        throw new NotSupportedException(String.Format("The sampling mode '{0}' is not supported.", m_samplingMode));
                }

                // Decibel arrays are recomputed from the merged amplitudes, using the amplitude
                // dimension's manual reference level.
                SpectrumSeriesHelper.GetDecibelValues(DataItem, AmplitudeValues, amplitudeDimension.DecibelsManualReferenceLevel, out var decibelValues);
                SpectrumSeriesHelper.GetDecibelValues(DataItem, AmplitudeFsdValues, amplitudeDimension.DecibelsManualReferenceLevel, out var decibelFsdValues);

                DecibelAmplitudeValues = decibelValues;
                DecibelAmplitudeFsdValues = decibelFsdValues;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Rebins the given spectrum onto fixed-width slots of binSize, starting at
        /// initialFrequency. Each slot gets the largest amplitude found in its bin, along with that
        /// point's FSD value and frequency. A slot with no usable point is interpolated at the bin
        /// centre. Inputs are walked once in ascending order.
        /// </summary>
        private static void CalculatePeakHolds(float binSize, float initialFrequency, float[] frequencies, float[] amplitudes, float[] amplitudesFsd, out float[] peakHoldFrequencies, out float[] peakHoldAmplitudes, out float[] peakHoldFsdAmplitudes)
        {
            // Output length equals the input length. Slots the loop never reaches keep 0 for
            // amplitude, FSD and frequency.
            peakHoldAmplitudes = Enumerable.Repeat(0.0f, amplitudes.Count()).ToArray();
            peakHoldFsdAmplitudes = Enumerable.Repeat(0.0f, amplitudes.Count()).ToArray();
            peakHoldFrequencies = Enumerable.Repeat(0.0f, amplitudes.Count()).ToArray();
            var currentSegmentMax = 0.0f;
            var currentSegmentFsdMax = 0.0f;
            var currentFrequency = 0.0f;
            var actualPosition = 0;
            var peakHoldPosition = 0;
            var zeroOffset = false;
            var binStart = initialFrequency;
            while (peakHoldPosition < frequencies.Count())
            {
                // Stops once bins start beyond the last input frequency or the input is used up,
                // leaving the remaining slots at 0.
                if (binStart > frequencies.Last() || actualPosition >= frequencies.Count())
                {
                    break;
                }

                var binEnd = binStart + binSize;
                // The last slot uses an inclusive upper bound, so a point lying exactly on its end
                // is still counted. Every other bin is half-open.
                Func<int, bool> comparer = (peakHoldPosition == frequencies.Count() - 1) ? new Func<int, bool>(i => frequencies[i] <= binEnd) : i => frequencies[i] < binEnd;
                var isInterpolationNeeded = true;
                // Remembered so the zero-frequency case can scan the same points again for the
                // following slot.
                var firstPosition = actualPosition;
                for (; actualPosition < frequencies.Count() && comparer(actualPosition); actualPosition++)
                {
                    if (frequencies[actualPosition] >= binStart)
                    {
                        // The first time the input at the current slot index has frequency 0, that
                        // point fills this slot by itself. binStart is stepped back and
                        // actualPosition rewound, so the next slot scans the same bin again.
                        // zeroOffset makes this happen at most once.
                        if (!zeroOffset && frequencies[peakHoldPosition].Equals(0f))
                        {
                            currentFrequency = frequencies[peakHoldPosition];
                            currentSegmentMax = amplitudes[peakHoldPosition];
                            binStart -= binSize;
                            isInterpolationNeeded = false;
                            zeroOffset = true;
                            actualPosition = firstPosition;
                            break;
                        }

                        // The running maximum starts at 0, so amplitudes below 0 are never taken
                        // and such a bin is handled like an empty one. With >=, a later equal
                        // amplitude replaces an earlier one.
                        if (amplitudes[actualPosition] >= currentSegmentMax)
                        {
                            currentSegmentMax = amplitudes[actualPosition];
                            currentSegmentFsdMax = amplitudesFsd[actualPosition];
                            currentFrequency = frequencies[actualPosition];
                            isInterpolationNeeded = false;
                        }
                    }
                }

                // For a bin with no usable point, the slot's frequency becomes the bin centre. For
                // example, a bin of 20..30 gives 25.
                if (isInterpolationNeeded && actualPosition < frequencies.Count())
                {
                    currentFrequency = binEnd - binSize / 2;
                    // Interpolation needs a point on each side of the bin. Otherwise the slot
                    // keeps an amplitude of 0 at the centre frequency.
                    if (frequencies[actualPosition] >= binEnd && actualPosition > 0)
                    {
                        currentSegmentMax = LantariaMath.Interpolate(currentFrequency, frequencies[actualPosition - 1],
                                                                    frequencies[actualPosition],
                                                                    amplitudes[actualPosition - 1],
                                                                    amplitudes[actualPosition]);

                        currentSegmentFsdMax = LantariaMath.Interpolate(currentFrequency, frequencies[actualPosition - 1],
                                                                       frequencies[actualPosition],
                                                                       amplitudesFsd[actualPosition - 1],
                                                                       amplitudesFsd[actualPosition]);
                    }
                }

                peakHoldAmplitudes[peakHoldPosition] = currentSegmentMax;
                peakHoldFsdAmplitudes[peakHoldPosition] = currentSegmentFsdMax;
                peakHoldFrequencies[peakHoldPosition] = currentFrequency;
                // Accumulators are reset so one slot's maximum cannot carry into the next.
                currentSegmentMax = 0.0f;
                currentSegmentFsdMax = 0.0f;
                currentFrequency = 0.0f;
                binStart += binSize;
                peakHoldPosition++;
            }
        }

        private void UpdatePeakHoldStart()
        {
            // This runs while InitializeAllValues already holds the write lock, so the lock is
            // entered again from the same thread.
            Lock.EnterWriteLock();
            try
            {
                if (PeakHoldStart == null)
                {
                    PeakHoldStart = DataItem != null ? DataItem.TimeStamp : null;
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

    }
}
