/*
 * Keeps a time-ordered set of spectra and serves them as a two-index surface. Index2 picks a
 * spectrum, by time or rotation speed, and index1 picks a line inside it; a fractional index is
 * interpolated between the two neighbouring spectra or lines. Items from the data item collection
 * go first into an unfiltered list, and those that pass the quality filter become series items in
 * a sorted list. A parallel list of rotation speeds sits beside that sorted list, position for
 * position. A shared normalization grid (length, resolution and start value) is built from the
 * frequency or order values, and every item resamples its amplitudes onto it so the 3D getters
 * return rows of equal length. Collection events and changes to the frequency range, frequency
 * dimension type, resolution or quality filter update these lists under the series lock, then
 * raise the change events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using Logger = ch.AlraBex.Lantaria.Logger;
using LoggerProvider = ch.AlraBex.Lantaria.LoggerProvider;
using PhysicalQuantities = ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities;
using Rectifier = ch.AlraBex.Lantaria.Rectifier;
using Unit = ch.AlraBex.Lantaria.Unit;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public partial class WaterfallCascadeSeries : Series2IndexesBase, ISurfaceSeries
    {
        private const int SERIES_OVERHEAD = 10;
        /// <summary>
        /// Starting upper bound for the normalized spectrum length.
        /// SetNormalizedFrequencyResolution replaces it, and GetSpectrumNormalizationInfo cuts any
        /// longer computed length down to it.
        /// </summary>
        private const int DEFAULT_NORMALIZED_SPECTRUM_LENGTH = 3201;
        /// <summary>
        /// A fraction, not a percentage: FrequencyRangeToApply widens each bound by 0.1 of its own
        /// absolute value. For a range of 100 to 500 that gives 90 to 550.
        /// </summary>
        private const float FREQUENCY_RANGE_MARGIN_PERCENT = 0.1f;

        /// <summary>
        /// Shared by all instances; used only for debug messages about the normalization grid.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaterfallCascadeSeries));

        /// <summary>
        /// Source of the display ranges, line count, sampling mode and physical quantities used by
        /// the constructor and several properties.
        /// </summary>
        private readonly ISpectrumDataEntity _dataEntity;
        /// <summary>
        /// Supplies the spectrum items and raises the change and clear events handled below; it is
        /// disposed together with the series.
        /// </summary>
        private readonly ISeriesDataItemCollection _dataItemCollection;
        /// <summary>
        /// Guards ApplySpectrumNormalizationInfo separately from the series read/write lock, so two
        /// grid updates cannot interleave even when both hold the series lock.
        /// </summary>
        private readonly object _spectrumNormalizationLock = new object();
        /// <summary>
        /// Built once from the base class's QualityFilterDefinition. Every add, update, remove and
        /// rebuild path asks it which items belong in _spectra.
        /// </summary>
        private readonly LantariaDataItemQualityFilter _dataItemQualityFilter;

        /// <summary>
        /// Spectra that passed the quality filter, keyed and sorted by timestamp. A position in
        /// this list is the index2 used by every getter. InitializeSpectra replaces the whole list
        /// rather than editing it.
        /// </summary>
        private SortedList<DateTime, WaterfallCascadeSeriesItem> _spectra = new SortedList<DateTime, WaterfallCascadeSeriesItem>();
        /// <summary>
        /// Every spectrum item from the collection, whether or not it passes the filter.
        /// InitializeSpectra rebuilds _spectra from it, and DataFiltered compares counts against
        /// it.
        /// </summary>
        private SortedList<DateTime, ILantariaSpectrumDataItem> _unfilteredSpectra;
        /// <summary>
        /// One converted speed per entry of _spectra, at the same position, or NaN when the item
        /// has no speed. Add, update and remove change both lists at the same index so the
        /// positions keep matching.
        /// </summary>
        private List<float> _rotationSpeedValues;
        /// <summary>
        /// Cap on the normalized grid length that is passed into each grid computation.
        /// </summary>
        private int _normalizedFrequencyResolution = DEFAULT_NORMALIZED_SPECTRUM_LENGTH;
        /// <summary>
        /// The grid most recently applied to all spectra. It stays null until the first
        /// InitializeSpectra, which keeps it on later rebuilds.
        /// </summary>
        private SpectrumNormalizationInfo _normalizationInfo;

        /// <summary>
        /// Chooses whether the normalized grid and the resampled amplitudes follow the
        /// fixed-frequency axis or the order-tracked axis.
        /// </summary>
        private SeriesDimensionType _frequencyDimensionType = SeriesDimensionType.Frequency;
        /// <summary>
        /// Null means no restriction; otherwise FrequencyRangeToApply widens it and only values
        /// inside the widened range count toward the grid.
        /// </summary>
        private IReadOnlyFloatRange _frequencyRange;

        /// <summary>
        /// Carries (operation, index) pairs, with indexes that are positions in _spectra.
        /// </summary>
        public event EventHandler<WaterfallCascadeSeries, MultipleOrderedItemsEventsArgs<int>> SpectraChanged;
        public event EventHandler<WaterfallCascadeSeries, EventArgs> AllSpectraRemoved;

        public event EventHandler<ISurfaceSeries, EventArgs> PointsChanged;
        public event EventHandler<ISurfaceSeries, EventArgs> AllPointsRemoved;

        /// <summary>
        /// Setting a different value rebuilds the normalized grid for all spectra; setting the
        /// current value does nothing.
        /// </summary>
        public SeriesDimensionType FrequencyDimensionType
        {
            get => _frequencyDimensionType;
            set
            {
                if (Equals(_frequencyDimensionType, value))
                {
                    return;
                }

                _frequencyDimensionType = value;
                HandleFrequencyDimensionTypeChanged();
            }
        }

        /// <summary>
        /// Builds the six dimensions before any data is read. InitializeSpectra and
        /// InitializeRotationSpeedValues look the Frequency, Amplitude and RotationSpeed dimensions
        /// up in SeriesDimensions, so those must be registered before the calls at the end.
        /// </summary>
        public WaterfallCascadeSeries(ISpectrumDataEntity dataEntity, IDataEntitySeriesDataIdentifier dataIdentifier,
            ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection,
            StateItemCollection stateItemCollection, float decibelManualReferenceValue, bool snapToPointOnIndex1,
            bool snapToPointOnIndex2)
            : base(dataEntity, dataIdentifier, dataProvider, stateItemCollection, snapToPointOnIndex1, snapToPointOnIndex2)
        {
            // Both the entity and the item collection are required; a null argument throws before
            // any dimension is created.
            _dataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
            _dataItemCollection = dataItemCollection ?? throw new ArgumentNullException(nameof(dataItemCollection));
            _dataItemQualityFilter = new LantariaDataItemQualityFilter(QualityFilterDefinition);
            SeriesConfiguration = new SeriesConfigurationBase(dataEntity);

            // The amplitude axis starts with the entity's full display range in its measured-data
            // rectifier; the preferred rectifier serves as both the display and default rectifier
            // arguments.
            dataEntity.GetMinMaxAmplitudeFullDispayValues(_dataEntity.MeasuredDataRectifier, out float min,
                out float max);
            SeriesDimensionFloat amplitudeAxis =
                new SeriesDimensionFloat(SeriesDimensionType.Amplitude, this, _dataEntity.PhysicalQuantity,
                    _dataEntity.DefaultUnit,
                    new FloatRange(min, max), _dataEntity.PreferredRectifier, _dataEntity.PreferredRectifier,
                    _dataEntity.MeasuredDataRectifier, decibelManualReferenceValue);

            // Frequency and order dimensions are created without a range (null); their extent
            // comes later from the spectra through GetValueRange.
            PhysicalQuantity frequencyPhysicalQuantity =
                _dataEntity.GetFrequencyPhysicalQuantity(SamplingMode.FixedFrequency);
            SeriesDimensionFloat defaultFrequencyDimension =
                new SeriesDimensionFloat(SeriesDimensionType.Frequency, this, frequencyPhysicalQuantity,
                    frequencyPhysicalQuantity.DefaultUnit, null);

            PhysicalQuantity orderedFrequencyPhysicalQuantity =
                _dataEntity.GetFrequencyPhysicalQuantity(SamplingMode.OrderTracked);
            SeriesDimensionFloat orderedFrequencyDimension = new SeriesDimensionFloat(SeriesDimensionType.Orders, this,
                orderedFrequencyPhysicalQuantity, orderedFrequencyPhysicalQuantity.DefaultUnit, null);

            // The lines dimension carries plain line positions, so it uses the generic quantity.
            PhysicalQuantity lineDimensionPhysicalQuantity = PhysicalQuantities.Generic;
            SeriesDimensionFloat lineDimension = new SeriesDimensionFloat(SeriesDimensionType.Lines, this,
                lineDimensionPhysicalQuantity,
                lineDimensionPhysicalQuantity.DefaultUnit, null);

            // The rotation speed axis gets a range only when the entity can supply one; otherwise
            // the range is null.
            FloatRange rotationSpeedRange;
            if (_dataEntity.TryGetMinMaxRotationSpeedFullDispayValuesInMeasuredRectifier(out float rotationSpeedMin,
                    out float rotationSpeedMax))
            {
                rotationSpeedRange = new FloatRange(rotationSpeedMin, rotationSpeedMax);
            }
            else
            {
                rotationSpeedRange = null;
            }

            SeriesDimensionFloat rotationSpeedDimension = new SeriesDimensionFloat(SeriesDimensionType.RotationSpeed,
                this, PhysicalQuantities.RotationSpeed, PhysicalQuantities.RotationSpeed.DefaultUnit,
                rotationSpeedRange);

            // Each dimension type is registered once under its own key; later code casts these
            // entries back to the float or date types created here.
            SeriesDimensions.Add(SeriesDimensionType.Amplitude, amplitudeAxis);
            SeriesDimensions.Add(SeriesDimensionType.Frequency, defaultFrequencyDimension);
            SeriesDimensions.Add(SeriesDimensionType.Orders, orderedFrequencyDimension);
            SeriesDimensions.Add(SeriesDimensionType.Lines, lineDimension);
            SeriesDimensions.Add(SeriesDimensionType.Time, new SeriesDimensionDateTime(SeriesDimensionType.Time, this));
            SeriesDimensions.Add(SeriesDimensionType.RotationSpeed, rotationSpeedDimension);

            // The order matters: spectra are built first, because the speed list is derived from
            // them.
            SetDefaultDecimalPlaces();
            InitializeSpectra();
            InitializeRotationSpeedValues();
        }

        /// <summary>
        /// Load grows linearly with the entity's line count, three units per line; for 1600 lines
        /// this gives 4800.
        /// </summary>
        public override double SeriesLoad => (_dataEntity.LineCount * 3);

        public override double SeriesOverhead => SERIES_OVERHEAD;

        public override DataCategory Category => _dataEntity.DataType.GetCategory();

        public override string Name => _dataEntity.Name;

        public override DataType DataType => DataType.Spectrum;

        /// <summary>
        /// Lines is the base dimension of index1 and Time that of index2, which matches
        /// GetIndexNumberForDimensionType.
        /// </summary>
        public override SeriesDimensionType BaseDimensionType => SeriesDimensionType.Lines;

        public override SeriesDimensionType BaseDimensionType2 => SeriesDimensionType.Time;

        /// <summary>
        /// True once at least one spectrum has passed the quality filter.
        /// </summary>
        public override bool HasData
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    return _spectra.Any();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// True when the filter has dropped at least one item, found by comparing counts; for
        /// example, 10 unfiltered items with 8 accepted gives true.
        /// </summary>
        public override bool DataFiltered
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    return _spectra.Count != _unfilteredSpectra.Count;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Combines the quality of the accepted spectra only; spectra dropped by the filter do not
        /// count.
        /// </summary>
        public override LantariaQuality GlobalQuality
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    return LantariaQualityHelper.GetGlobalQuality(_spectra.Values.Select(s => s.DataItem.Quality));
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Since _spectra is sorted by time, its first and last keys bound the range; with no
        /// spectra the result is null.
        /// </summary>
        public override TimeRange TimeRange
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    int spectraCount = _spectra.Count;
                    return spectraCount == 0 ? null : new TimeRange(_spectra.Keys[0], _spectra.Keys[spectraCount - 1]);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public override ISeriesConfiguration SeriesConfiguration { get; }

        /// <summary>
        /// True if any single accepted spectrum has a usable fixed-frequency axis, not only if all
        /// of them do.
        /// </summary>
        public bool IsFrequencyDimensionAvailable
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    return _spectra.Count > 0 && _spectra.Values.Any(s => s.IsFrequencyDimensionAvailable);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public bool IsOrderDimensionAvailable
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    return _spectra.Count > 0 && _spectra.Values.Any(s => s.IsOrderDimensionAvailable);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// True when at least one spectrum has a known speed; entries without a speed are NaN in
        /// the speed list.
        /// </summary>
        public bool IsRotationSpeedDimensionAvailable
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    return _rotationSpeedValues.Any(v => !float.IsNaN(v));
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Count of accepted spectra only, which is also the largest valid integer index2 plus one.
        /// </summary>
        public int SpectraCount
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    return _spectra.Count;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public ILantariaSpectrumDataItem DataItem { get; set; }

        public bool IsFullSpectrum => _dataEntity.IsFullSpectrum;

        /// <summary>
        /// Runs without taking the lock. The result is true in three cases: accepted spectra differ
        /// in line count, the entity's sampling mode is unknown, or the shown axis does not match
        /// the sampling mode. For example, FixedFrequency sampling with Orders selected gives true.
        /// With no spectra the first test finds zero distinct counts and moves on.
        /// </summary>
        public bool IsFrequencyDimensionConversionRequired
        {
            get
            {
                if (_spectra.Select(sp => sp.Value.GetLinesCount()).Distinct().Count() > 1)
                {
                    return true;
                }

                // The entity is cast directly, so it has to implement IDynamicDataEntity; the
                // null-conditional chain only covers a missing sampling or mode.
                if (((IDynamicDataEntity)_dataEntity)?.Sampling?.Mode is null)
                {
                    return true;
                }

                switch (_dataEntity.Sampling.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        return !Equals(FrequencyDimensionType, SeriesDimensionType.Frequency);
                    case SamplingMode.OrderTracked:
                        return !Equals(FrequencyDimensionType, SeriesDimensionType.Orders);
                    // Only the two sampling modes above have an axis here; any other mode throws.
                    default:
                        throw new NotSupportedException(
                            $"Unsupported SamplingMode for a spectrum: {_dataEntity.Sampling.Mode}");
                }
            }
        }

        /// <summary>
        /// Setting a new range rebuilds the normalized grid for all spectra. An equal range does
        /// nothing, and nothing is rebuilt while there are no spectra.
        /// </summary>
        public IReadOnlyFloatRange FrequencyRange
        {
            get => _frequencyRange;
            set
            {
                if (Equals(value, _frequencyRange))
                {
                    return;
                }

                _frequencyRange = value;
                RefreshNormalizedSpectra();
            }
        }

        /// <summary>
        /// Creates a new widened range on each call. Math.Abs makes a negative bound move outward
        /// too: a minimum of -100 becomes -110, and a maximum of 500 becomes 550.
        /// </summary>
        public IReadOnlyFloatRange FrequencyRangeToApply
        {
            get
            {
                if (FrequencyRange is null)
                {
                    return null;
                }

                return new FloatRange(
                    FrequencyRange.Min - Math.Abs(FrequencyRange.Min * FREQUENCY_RANGE_MARGIN_PERCENT),
                    FrequencyRange.Max + Math.Abs(FrequencyRange.Max * FREQUENCY_RANGE_MARGIN_PERCENT));
            }
        }

        public override void HandleSeriesModified()
        {
            NotifySeriesModified();
        }

        /// <summary>
        /// Amplitude counts as available only when at least one spectrum can supply amplitude
        /// values; every other dimension is left to the base class. This check takes no lock.
        /// </summary>
        public override bool IsDimensionAvailable(SeriesDimensionType dimensionType)
        {
            if (!dimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return base.IsDimensionAvailable(dimensionType);
            }

            return _spectra.Values.Any(s => s.DataItem.CanGetAmplitudeValues());
        }

        /// <summary>
        /// Reads the speed from the spectrum's own data item and converts it from the reference
        /// unit into the requested one, so the result does not depend on the cached speed list.
        /// Index2 must be an integer inside the list or the method throws. It returns NaN when the
        /// item has no speed.
        /// </summary>
        public float GetRotationSpeed(int index2, Unit unit)
        {
            if (index2 < 0 || index2 >= _spectra.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index2));
            }

            ILantariaSpectrumDataItem spectrumDataItem = _spectra.Values[index2].DataItem;
            if (spectrumDataItem is null || !spectrumDataItem.IsSpeedAvailable)
            {
                return float.NaN;
            }

            return unit.ConvertFromReference(spectrumDataItem.Speed);
        }

        /// <summary>
        /// Passes the sorted keys and the possibly fractional index2 to SeriesHelper, and throws
        /// when the helper cannot resolve a time for that index.
        /// </summary>
        public DateTime GetTime(double index2)
        {
            try
            {
                Lock.EnterReadLock();
                if (SeriesHelper.GetValueFromIndex(index2, _spectra.Keys, out DateTime time))
                {
                    return time;
                }

                throw new IndexOutOfRangeException(nameof(index2));
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier)
        {
            DataIdentifier = seriesDataIdentifier;
        }

        /// <summary>
        /// Counts the raw lines of the spectrum at the truncated index2, not the normalized grid
        /// length; an out-of-range index gives 0.
        /// </summary>
        public override int GetPointCountAtIndex2(int index2)
        {
            try
            {
                Lock.EnterReadLock();
                return index2 < 0 || index2 > _spectra.Count - 1 ? 0 : _spectra.Values[index2].GetLinesCount();
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Every line position runs across all spectra, so the count at index1 is the spectrum
        /// count whatever index1 is.
        /// </summary>
        public override int GetPointCountAtIndex1(int index1)
        {
            return SpectraCount;
        }

        /// <summary>
        /// Uses the series-wide snap setting for index1.
        /// </summary>
        public IndexMode GetIndex1FromFrequency(float value, double index2, out double index1)
        {
            return GetIndex1FromFrequency(value, index2, SnapToPointOnIndex1, out index1);
        }

        /// <summary>
        /// Converts a frequency into a line index on the raw fixed-frequency axis. For an integer
        /// index2 only that spectrum is searched. For a fractional index2 the value is searched in
        /// both neighbours and index1 is interpolated between the two results at index2's position.
        /// For example, at index2 2.5, with results 100 and 103, index1 becomes 101.5 and the mode
        /// is BetweenTwoPoints.
        /// </summary>
        public IndexMode GetIndex1FromFrequency(float value, double index2, bool snapToPoint, out double index1)
        {
            Lock.EnterReadLock();
            try
            {
                // A fractional index2 always has a following spectrum, because anything above
                // Count - 1 is rejected here.
                if (index2 < 0 || index2 > _spectra.Count - 1)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                int startIndex = (int)index2;

                float[] frequenciesAtStartIndex = _spectra.Values[startIndex].FixedFrequencyValues;
                if (frequenciesAtStartIndex is null)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                IndexMode indexMode =
                    SeriesHelper.GetIndexFromArray(value, frequenciesAtStartIndex, out double index1AtStart, snapToPoint);

                // For an integer index2 the mode found on that spectrum is returned as is, even
                // when it is OutOfRange.
                if (!index2.HasDecimals())
                {
                    index1 = index1AtStart;
                    return indexMode;
                }

                float[] frequenciesAtEndIndex = _spectra.Values[startIndex + 1].FixedFrequencyValues;
                if (frequenciesAtEndIndex is null)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                IndexMode indexMode1End =
                    SeriesHelper.GetIndexFromArray(value, frequenciesAtEndIndex, out double index1AtEnd, snapToPoint);
                // If either neighbour cannot place the value, the whole lookup fails rather than
                // using one side alone.
                if (indexMode == IndexMode.OutOfRange || indexMode1End == IndexMode.OutOfRange)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                index1 = LantariaMath.Interpolate(index2, (int)index2, (int)index2 + 1, index1AtStart, index1AtEnd);

                // The mode is derived again from the interpolated index1, since two on-point
                // results can blend to a position between lines.
                return index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Uses the series-wide snap setting for index1.
        /// </summary>
        public IndexMode GetIndex1FromOrder(float value, double index2, out double index1)
        {
            return GetIndex1FromOrder(value, index2, SnapToPointOnIndex1, out index1);
        }

        /// <summary>
        /// Same search as GetIndex1FromFrequency, but on each spectrum's raw order-tracked axis; a
        /// spectrum without order values makes the lookup OutOfRange.
        /// </summary>
        public IndexMode GetIndex1FromOrder(float value, double index2, bool snapToPoint, out double index1)
        {
            Lock.EnterReadLock();
            try
            {
                if (index2 < 0 || index2 > _spectra.Count - 1)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                int startIndex = (int)index2;

                float[] frequenciesAtStartIndex = _spectra.Values[startIndex].OrderTrackedFrequencyValues;
                if (frequenciesAtStartIndex is null)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                IndexMode indexMode =
                    SeriesHelper.GetIndexFromArray(value, frequenciesAtStartIndex, out double index1AtStart, snapToPoint);

                if (!index2.HasDecimals())
                {
                    index1 = index1AtStart;
                    return indexMode;
                }

                float[] frequenciesAtEndIndex = _spectra.Values[startIndex + 1].OrderTrackedFrequencyValues;
                if (frequenciesAtEndIndex is null)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                IndexMode indexMode1End =
                    SeriesHelper.GetIndexFromArray(value, frequenciesAtEndIndex, out double index1AtEnd, snapToPoint);

                if (indexMode == IndexMode.OutOfRange || indexMode1End == IndexMode.OutOfRange)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                index1 = LantariaMath.Interpolate(index2, (int)index2, (int)index2 + 1, index1AtStart, index1AtEnd);

                return index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// The public check always measures index1 against the raw line count, never the normalized
        /// grid.
        /// </summary>
        public override bool IsValidPosition(double index1, double index2)
        {
            return IsValidPosition(index1, index2, false);
        }

        /// <summary>
        /// Maps each dimension to the index that runs along it. Amplitude is the value stored at a
        /// position, so it has no index. Frequency, orders and lines run along index1, while time
        /// and rotation speed run along index2.
        /// </summary>
        public override IndexNumberForSeries2Indexes GetIndexNumberForDimensionType(SeriesDimensionType dimensionType)
        {
            if (dimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return IndexNumberForSeries2Indexes.None;
            }

            if (dimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return IndexNumberForSeries2Indexes.Index1;
            }

            if (dimensionType.Equals(SeriesDimensionType.Orders))
            {
                return IndexNumberForSeries2Indexes.Index1;
            }

            if (dimensionType.Equals(SeriesDimensionType.Lines))
            {
                return IndexNumberForSeries2Indexes.Index1;
            }

            if (dimensionType.Equals(SeriesDimensionType.Time))
            {
                return IndexNumberForSeries2Indexes.Index2;
            }

            if (dimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return IndexNumberForSeries2Indexes.Index2;
            }

            throw new NotSupportedException("Unsupported dimension type: " + dimensionType.Name);
        }

        /// <summary>
        /// Returns one value at a position that may be fractional. The boxing cast needs T to be
        /// exactly float for amplitude, frequency, orders, lines and speed, and DateTime for time.
        /// Another T throws InvalidCastException at the cast. A null dimension or an index2 out of
        /// range returns false with default(T).
        /// </summary>
        public override bool GetValue<T>(double index1, double index2, ISeriesDimension dimension, out T value)
        {
            Lock.EnterReadLock();
            try
            {
                if (index2 < 0 || index2 > _spectra.Count - 1 || dimension?.DimensionType is null)
                {
                    value = default(T);
                    return false;
                }

                bool getValueReturn;
                float buffer;

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // The amplitude, frequency and order getters each take the read lock again
                    // while it is held here, so the lock has to accept a re-entering reader on the
                    // same thread.
                    getValueReturn = GetValue(index1, index2, GetAmplitudeValue, out buffer);
                }
                else if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    getValueReturn = GetValue(index1, index2, GetFrequencyValue, out buffer);
                }
                else if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    getValueReturn = GetValue(index1, index2, GetOrderValue, out buffer);
                }
                else if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    // The lines value is index1 itself as a float, with no bounds check; a
                    // fractional index1 such as 3.5 returns 3.5.
                    value = (T)(object)(float)index1;
                    return true;
                }
                else if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    // Time goes through GetTime, which throws instead of returning false when the
                    // index cannot be resolved.
                    value = (T)(object)GetTime(index2);
                    return true;
                }
                else if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    // Speed comes from the cached speed list, so it is in the rotation speed
                    // dimension's current unit.
                    getValueReturn = SeriesHelper.GetValueFromIndex(index2, _rotationSpeedValues, out buffer);
                }
                else
                {
                    throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
                }

                value = (T)(object)buffer;

                return getValueReturn;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Takes no lock of its own; GetAmplitudeValue takes the read lock for each value it reads.
        /// </summary>
        public bool TryGetAmplitude(int index1, int index2, out float amplitudeValue)
        {
            return GetValue(index1, index2, GetAmplitudeValue, out amplitudeValue);
        }

        /// <summary>
        /// Only amplitude has a full-scale form. A known dimension without one throws
        /// InvalidOperationException, and an unknown dimension throws NotSupportedException, so
        /// callers can tell the two apart.
        /// </summary>
        public override bool GetFsdValue(double index1, double index2, ISeriesDimension dimension, out float value)
        {
            bool retVal;

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();
                try
                {
                    retVal = GetValue(index1, index2, GetAmplitudeFsdValue, out value);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.Time) ||
                     dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) ||
                     dimension.DimensionType.Equals(SeriesDimensionType.Frequency) ||
                     dimension.DimensionType.Equals(SeriesDimensionType.Orders) ||
                     dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new InvalidOperationException("No fsd notion for dimension " + dimension.DimensionType.Name);
            }
            else
            {
                throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
            }

            return retVal;
        }

        /// <summary>
        /// Returns one value per spectrum, in time order, at a given line. A spectrum shorter than
        /// the line gives NaN at its position, so the result always has one entry per spectrum. For
        /// a fractional index1, lines index1A and index1A + 1 are blended entry by entry. A
        /// negative index1 returns an empty array.
        /// </summary>
        public override T[] GetValuesAtIndex1<T>(double index1, ISeriesDimension dimension)
        {
            if (index1 < 0)
            {
                return Array.Empty<T>();
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    int index1A = (int)index1;
                    float[] valuesAtIndex1A = _spectra.Values.Select(s =>
                        index1A < s.AmplitudeValues.Length ? s.AmplitudeValues[index1A] : float.NaN).ToArray();
                    if (index1.HasDecimals())
                    {
                        int index1B = index1A + 1;

                        float[] valuesAtIndex1B = _spectra.Values.Select(s =>
                            index1B < s.AmplitudeValues.Length ? s.AmplitudeValues[index1B] : float.NaN).ToArray();

                        return LantariaMath.InterpolateArrays((float)index1, index1A, index1B, valuesAtIndex1A, valuesAtIndex1B)
                            .Select(v => (T)(object)v).ToArray();
                    }

                    return valuesAtIndex1A.Select(v => (T)(object)v).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            // A frequency, order or line axis depends on the spectrum, so it cannot be read across
            // spectra at a fixed line; these dimensions throw.
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                throw new InvalidOperationException(nameof(dimension.DimensionType.Equals));
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
            {
                throw new InvalidOperationException(nameof(dimension.DimensionType.Equals));
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new InvalidOperationException(nameof(dimension.DimensionType.Equals));
            }

            // Time and speed do not depend on the line, so the whole key list or speed list is
            // returned and index1 is not used.
            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _spectra.Keys.Select(v => (T)(object)v).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _rotationSpeedValues.Select(v => (T)(object)v).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Returns the values of one spectrum. For a fractional index2, the arrays of that spectrum
        /// and the next are blended entry by entry. For an integer index2 the spectrum's own array
        /// is used. An index2 out of range returns an empty array before the lock is taken.
        /// </summary>
        public override T[] GetValuesAtIndex2<T>(double index2, ISeriesDimension dimension)
        {
            if (index2 < 0 || index2 > _spectra.Count - 1)
            {
                return Array.Empty<T>();
            }

            try
            {
                Lock.EnterReadLock();

                int index2A = (int)index2;

                WaterfallCascadeSeriesItem spectrum = _spectra.Values[index2A];

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    float[] data = spectrum.AmplitudeValues;
                    if (index2.HasDecimals())
                    {
                        int index2B = index2A + 1;
                        float[] data2 = _spectra.Values[index2B].AmplitudeValues;
                        return LantariaMath.InterpolateArrays((float)index2, index2A, index2B, data, data2).Select(v => (T)(object)v).ToArray();
                    }

                    return data.Select(v => (T)(object)v).ToArray();
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    float[] data = spectrum.FixedFrequencyValues;
                    if (index2.HasDecimals())
                    {
                        int index2B = index2A + 1;
                        float[] data2 = _spectra.Values[index2B].FixedFrequencyValues;
                        return LantariaMath.InterpolateArrays((float)index2, index2A, index2B, data, data2).Select(v => (T)(object)v).ToArray();
                    }

                    // An integer index2 on a spectrum without fixed-frequency values gives an
                    // empty array instead of null.
                    return data?.Select(v => (T)(object)v).ToArray() ?? Array.Empty<T>();
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    float[] data = spectrum.OrderTrackedFrequencyValues;
                    if (index2.HasDecimals())
                    {
                        int index2B = index2A + 1;
                        float[] data2 = _spectra.Values[index2B].OrderTrackedFrequencyValues;
                        return LantariaMath.InterpolateArrays((float)index2, index2A, index2B, data, data2).Select(v => (T)(object)v)
                            .ToArray();
                    }

                    return data?.Select(v => (T)(object)v).ToArray() ?? Array.Empty<T>();
                }

                // The line values are the positions 0 to lines - 1 as floats; for 4 lines that is
                // 0, 1, 2, 3. A fractional index2 is truncated here.
                if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    int pointCountAtIndex2A = spectrum.GetLinesCount();
                    return Enumerable.Range(0, pointCountAtIndex2A).Select(v => (T)(object)(float)v).ToArray();
                }

                // Time does not vary along a spectrum, so the one time value, interpolated for a
                // fractional index2, is repeated once per line. The result then has the same
                // length as the spectrum's other arrays, and its length comes from the lower
                // neighbour's line count.
                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    DateTime interpolatedIndex2;
                    int pointCount;
                    if (index2.HasDecimals())
                    {
                        int index2B = index2A + 1;
                        DateTime timeAtIndex2A = _spectra.Keys[index2A];
                        DateTime timeAtIndex2B = _spectra.Keys[index2B];
                        interpolatedIndex2 = LantariaMath.Interpolate(index2, index2A, index2B, timeAtIndex2A, timeAtIndex2B);

                        pointCount = spectrum.GetLinesCount();
                    }
                    else
                    {
                        interpolatedIndex2 = _spectra.Keys[index2A];
                        pointCount = spectrum.GetLinesCount();
                    }

                    T[] xValues = new T[pointCount];
                    for (int i = 0; i < pointCount; i++)
                    {
                        xValues[i] = (T)(object)interpolatedIndex2;
                    }

                    return xValues;
                }

                // Speed is handled like time: one interpolated or exact speed from the cached
                // list, repeated once per line of the lower neighbour.
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    float interpolatedIndex2;
                    int pointCount;
                    if (index2.HasDecimals())
                    {
                        int index2B = index2A + 1;
                        float rotationSpeedAtIndex2A = _rotationSpeedValues[index2A];
                        float rotationSpeedAtIndex2B = _rotationSpeedValues[index2B];
                        interpolatedIndex2 = LantariaMath.Interpolate((float)index2, index2A, index2B, rotationSpeedAtIndex2A,
                            rotationSpeedAtIndex2B);

                        pointCount = spectrum.GetLinesCount();
                    }
                    else
                    {
                        interpolatedIndex2 = _rotationSpeedValues[index2A];
                        pointCount = spectrum.GetLinesCount();
                    }

                    T[] xValues = new T[pointCount];
                    for (int i = 0; i < pointCount; i++)
                    {
                        xValues[i] = (T)(object)interpolatedIndex2;
                    }

                    return xValues;
                }

                throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// The full-scale counterpart of GetValuesAtIndex1 for amplitude: one value per spectrum at
        /// a line, NaN where a spectrum is too short, and a blend of two lines when index1 is
        /// fractional.
        /// </summary>
        public override float[] GetFsdValuesAtIndex1(double index1, ISeriesDimension dimension)
        {
            if (index1 < 0)
            {
                return Array.Empty<float>();
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    int index1A = (int)index1;
                    if (index1.HasDecimals())
                    {
                        int index1B = index1A + 1;

                        float[] valuesAtIndex1A =
                            _spectra.Values.Select(s =>
                                index1A < s.AmplitudeFsdValues.Length ? s.AmplitudeFsdValues[index1A] : float.NaN)
                                .ToArray();

                        float[] valuesAtIndex1B =
                            _spectra.Values.Select(s =>
                                index1B < s.AmplitudeFsdValues.Length ? s.AmplitudeFsdValues[index1B] : float.NaN)
                                .ToArray();

                        return LantariaMath.InterpolateArrays((float)index1, index1A, index1B, valuesAtIndex1A, valuesAtIndex1B);
                    }

                    // The whole-number path compares the double index1 with each length, then
                    // reads at the truncated position.
                    return _spectra.Values
                        .Select(s => index1 < s.AmplitudeFsdValues.Length ? s.AmplitudeFsdValues[index1A] : float.NaN)
                        .ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time) ||
                dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Frequency) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Orders) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new InvalidOperationException("No fsd notion for dimension " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// The full-scale counterpart of GetValuesAtIndex2 for amplitude. In the integer case it
        /// returns the item's stored array itself, so changes made by the caller would show up in
        /// the series item.
        /// </summary>
        public override float[] GetFsdValuesAtIndex2(double index2, ISeriesDimension dimension)
        {
            if (index2 < 0 || index2 > _spectra.Count - 1)
            {
                return Array.Empty<float>();
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    int index2A = (int)index2;

                    WaterfallCascadeSeriesItem spectrumAtIndex2A = _spectra.Values[index2A];

                    if (index2.HasDecimals())
                    {
                        int index2B = index2A + 1;
                        WaterfallCascadeSeriesItem spectrumAtIndex2B = _spectra.Values[index2B];

                        float[] data = spectrumAtIndex2A.AmplitudeFsdValues;
                        float[] data2 = spectrumAtIndex2B.AmplitudeFsdValues;

                        return LantariaMath.InterpolateArrays((float)index2, index2A, index2B, data, data2);
                    }

                    return spectrumAtIndex2A.AmplitudeFsdValues;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time) ||
                dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Frequency) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Orders) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new InvalidOperationException("No fsd notion for dimension " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Decibel reads exist only for amplitude; the values come from the arrays last built with
        /// the current reference level.
        /// </summary>
        public override bool GetDecibelValue<T>(double index1, double index2, ISeriesDimension dimension, out T value)
        {
            Lock.EnterReadLock();
            try
            {
                if (index2 < 0 || index2 > _spectra.Count - 1 || dimension?.DimensionType is null)
                {
                    value = default(T);
                    return false;
                }

                bool getValueReturn;
                float buffer;

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    getValueReturn = GetValue(index1, index2, GetDecibelAmplitudeValue, out buffer);
                }
                else
                {
                    throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
                }

                value = (T)(object)buffer;

                return getValueReturn;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Like GetFsdValue, but reads the decibel full-scale arrays.
        /// </summary>
        public override bool GetDecibelFsdValue(double index1, double index2, ISeriesDimension dimension,
            out float value)
        {
            bool retVal;

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();
                try
                {
                    retVal = GetValue(index1, index2, GetDecibelAmplitudeFsdValue, out value);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.Time) ||
                     dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) ||
                     dimension.DimensionType.Equals(SeriesDimensionType.Frequency) ||
                     dimension.DimensionType.Equals(SeriesDimensionType.Orders) ||
                     dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new InvalidOperationException("No fsd notion for dimension " + dimension.DimensionType.Name);
            }
            else
            {
                throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
            }

            return retVal;
        }

        /// <summary>
        /// Like GetValuesAtIndex1, but on the decibel amplitude arrays; spectra shorter than the
        /// line give NaN.
        /// </summary>
        public override T[] GetDecibelValuesAtIndex1<T>(double index1, ISeriesDimension dimension)
        {
            if (index1 < 0)
            {
                return Array.Empty<T>();
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    int index1A = (int)index1;
                    float[] valuesAtIndex1A = _spectra.Values.Select(s =>
                        index1A < s.DecibelAmplitudeValues.Length ? s.DecibelAmplitudeValues[index1A] : float.NaN).ToArray();
                    if (index1.HasDecimals())
                    {
                        int index1B = index1A + 1;

                        float[] valuesAtIndex1B = _spectra.Values.Select(s =>
                            index1B < s.DecibelAmplitudeValues.Length ? s.DecibelAmplitudeValues[index1B] : float.NaN).ToArray();

                        return LantariaMath.InterpolateArrays((float)index1, index1A, index1B, valuesAtIndex1A, valuesAtIndex1B)
                            .Select(v => (T)(object)v).ToArray();
                    }

                    return valuesAtIndex1A.Select(v => (T)(object)v).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time) ||
                dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Frequency) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Orders) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new InvalidOperationException("No decibel notion for dimension " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Amplitude is answered inside the lock. Every other dimension leaves the try block and
        /// reaches the throws below, after the lock has been released.
        /// </summary>
        public override T[] GetDecibelValuesAtIndex2<T>(double index2, ISeriesDimension dimension)
        {
            if (index2 < 0 || index2 > _spectra.Count - 1)
            {
                return Array.Empty<T>();
            }

            try
            {
                Lock.EnterReadLock();

                int index2A = (int)index2;

                WaterfallCascadeSeriesItem spectrum = _spectra.Values[index2A];

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    if (index2.HasDecimals())
                    {
                        int index2B = index2A + 1;
                        WaterfallCascadeSeriesItem spectrum2 = _spectra.Values[index2B];
                        return LantariaMath.InterpolateArrays((float)index2, index2A, index2B,
                                spectrum.DecibelAmplitudeValues, spectrum2.DecibelAmplitudeValues)
                            .Select(v => (T)(object)v).ToArray();
                    }

                    return spectrum.DecibelAmplitudeValues.Select(v => (T)(object)v).ToArray();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time) ||
                dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Frequency) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Orders) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new InvalidOperationException("No decibel notion for dimension " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// The decibel full-scale counterpart of GetFsdValuesAtIndex1.
        /// </summary>
        public override float[] GetDecibelFsdValuesAtIndex1(double index1, ISeriesDimension dimension)
        {
            if (index1 < 0)
            {
                return Array.Empty<float>();
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    int index1A = (int)index1;
                    if (index1.HasDecimals())
                    {
                        int index1B = index1A + 1;

                        float[] valuesAtIndex1A =
                            _spectra.Values.Select(s =>
                                index1A < s.DecibelAmplitudeFsdValues.Length ? s.DecibelAmplitudeFsdValues[index1A] : float.NaN)
                                .ToArray();

                        float[] valuesAtIndex1B =
                            _spectra.Values.Select(s =>
                                index1B < s.DecibelAmplitudeFsdValues.Length ? s.DecibelAmplitudeFsdValues[index1B] : float.NaN)
                                .ToArray();

                        return LantariaMath.InterpolateArrays((float)index1, index1A, index1B, valuesAtIndex1A,
                            valuesAtIndex1B);
                    }

                    return _spectra.Values
                        .Select(s => index1 < s.DecibelAmplitudeFsdValues.Length ? s.DecibelAmplitudeFsdValues[index1A] : float.NaN)
                        .ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time) ||
                dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Frequency) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Orders) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new InvalidOperationException("No fsd notion for dimension " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// The decibel full-scale counterpart of GetFsdValuesAtIndex2; the integer case also
        /// returns the stored array itself.
        /// </summary>
        public override float[] GetDecibelFsdValuesAtIndex2(double index2, ISeriesDimension dimension)
        {
            if (index2 < 0 || index2 > _spectra.Count - 1)
            {
                return Array.Empty<float>();
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    int index2A = (int)index2;

                    WaterfallCascadeSeriesItem spectrumAtIndex2A = _spectra.Values[index2A];

                    if (index2.HasDecimals())
                    {
                        int index2B = index2A + 1;
                        WaterfallCascadeSeriesItem spectrumAtIndex2B = _spectra.Values[index2B];

                        float[] data = spectrumAtIndex2A.DecibelAmplitudeFsdValues;
                        float[] data2 = spectrumAtIndex2B.DecibelAmplitudeFsdValues;

                        return LantariaMath.InterpolateArrays((float)index2, index2A, index2B, data, data2);
                    }

                    return spectrumAtIndex2A.DecibelAmplitudeFsdValues;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time) ||
                dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Frequency) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Orders) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new InvalidOperationException("No fsd notion for dimension " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Turns two cursor values into a pair of indexes. Index2 is resolved first, from time or
        /// from speed and time. Index1 is then resolved against the spectra around that possibly
        /// fractional index2, because each spectrum has its own frequency or order axis. With no
        /// spectra, or when index2 cannot be placed, both results are NaN and index1 is OutOfRange.
        /// </summary>
        public override void GetIndexes(CursorDataPointValues cursorDataPointValues1,
            CursorDataPointValues cursorDataPointValues2, out IndexMode indexMode1, out IndexMode indexMode2,
            out double index1,
            out double index2)
        {
            try
            {
                Lock.EnterReadLock();

                if (_spectra.Count == 0)
                {
                    indexMode1 = IndexMode.OutOfRange;
                    indexMode2 = IndexMode.OutOfRange;
                    index1 = double.NaN;
                    index2 = double.NaN;
                    return;
                }

                if (cursorDataPointValues2.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    indexMode2 = GetIndex2FromTime((DateTime)cursorDataPointValues2.CursorValueForReferenceDimension,
                        out index2);
                }
                else if (cursorDataPointValues2.ReferenceDimension.DimensionType.Equals(SeriesDimensionType
                             .RotationSpeed))
                {
                    // Speeds alone can repeat, so the cursor's associated time is passed as well
                    // to pick among spectra with the same speed.
                    indexMode2 = GetIndex2FromSpeedAndTime(
                        (float)cursorDataPointValues2.CursorValueForReferenceDimension,
                        cursorDataPointValues2.AssociatedTimeValue, out index2);
                }
                else
                {
                    throw new InvalidOperationException("invalid decomposition for dimension " +
                                                        cursorDataPointValues2.ReferenceDimension.DimensionType.Name +
                                                        " on first dimension");
                }

                if (indexMode2 == IndexMode.OutOfRange)
                {
                    index1 = double.NaN;
                    indexMode1 = IndexMode.OutOfRange;
                    return;
                }

                if (cursorDataPointValues1.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    indexMode1 = GetIndex1FromFrequency((float)cursorDataPointValues1.CursorValueForReferenceDimension,
                        index2, out index1);
                }
                else if (cursorDataPointValues1.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    indexMode1 = GetIndex1FromOrder((float)cursorDataPointValues1.CursorValueForReferenceDimension,
                        index2,
                        out index1);
                }
                else if (cursorDataPointValues1.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    // For lines, the cursor value is taken directly as index1 after a bounds check
                    // on the line count.
                    indexMode1 = GetIndex1FromLine((float)cursorDataPointValues1.CursorValueForReferenceDimension,
                        index2,
                        out index1);
                }
                else
                {
                    throw new InvalidOperationException("invalid decomposition for dimension " +
                                                        cursorDataPointValues1.ReferenceDimension.DimensionType.Name +
                                                        " on second dimension");
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// An out-of-range index2 throws here, unlike GetQualityErrors, which returns an empty
        /// list. For a fractional index2 the qualities of both neighbours are combined into one.
        /// </summary>
        public override LantariaQuality GetQuality(double index1, double index2)
        {
            try
            {
                Lock.EnterReadLock();

                if (index2 < 0 || index2 > _spectra.Count - 1)
                {
                    throw new ArgumentOutOfRangeException(nameof(index2));
                }

                if (index2.HasDecimals())
                {
                    int indexFloor = (int)index2;
                    int indexCeiling = indexFloor + 1;

                    LantariaQuality quality1 = _spectra.Values[indexFloor].DataItem.Quality;
                    LantariaQuality quality2 = _spectra.Values[indexCeiling].DataItem.Quality;

                    return LantariaQualityHelper.GetGlobalQuality(quality1, quality2);
                }

                return _spectra.Values[(int)index2].DataItem.Quality;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// For a fractional index2, the errors of both neighbours are merged; Union already drops
        /// duplicates, and Distinct leaves the result unchanged.
        /// </summary>
        public override IEnumerable<string> GetQualityErrors(double index1, double index2)
        {
            try
            {
                Lock.EnterReadLock();

                if (index2 < 0 || index2 > _spectra.Count - 1)
                {
                    return Array.Empty<string>();
                }

                if (index2.HasDecimals())
                {
                    int indexFloor = (int)index2;
                    int indexCeiling = indexFloor + 1;

                    IEnumerable<string> qualityErrors1 = _spectra.Values[indexFloor].DataItem.QualityErrors;
                    IEnumerable<string> qualityErrors2 = _spectra.Values[indexCeiling].DataItem.QualityErrors;

                    return qualityErrors1.Union(qualityErrors2).Distinct();
                }

                return _spectra.Values[(int)index2].DataItem.QualityErrors;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Finds the extent of a dimension over the accepted spectra. Amplitude uses only spectra
        /// that can supply amplitudes. Frequency and orders use each spectrum's raw axis, time the
        /// first and last keys, and speed only known speeds. Empty input, or no qualifying
        /// spectrum, returns false with default values. T must match the dimension's value type, as
        /// in GetValue.
        /// </summary>
        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            try
            {
                Lock.EnterReadLock();

                if (_spectra.Count == 0)
                {
                    minValue = default(T);
                    maxValue = default(T);
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    if (_spectra.Values.Any(s => s.DataItem.CanGetAmplitudeValues()))
                    {
                        minValue =
                            (T)(object)_spectra.Values
                                .Where(s => s.DataItem.CanGetAmplitudeValues())
                                .Min(s => s.MinAmplitude);
                        maxValue =
                            (T)(object)_spectra.Values
                                .Where(s => s.DataItem.CanGetAmplitudeValues())
                                .Max(s => s.MaxAmplitude);

                        return true;
                    }

                    minValue = default(T);
                    maxValue = default(T);
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    IEnumerable<WaterfallCascadeSeriesItem> spectra =
                        _spectra.Values.Where(s => s.DataItem.CanGetFrequencyValues(SamplingMode.FixedFrequency))
                            .ToArray();
                    if (spectra.Any())
                    {
                        minValue = (T)(object)spectra.Min(s => s.FixedFrequencyValues.Min());
                        maxValue = (T)(object)spectra.Max(s => s.FixedFrequencyValues.Max());
                        return true;
                    }

                    minValue = default(T);
                    maxValue = default(T);
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    IEnumerable<WaterfallCascadeSeriesItem> spectra =
                        _spectra.Values.Where(s => s.DataItem.CanGetFrequencyValues(SamplingMode.OrderTracked))
                            .ToArray();
                    if (spectra.Any())
                    {
                        minValue = (T)(object)spectra.Min(s => s.OrderTrackedFrequencyValues.Min());
                        maxValue = (T)(object)spectra.Max(s => s.OrderTrackedFrequencyValues.Max());
                        return true;
                    }

                    minValue = default(T);
                    maxValue = default(T);
                    return false;
                }

                // The lines range starts at 1, and its maximum comes from the first spectrum's
                // line count only, even when spectra differ in length.
                if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    minValue = (T)(object)1.0f;
                    maxValue = (T)(object)(float)_spectra.Values[0].GetLinesCount();
                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    minValue = (T)(object)_spectra.Keys.First();
                    maxValue = (T)(object)_spectra.Keys.Last();
                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    // NaN speeds are left out, because Min of floats returns NaN if any element is NaN.
                    List<float> knownSpeeds = _rotationSpeedValues.Where(v => !float.IsNaN(v)).ToList();
                    if (knownSpeeds.Count == 0)
                    {
                        minValue = default(T);
                        maxValue = default(T);
                        return false;
                    }

                    minValue = (T)(object)knownSpeeds.Min();
                    maxValue = (T)(object)knownSpeeds.Max();
                    return true;
                }

                throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Only amplitude has a decibel range. Each spectrum gives its finite minimum and maximum,
        /// or 0 when it has none, so a spectrum without finite values can pull the range toward 0.
        /// </summary>
        public bool GetValueRangeDecibel(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (_spectra.Count == 0)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    minValue = _spectra.Values.Min(s => s.MinDecibelAmplitude);
                    maxValue = _spectra.Values.Max(s => s.MaxDecibelAmplitude);
                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Like GetValueRangeDecibel, but over the decibel full-scale arrays.
        /// </summary>
        public bool GetValueRangeFsdDecibel(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            try
            {
                Lock.EnterReadLock();

                if (_spectra.Count == 0)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    minValue = _spectra.Values.Min(s => s.MinDecibelAmplitudeFsd);
                    maxValue = _spectra.Values.Max(s => s.MaxDecibelAmplitudeFsd);
                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Only amplitude has a full-scale range; each spectrum gives 0 for both ends when it has
        /// no full-scale array.
        /// </summary>
        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            try
            {
                Lock.EnterReadLock();

                if (_spectra.Count == 0)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    minValue = _spectra.Values.Min(s => s.MinAmplitudeFsd);
                    maxValue = _spectra.Values.Max(s => s.MaxAmplitudeFsd);
                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                throw new NotSupportedException("Unsupported dimension type: " + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Counts accepted spectra whose quality equals the given one; filtered-out items are not
        /// counted.
        /// </summary>
        public override int GetQualityCount(LantariaQuality quality)
        {
            try
            {
                Lock.EnterReadLock();
                return _spectra.Values.Count(s => s.DataItem.Quality.Equals(quality));
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gathers the quality errors of all accepted spectra, in time order.
        /// </summary>
        public override IEnumerable<string> GetQualityErrors()
        {
            try
            {
                Lock.EnterReadLock();
                return _spectra.Values.SelectMany(s => s.DataItem.QualityErrors);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// The four public 3D getters below only set three switches for GetAllValues: decibel or
        /// linear, reference level, and full-scale or not. Linear reads pass 1.0 as the reference
        /// level, which is not used on that path.
        /// </summary>
        public Point3D<TX, TY, TZ>[][] GetAllValues<TX, TY, TZ>(SeriesDimensionType dimensionTypeX,
            SeriesDimensionType dimensionTypeY, SeriesDimensionType dimensionTypeZ, IReadOnlyFloatRange yValueRange)
        {
            return GetAllValues<TX, TY, TZ>(dimensionTypeX, dimensionTypeY, dimensionTypeZ, false, 1.0f, false,
                yValueRange);
        }

        public Point3D<TX, TY, TZ>[][] GetAllDecibelValues<TX, TY, TZ>(SeriesDimensionType dimensionTypeX,
            SeriesDimensionType dimensionTypeY,
            SeriesDimensionType dimensionTypeZ, float referenceLevel, IReadOnlyFloatRange yValueRange)
        {
            return GetAllValues<TX, TY, TZ>(dimensionTypeX, dimensionTypeY, dimensionTypeZ, true, referenceLevel, false,
                yValueRange);
        }

        public Point3D<TX, TY, TZ>[][] GetAllFsdValues<TX, TY, TZ>(SeriesDimensionType dimensionTypeX,
            SeriesDimensionType dimensionTypeY,
            SeriesDimensionType dimensionTypeZ, IReadOnlyFloatRange yValueRange)
        {
            return GetAllValues<TX, TY, TZ>(dimensionTypeX, dimensionTypeY, dimensionTypeZ, false, 1.0f, true,
                yValueRange);
        }

        public Point3D<TX, TY, TZ>[][] GetAllDecibelFsdValues<TX, TY, TZ>(SeriesDimensionType dimensionTypeX,
            SeriesDimensionType dimensionTypeY, SeriesDimensionType dimensionTypeZ, float referenceLevel,
            IReadOnlyFloatRange yValueRange)
        {
            return GetAllValues<TX, TY, TZ>(dimensionTypeX, dimensionTypeY, dimensionTypeZ, true, referenceLevel, true,
                yValueRange);
        }

        /// <summary>
        /// Takes no lock. Amplitude gives the distinct amplitudes of all spectra in encounter
        /// order. Time gives the keys, speed the cached list, and orders or frequency every axis
        /// value merged, sorted and made unique. For example, the axes [1, 2] and [2, 3] give 1, 2,
        /// 3. Any other dimension returns null, and Cast&lt;T&gt; needs T to match the stored type.
        /// </summary>
        public T[] GetValues<T>(ISeriesDimension seriesDimension)
        {
            if (Equals(seriesDimension.DimensionType, SeriesDimensionType.Amplitude))
            {
                // For amplitude this returns the distinct amplitudes of all spectra.
                return _spectra.Values.SelectMany(s => s.AmplitudeValues ?? Array.Empty<float>()).Distinct().Cast<T>().ToArray();
            }

            if (Equals(seriesDimension.DimensionType, SeriesDimensionType.Time))
            {
                return _spectra.Keys.Cast<T>().ToArray();
            }

            if (Equals(seriesDimension.DimensionType, SeriesDimensionType.RotationSpeed))
            {
                return _rotationSpeedValues.Cast<T>().ToArray();
            }

            if (Equals(seriesDimension.DimensionType, SeriesDimensionType.Orders))
            {
                List<float> orders = new List<float>();
                // A spectrum whose order axis is null would make AddRange throw, so this relies on
                // every spectrum having order values.
                foreach (var spectrum in _spectra.Values)
                {
                    orders.AddRange(spectrum.OrderTrackedFrequencyValues);
                }

                orders.Sort();
                return orders.Distinct().Cast<T>().ToArray();
            }

            if (Equals(seriesDimension.DimensionType, SeriesDimensionType.Frequency))
            {
                List<float> frequencies = new List<float>();
                foreach (var spectrum in _spectra.Values)
                {
                    frequencies.AddRange(spectrum.FixedFrequencyValues);
                }

                frequencies.Sort();
                return frequencies.Distinct().Cast<T>().ToArray();
            }

            return null;
        }

        /// <summary>
        /// Changes to unit, rectifier, angle convention and both decibel reference settings all go
        /// through the same rebuild of the affected cached arrays.
        /// </summary>
        public override void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat seriesDimension)
        {
            HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        public override void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat seriesDimension)
        {
            HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        public override void HandleSeriesDimensionFloatAngleConventionChanged(ISeriesDimensionFloat seriesDimension)
        {
            HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        public override void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(
            ISeriesDimensionFloat seriesDimension)
        {
            HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        public override void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(
            ISeriesDimensionFloat seriesDimension)
        {
            HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        #region ISurfaceSeries

        /// <summary>
        /// Looks the spectrum up by exact timestamp; a time with no spectrum returns 0 instead of
        /// throwing.
        /// </summary>
        public int GetLines(DateTime timestamp)
        {
            Lock.EnterReadLock();
            try
            {
                if (_spectra.TryGetValue(timestamp, out WaterfallCascadeSeriesItem value))
                {
                    return value.GetLinesCount();
                }

                return 0;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Exact-timestamp lookup; returns null when no spectrum has that time.
        /// </summary>
        public string GetWindowTypeInfo(DateTime timestamp)
        {
            Lock.EnterReadLock();
            try
            {
                if (_spectra.TryGetValue(timestamp, out WaterfallCascadeSeriesItem value))
                {
                    return value.GetWindowTypeInfo();
                }

                return null;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Exact-timestamp lookup; returns null when no spectrum has that time, otherwise the
        /// item's resolution for the given sampling mode.
        /// </summary>
        public PhysicalValue GetResolution(SamplingMode samplingMode, DateTime timestamp)
        {
            Lock.EnterReadLock();
            try
            {
                if (_spectra.TryGetValue(timestamp, out WaterfallCascadeSeriesItem value))
                {
                    return value.GetResolution(samplingMode);
                }

                return null;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// A new cap rebuilds the grid for the current spectra right away; passing the current cap
        /// does nothing.
        /// </summary>
        public void SetNormalizedFrequencyResolution(int frequencyResolution)
        {
            if (frequencyResolution == _normalizedFrequencyResolution)
            {
                return;
            }

            _normalizedFrequencyResolution = frequencyResolution;

            RefreshNormalizedSpectra();
        }

        #endregion

        /// <summary>
        /// Searches all positions for the smallest and largest amplitude. Time and speed ranges
        /// filter whole spectra, and every other range filters single lines. Strict comparisons
        /// keep the first position reached, in index2 then index1 order, when values tie. The
        /// method returns false when no position passes all ranges or yields an amplitude, and the
        /// indexes are then all -1.
        /// </summary>
        public override bool TryGetIndexOfMinMaxAmplitudeInRange(
            IEnumerable<ISeriesDimensionRange> dimensionRanges, out int index1OfMin, out int index1OfMax,
            out int index2OfMin,
            out int index2OfMax)
        {
            Lock.EnterReadLock();
            try
            {
                index1OfMin = -1;
                index1OfMax = -1;
                index2OfMin = -1;
                index2OfMax = -1;
                float minAmplitudeValue = float.NaN;
                float maxAmplitudeValue = float.NaN;

                if (!_spectra.Any())
                {
                    return false;
                }

                // Time and speed describe a whole spectrum, so these ranges are checked once per
                // spectrum before its lines are scanned.
                IEnumerable<ISeriesDimensionRange> timeRanges = dimensionRanges
                    .Where(r => r.SeriesDimensionType.Equals(SeriesDimensionType.RotationSpeed) ||
                                r.SeriesDimensionType.Equals(SeriesDimensionType.Time));

                // Every remaining range is treated as a float range over a line's value, since the
                // cast below assumes SeriesDimensionRange<float>.
                IEnumerable<ISeriesDimensionRange> lineRanges = dimensionRanges.Except(timeRanges);

                for (int index2 = 0; index2 < _spectra.Count; index2++)
                {
                    if (!timeRanges.All(r => IsSpectrumInRange(index2, r)))
                    {
                        continue;
                    }

                    int lineCount = _spectra.Values[index2].GetLinesCount();

                    for (int index1 = 0; index1 < lineCount; index1++)
                    {
                        if (lineRanges.All(r =>
                                IsValueAtIndexesInSeriesDimensionRange(index1, index2, (SeriesDimensionRange<float>)r)))
                        {
                            if (!TryGetAmplitude(index1, index2, out float amplitudeValue))
                            {
                                continue;
                            }

                            // NaN marks 'nothing found yet', so the first amplitude that passes
                            // all ranges sets both the minimum and the maximum.
                            if (float.IsNaN(minAmplitudeValue) || amplitudeValue < minAmplitudeValue)
                            {
                                minAmplitudeValue = amplitudeValue;
                                index1OfMin = index1;
                                index2OfMin = index2;
                            }

                            if (float.IsNaN(maxAmplitudeValue) || amplitudeValue > maxAmplitudeValue)
                            {
                                maxAmplitudeValue = amplitudeValue;
                                index1OfMax = index1;
                                index2OfMax = index2;
                            }
                        }
                    }
                }

                return index1OfMin != -1 && index1OfMax != -1 && index2OfMin != -1 && index2OfMax != -1;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Disposes the item collection first, then the base series, then removes this series'
        /// event handlers from the collection and empties the dimension table.
        /// </summary>
        public override void Dispose()
        {
            _dataItemCollection.Dispose();
            base.Dispose();
            UnregisterItemCollectionEvents();
            SeriesDimensions.Clear();
        }

        /// <summary>
        /// Reads time through the public GetValue with the registered Time dimension, so a
        /// fractional index2 gives an interpolated time.
        /// </summary>
        protected override bool TryGetTime(double index1, double index2, out DateTime timestamp)
        {
            return GetValue(index1, index2, SeriesDimensions[SeriesDimensionType.Time], out timestamp);
        }

        /// <summary>
        /// Re-applies the quality filter after its definition changes. If every accepted and every
        /// unfiltered item still passes, nothing changes and no event is raised. Otherwise _spectra
        /// and the speeds are rebuilt on the current grid. Listeners then get a removal of every
        /// old position followed by an addition of every new one.
        /// </summary>
        protected override void HandleQualityDataFilterDefinitionChanged(
            SeriesQualityFilterDefinition oldQualityFilterDefinition,
            SeriesQualityFilterDefinition newQualityFilterDefinition)
        {
            Lock.EnterReadLock();
            try
            {
                if (_spectra.Count(s => _dataItemQualityFilter.IsValid(s.Value.DataItem)) == SpectraCount &&
                    _unfilteredSpectra.Count(s => _dataItemQualityFilter.IsValid(s.Value)) == SpectraCount)
                {
                    return;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            // The upgradeable read lock lets this method take the write lock for the rebuild and
            // keep reading while the change list is built.
            Lock.EnterUpgradeableReadLock();
            try
            {
                int previousSpectraCount;

                Lock.EnterWriteLock();
                try
                {
                    previousSpectraCount = _spectra.Count;
                    _spectra.Clear();
                    _rotationSpeedValues.Clear();
                    InitializeSpectra();
                    InitializeRotationSpeedValues();
                }
                finally
                {
                    Lock.ExitWriteLock();
                }

                List<KeyValuePair<OperationType, int>> changes = new List<KeyValuePair<OperationType, int>>();

                if (previousSpectraCount > 0)
                {
                    // Removals are listed from the highest index down, so each removal leaves the
                    // lower indexes still to be removed unchanged. With 3 old and 2 new spectra,
                    // the list is Remove 2, 1, 0 and then Add 0, 1.
                    changes.AddRange(
                        Enumerable.Range(0, previousSpectraCount).OrderByDescending(i => i)
                            .Select(i => new KeyValuePair<OperationType, int>(OperationType.Remove, i)));
                }

                if (SpectraCount > 0)
                {
                    changes.AddRange(
                        Enumerable.Range(0, SpectraCount)
                            .Select(i => new KeyValuePair<OperationType, int>(OperationType.Add, i)));
                }

                NotifySpectraChanged(changes);
                NotifyPointsChanged();
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }

            // Raised after the lock is released, so handlers can read the series.
            NotifySeriesModified();
        }

        /// <summary>
        /// Reads one value through a getter and interpolates fractional indexes. With index1 4.5
        /// and index2 2.25, the four corners (4,2), (4,3), (5,2) and (5,3) are read. Each row is
        /// interpolated along index1 and the two results along index2. With one fractional index,
        /// two points are used; with none, one point. If any needed corner is missing, the result
        /// is NaN and false. isNormalized chooses the resampled arrays instead of the raw ones.
        /// </summary>
        private bool GetValue(double index1, double index2, GetValueDelegate getValueDelegate, out float value,
            bool isNormalized = false)
        {
            if (index2 < 0 || index2 > _spectra.Count - 1)
            {
                value = float.NaN;
                return false;
            }

            if (index2.HasDecimals())
            {
                int index1A = (int)index1;
                int index1B = index1A + 1;
                int index2A = (int)index2;
                int index2B = index2A + 1;

                if (!getValueDelegate(index1A, index2A, out float vIndex1AIndex2A, isNormalized) ||
                    !getValueDelegate(index1A, index2B, out float vIndex1AIndex2B, isNormalized))
                {
                    value = float.NaN;
                    return false;
                }

                if (index1.HasDecimals())
                {
                    if (!getValueDelegate(index1B, index2A, out float vIndex1BIndex2A, isNormalized) ||
                        !getValueDelegate(index1B, index2B, out float vIndex1BIndex2B, isNormalized))
                    {
                        value = float.NaN;
                        return false;
                    }

                    double yAtIndex1A =
                        LantariaMath.Interpolate(index1, index1A, index1B, vIndex1AIndex2A, vIndex1BIndex2A);
                    double yAtIndex1B =
                        LantariaMath.Interpolate(index1, index1A, index1B, vIndex1AIndex2B, vIndex1BIndex2B);

                    value = (float)LantariaMath.Interpolate(index2, index2A, index2B, yAtIndex1A, yAtIndex1B);
                    return true;
                }

                value = (float)LantariaMath.Interpolate(index2, index2A, index2B, vIndex1AIndex2A, vIndex1AIndex2B);
                return true;
            }

            if (index1.HasDecimals())
            {
                int index1A = (int)index1;
                int index1B = index1A + 1;

                if (!getValueDelegate(index1A, (int)index2, out float vIndex1A, isNormalized) ||
                    !getValueDelegate(index1B, (int)index2, out float vIndex1B, isNormalized))
                {
                    value = float.NaN;
                    return false;
                }

                value = (float)LantariaMath.Interpolate(index1, index1A, index1B, vIndex1A, vIndex1B);
                return true;
            }

            if (!getValueDelegate((int)index1, (int)index2, out float v, isNormalized))
            {
                value = float.NaN;
                return false;
            }

            value = v;
            return true;
        }

        /// <summary>
        /// Reads one raw or normalized amplitude at integer positions after the bounds check. The
        /// getter has the same shape as the delegate, so GetValue and the 3D builders can pass it
        /// in.
        /// </summary>
        private bool GetAmplitudeValue(int index1, int index2, out float value, bool isNormalized)
        {
            Lock.EnterReadLock();

            try
            {
                // The position check measures index1 against the normalized grid length when
                // isNormalized is set, and against the raw line count otherwise, because the two
                // arrays differ in length.
                if (!IsValidPosition(index1, index2, isNormalized))
                {
                    value = float.NaN;
                    return false;
                }

                value = isNormalized
                    ? _spectra.Values[index2].AmplitudeValuesNormalized[index1]
                    : _spectra.Values[index2].AmplitudeValues[index1];

                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Same read as GetAmplitudeValue, but from the decibel arrays last built by one of the
        /// decibel initializers.
        /// </summary>
        private bool GetDecibelAmplitudeValue(int index1, int index2, out float value, bool isNormalized)
        {
            Lock.EnterReadLock();

            try
            {
                if (!IsValidPosition(index1, index2, isNormalized))
                {
                    value = float.NaN;
                    return false;
                }

                value = isNormalized
                    ? _spectra.Values[index2].DecibelAmplitudeValuesNormalized[index1]
                    : _spectra.Values[index2].DecibelAmplitudeValues[index1];

                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Reads from the decibel full-scale arrays, raw or normalized.
        /// </summary>
        private bool GetDecibelAmplitudeFsdValue(int index1, int index2, out float value, bool isNormalized)
        {
            Lock.EnterReadLock();

            try
            {
                if (!IsValidPosition(index1, index2, isNormalized))
                {
                    value = float.NaN;
                    return false;
                }

                value = isNormalized
                    ? _spectra.Values[index2].DecibelAmplitudeFsdValuesNormalized[index1]
                    : _spectra.Values[index2].DecibelAmplitudeFsdValues[index1];

                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Reads from the linear full-scale arrays, raw or normalized.
        /// </summary>
        private bool GetAmplitudeFsdValue(int index1, int index2, out float value, bool isNormalized)
        {
            Lock.EnterReadLock();

            try
            {
                if (!IsValidPosition(index1, index2, isNormalized))
                {
                    value = float.NaN;
                    return false;
                }

                value = isNormalized
                    ? _spectra.Values[index2].AmplitudeFsdValuesNormalized[index1]
                    : _spectra.Values[index2].AmplitudeFsdValues[index1];

                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns the fixed-frequency axis value at a line. A spectrum without that axis, or with
        /// an empty one, gives NaN and false.
        /// </summary>
        private bool GetFrequencyValue(int index1, int index2, out float value, bool isNormalized)
        {
            Lock.EnterReadLock();

            try
            {
                if (!IsValidPosition(index1, index2, isNormalized))
                {
                    value = float.NaN;
                    return false;
                }

                WaterfallCascadeSeriesItem si = _spectra.Values[index2];
                float[] frequencyValues =
                    isNormalized ? si.FixedFrequencyValuesNormalized : si.FixedFrequencyValues;

                if (frequencyValues != null && frequencyValues.Any())
                {
                    value = frequencyValues[index1];
                    return true;
                }

                value = float.NaN;
                return false;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns the order-tracked axis value at a line, with the same null and empty handling as
        /// the frequency getter.
        /// </summary>
        private bool GetOrderValue(int index1, int index2, out float value, bool isNormalized)
        {
            Lock.EnterReadLock();

            try
            {
                if (!IsValidPosition(index1, index2, isNormalized))
                {
                    value = float.NaN;
                    return false;
                }

                WaterfallCascadeSeriesItem si = _spectra.Values[index2];
                float[] frequencyValues =
                    isNormalized ? si.OrderTrackedFrequencyValuesNormalized : si.OrderTrackedFrequencyValues;

                if (frequencyValues != null && frequencyValues.Any())
                {
                    value = frequencyValues[index1];
                    return true;
                }

                value = float.NaN;
                return false;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// A line number is itself the index1, so only bounds are checked. It must be at least 0
        /// and below the line count of the lower neighbour, and also of the upper one when index2
        /// is fractional. For example, 3.5 on 10-line spectra returns 3.5 as BetweenTwoPoints.
        /// </summary>
        private IndexMode GetIndex1FromLine(float value, double index2, out double index1)
        {
            Lock.EnterReadLock();
            try
            {
                if (index2 < 0 || index2 > _spectra.Count - 1)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                if (value >= _spectra.Values[(int)index2].GetLinesCount() || value < 0)
                {
                    index1 = double.NaN;
                    return IndexMode.OutOfRange;
                }

                if (index2.HasDecimals())
                {
                    if (value >= _spectra.Values[(int)index2 + 1].GetLinesCount() || value < 0)
                    {
                        index1 = double.NaN;
                        return IndexMode.OutOfRange;
                    }

                    index1 = value;
                    return index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
                }

                index1 = value;
                return index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Times are compared as tick counts, taken in _spectra order, which is ascending time.
        /// </summary>
        private IndexMode GetIndex2FromTime(DateTime value, out double index2)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetIndexFromArray(value.Ticks,
                    _spectra.Keys.Select(dt => dt.Ticks).ToArray(),
                    out index2, SnapToPointOnIndex2);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// The speed list and the tick list are built position for position from the same spectra
        /// order. Matching by speed can then fall back on time when several spectra share a speed.
        /// </summary>
        private IndexMode GetIndex2FromSpeedAndTime(float speedValue, DateTime dateTimeValue,
            out double index)
        {
            Lock.EnterReadLock();
            try
            {
                float[] speedValues = _rotationSpeedValues.ToArray();
                long[] ticks = _spectra.Keys.Select(dt => dt.Ticks).ToArray();

                return SeriesHelper.GetIndexFrom2Arrays(speedValue, speedValues, dateTimeValue.Ticks, ticks, out index,
                    SnapToPointOnIndex2);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Rebuilds only what depends on the changed dimension, under the write lock. Amplitude
        /// rebuilds raw and normalized amplitudes, then the decibel arrays with reference 1.0 when
        /// auto reference is on, else the manual level. Frequency and orders rebuild their axes.
        /// Speed rebuilds the speed list. Lines has nothing to rebuild, and any other type throws.
        /// </summary>
        private void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            if (seriesDimension is null)
            {
                throw new ArgumentNullException(nameof(seriesDimension));
            }

            Lock.EnterWriteLock();
            try
            {
                if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    float referenceLevel = seriesDimension.UseDecibelsAutoReferenceLevel
                        ? 1.0f
                        : seriesDimension.DecibelsManualReferenceLevel;

                    foreach (WaterfallCascadeSeriesItem item in _spectra.Values)
                    {
                        // Amplitudes must be rebuilt before the decibel arrays, because both
                        // decibel initializers start from AmplitudeValues.
                        item.InitializeAmplitudeValues();
                        item.InitializeDecibelsAmplitudeValues(referenceLevel);
                        item.InitializeDecibelsAmplitudeFsdValues(referenceLevel);
                    }

                    return;
                }

                if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    foreach (WaterfallCascadeSeriesItem item in _spectra.Values)
                    {
                        item.InitializeFixedFrequencyValues();
                    }

                    return;
                }

                if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    foreach (WaterfallCascadeSeriesItem item in _spectra.Values)
                    {
                        item.InitializeOrderTrackedFrequencyValues();
                    }

                    return;
                }

                if (seriesDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    InitializeRotationSpeedValues();
                    return;
                }

                if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    return;
                }

                throw new NotSupportedException("Unsupported dimension type: " + seriesDimension.DimensionType.Name +
                                                " in HandleSeriesDimensionFloatChanged");
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Builds full 3D grids. X must be Time or RotationSpeed, and Z chooses the frequency or
        /// order axis. The result is cast with 'as', so the type arguments must be DateTime, float,
        /// float for time and float, float, float for speed; any other combination returns null.
        /// Picking a decibel getter first rebuilds every item's decibel arrays with the given
        /// reference level.
        /// </summary>
        private Point3D<TX, TY, TZ>[][] GetAllValues<TX, TY, TZ>(SeriesDimensionType dimensionTypeX,
            SeriesDimensionType dimensionTypeY, SeriesDimensionType dimensionTypeZ, bool useDecibel,
            float referenceLevel, bool isFsd, IReadOnlyFloatRange yValueRange)
        {
            Lock.EnterReadLock();

            try
            {
                GetValueDelegate getValue = GetGetValueDelegate(useDecibel, referenceLevel, isFsd);

                if (dimensionTypeX.Equals(SeriesDimensionType.Time))
                {
                    return GetAllTimeValues(dimensionTypeZ, getValue) as Point3D<TX, TY, TZ>[][];
                }

                if (dimensionTypeX.Equals(SeriesDimensionType.RotationSpeed))
                {
                    return GetAllRotationSpeedValues(dimensionTypeZ, getValue) as Point3D<TX, TY, TZ>[][];
                }

                throw new NotSupportedException($"Invalid decomposition for dimension {dimensionTypeX} on first dimension");
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Builds one row per distinct raw speed, in order of first appearance; spectra without a
        /// speed are left out. A lone spectrum gives its normalized points directly. Several
        /// spectra at one speed are merged point by point on (X, Z), keeping the larger Y. Points
        /// are X = converted speed, Y = value and Z = normalized axis value. A value that cannot be
        /// read is left NaN, because GetValue's result is not checked.
        /// </summary>
        private Point3D<float, float, float>[][] GetAllRotationSpeedValues(SeriesDimensionType dimensionTypeZ,
            GetValueDelegate getValueDelegate)
        {
            IEnumerable<IGrouping<float, WaterfallCascadeSeriesItem>> difSpeedGroups = _spectra.Values
                .Where(s => s.DataItem.IsSpeedAvailable).GroupBy(s => s.DataItem.Speed);

            SeriesDimensionFloat speedDimension =
                (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.RotationSpeed];

            Point3D<float, float, float>[][] speedPointsArray = new Point3D<float, float, float>[difSpeedGroups.Count()][];

            int speedArrayIndex = 0;
            int ySpeedIndex = 0;
            int xSpeedIndex = 0;
            foreach (IGrouping<float, WaterfallCascadeSeriesItem> speedGroup in difSpeedGroups)
            {
                float speed = speedDimension.ConvertValue(speedGroup.Key);

                Point3D<float, float, float>[] speedPointsSubArray;
                //Group contains only 1 value!
                if (speedGroup.Count() == 1)
                {
                    IEnumerable<float> frequenciesValues;
                    if (dimensionTypeZ.Equals(SeriesDimensionType.Frequency))
                    {
                        frequenciesValues = speedGroup.SelectMany(s => s.FixedFrequencyValuesNormalized);
                    }
                    else if (dimensionTypeZ.Equals(SeriesDimensionType.Orders))
                    {
                        frequenciesValues = speedGroup.SelectMany(s => s.OrderTrackedFrequencyValuesNormalized);
                    }
                    else
                    {
                        throw new NotSupportedException($"Invalid decomposition for dimension {dimensionTypeZ} on third dimension");
                    }

                    speedPointsSubArray = new Point3D<float, float, float>[frequenciesValues.Count()];
                    // The spectrum's position in _spectra is looked up, so the getter reads from
                    // this spectrum and not from the row number.
                    int spectrumIndex = _spectra.IndexOfValue(speedGroup.First());
                    for (int i = 0; i < frequenciesValues.Count(); i++)
                    {
                        // Values are read at the spectrum's own position in _spectra, because the
                        // grouping order can differ from it.
                        GetValue(xSpeedIndex, spectrumIndex, getValueDelegate, out float buffer, true);
                        speedPointsSubArray[xSpeedIndex] =
                            new Point3D<float, float, float>(speed, buffer, frequenciesValues.ElementAt(i));
                        xSpeedIndex++;
                    }

                    ySpeedIndex++;
                    xSpeedIndex = 0;
                }
                else
                {
                    List<Point3D<float, float, float>[]> difSpectra = new List<Point3D<float, float, float>[]>();
                    foreach (WaterfallCascadeSeriesItem spectrum in speedGroup)
                    {
                        IEnumerable<float> frequenciesValues;
                        if (dimensionTypeZ.Equals(SeriesDimensionType.Frequency))
                        {
                            frequenciesValues = spectrum.FixedFrequencyValuesNormalized;
                        }
                        else if (dimensionTypeZ.Equals(SeriesDimensionType.Orders))
                        {
                            frequenciesValues = spectrum.OrderTrackedFrequencyValuesNormalized;
                        }
                        else
                        {
                            throw new NotSupportedException($"Invalid decomposition for dimension {dimensionTypeZ} on third dimension");
                        }

                        Point3D<float, float, float>[] speedPointsSubArray2 =
                            new Point3D<float, float, float>[frequenciesValues.Count()];
                        int spectrumIndex = _spectra.IndexOfValue(spectrum);
                        for (int i = 0; i < frequenciesValues.Count(); i++)
                        {
                            GetValue(xSpeedIndex, spectrumIndex, getValueDelegate, out float buffer, true);
                            speedPointsSubArray2[xSpeedIndex] =
                                new Point3D<float, float, float>(speed, buffer, frequenciesValues.ElementAt(i));
                            xSpeedIndex++;
                        }

                        difSpectra.Add(speedPointsSubArray2);
                        ySpeedIndex++;
                        xSpeedIndex = 0;
                    }

                    List<Point3D<float, float, float>> speedPointsFinal = new List<Point3D<float, float, float>>();
                    foreach (Point3D<float, float, float>[] dataPoints in difSpectra)
                    {
                        for (int i = 0; i < dataPoints.Length; i++)
                        {
                            Point3D<float, float, float> point = dataPoints[i];
                            // Two points match when speed and axis value are equal. For example,
                            // with amplitudes 2 and 5 at the same speed and frequency, the merged
                            // row keeps 5.
                            int foundIndex =
                                speedPointsFinal.FindIndex(p =>
                                    p.XValue.Equals(point.XValue) && p.ZValue.Equals(point.ZValue));
                            // A not-found result is reported as a negative index.
                            if (foundIndex < 0)
                            {
                                speedPointsFinal.Add(point);
                            }
                            else if (speedPointsFinal[foundIndex].YValue < point.YValue)
                            {
                                speedPointsFinal[foundIndex] = point;
                            }
                        }
                    }

                    speedPointsSubArray = speedPointsFinal.ToArray();
                }

                speedPointsArray[speedArrayIndex++] = speedPointsSubArray;
            }

            return speedPointsArray;
        }

        /// <summary>
        /// Builds one row per accepted spectrum, in time order, with points X = timestamp, Y =
        /// value read from the normalized arrays and Z = normalized axis value.
        /// </summary>
        private Point3D<DateTime, float, float>[][] GetAllTimeValues(SeriesDimensionType dimensionTypeZ,
            GetValueDelegate getValueDelegate)
        {
            Point3D<DateTime, float, float>[][] timePointsArray =
                new Point3D<DateTime, float, float>[_spectra.Count][];

            int timePointsArrayIndex = 0;
            int xTimeIndex = 0;
            foreach (KeyValuePair<DateTime, WaterfallCascadeSeriesItem> dateSpectrumPair in _spectra)
            {
                WaterfallCascadeSeriesItem spectrum = dateSpectrumPair.Value;
                float[] frequenciesValues;
                if (dimensionTypeZ.Equals(SeriesDimensionType.Frequency))
                {
                    // Without a normalized axis, the row is still filled with one point per grid
                    // position, each with a NaN axis value, so every row keeps the grid length.
                    frequenciesValues = spectrum.FixedFrequencyValuesNormalized ??
                                        Enumerable.Repeat(float.NaN, spectrum.NormalizationInfo.SpectrumLength)
                                            .ToArray();
                }
                else if (dimensionTypeZ.Equals(SeriesDimensionType.Orders))
                {
                    frequenciesValues = spectrum.OrderTrackedFrequencyValuesNormalized ??
                                        Enumerable.Repeat(float.NaN, spectrum.NormalizationInfo.SpectrumLength)
                                            .ToArray();
                }
                else
                {
                    throw new NotSupportedException($"Invalid decomposition for dimension {dimensionTypeZ} on third dimension");
                }

                timePointsArray[timePointsArrayIndex] =
                    new Point3D<DateTime, float, float>[frequenciesValues.Length];
                for (int i = 0; i < frequenciesValues.Length; i++)
                {
                    GetValue(xTimeIndex, timePointsArrayIndex, getValueDelegate, out float buffer, true);
                    timePointsArray[timePointsArrayIndex][xTimeIndex] =
                        new Point3D<DateTime, float, float>(dateSpectrumPair.Key, buffer,
                            frequenciesValues[i]);
                    xTimeIndex++;
                }

                timePointsArrayIndex++;
                xTimeIndex = 0;
            }

            return timePointsArray;
        }

        /// <summary>
        /// Picks the getter for the requested view. For decibel views, the decibel arrays of every
        /// item are rebuilt with the requested reference level before the getter is returned, so
        /// later reads reflect that level.
        /// </summary>
        private GetValueDelegate GetGetValueDelegate(bool useDecibel, float referenceLevel, bool isFsd)
        {
            GetValueDelegate getValueDelegate;

            if (useDecibel)
            {
                if (isFsd)
                {
                    foreach (WaterfallCascadeSeriesItem item in _spectra.Values)
                    {
                        item.InitializeDecibelsAmplitudeFsdValues(referenceLevel);
                    }

                    getValueDelegate = GetDecibelAmplitudeFsdValue;
                }
                else
                {
                    foreach (WaterfallCascadeSeriesItem item in _spectra.Values)
                    {
                        item.InitializeDecibelsAmplitudeValues(referenceLevel);
                    }

                    getValueDelegate = GetDecibelAmplitudeValue;
                }
            }
            else
            {
                getValueDelegate = isFsd ? GetAmplitudeFsdValue : GetAmplitudeValue;
            }

            return getValueDelegate;
        }

        /// <summary>
        /// Both bounds are inclusive. A spectrum with an unknown speed never matches a speed range,
        /// and any range other than time or speed throws.
        /// </summary>
        private bool IsSpectrumInRange(int index2, ISeriesDimensionRange seriesDimensionRange)
        {
            if (Equals(seriesDimensionRange.SeriesDimensionType, SeriesDimensionType.Time))
            {
                SeriesDimensionRange<DateTime> timeRange = (SeriesDimensionRange<DateTime>)seriesDimensionRange;

                DateTime timestamp = _spectra.Keys[index2];

                return timestamp >= timeRange.MinValue && timestamp <= timeRange.MaxValue;
            }

            if (Equals(seriesDimensionRange.SeriesDimensionType, SeriesDimensionType.RotationSpeed))
            {
                float speed = _rotationSpeedValues[index2];

                if (float.IsNaN(speed))
                {
                    return false;
                }

                SeriesDimensionRange<float> rotationSpeedRange =
                    (SeriesDimensionRange<float>)seriesDimensionRange;

                return speed >= rotationSpeedRange.MinValue && speed <= rotationSpeedRange.MaxValue;
            }

            throw new InvalidOperationException(nameof(SeriesDimensionRange<DateTime>));
        }

        /// <summary>
        /// Reads the value through the public GetValue with the registered dimension, so units and
        /// interpolation match what callers see. Both bounds are inclusive, and a position that
        /// cannot be read counts as outside.
        /// </summary>
        private bool IsValueAtIndexesInSeriesDimensionRange(int index1, int index2,
            SeriesDimensionRange<float> seriesDimensionRange)
        {
            ISeriesDimensionFloat seriesDimension = (ISeriesDimensionFloat)this[seriesDimensionRange.SeriesDimensionType];

            if (!GetValue(index1, index2, seriesDimension, out float value))
            {
                return false;
            }

            return value >= seriesDimensionRange.MinValue && value <= seriesDimensionRange.MaxValue;
        }

        private bool IsValidPosition(double index1, double index2, bool isNormalized)
        {
            if (double.IsNaN(index1) || double.IsNaN(index2))
            {
                return false;
            }

            try
            {
                Lock.EnterReadLock();

                if (index2 < 0 || index2 > _spectra.Count - 1 || index1 < 0)
                {
                    return false;
                }

                WaterfallCascadeSeriesItem si = _spectra.Values[(int)index2];
                int length = isNormalized ? si.NormalizationInfo.SpectrumLength : si.DataItem.LinesCount;
                if (index1 > length - 1)
                {
                    return false;
                }

                if (!si.DataItem.CanGetAmplitudeValues())
                {
                    return false;
                }

                if (index2.HasDecimals())
                {
                    si = _spectra.Values[(int)index2 + 1];
                    length = isNormalized ? si.NormalizationInfo.SpectrumLength : si.DataItem.LinesCount;
                    if (index1 > length - 1)
                    {
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Removes the handlers before adding them, so the repeated InitializeSpectra calls during
        /// filter rebuilds never subscribe twice.
        /// </summary>
        private void RegisterItemCollectionEvents()
        {
            if (_dataItemCollection is null)
            {
                return;
            }

            UnregisterItemCollectionEvents();

            _dataItemCollection.ItemsChanged += OnDataItemCollectionItemsChanged;
            _dataItemCollection.ItemsCleared += OnDataItemCollectionItemsCleared;
        }

        private void UnregisterItemCollectionEvents()
        {
            if (_dataItemCollection is null)
            {
                return;
            }

            _dataItemCollection.ItemsChanged -= OnDataItemCollectionItemsChanged;
            _dataItemCollection.ItemsCleared -= OnDataItemCollectionItemsCleared;
        }

        /// <summary>
        /// Moves spectra onto a new grid. Each item whose stored grid differs gets the new grid and
        /// rebuilds all its arrays, and items already on it are left alone. The comparison covers
        /// length, resolution and start value only, not the length-limited flag.
        /// </summary>
        private void ApplySpectrumNormalizationInfo(SpectrumNormalizationInfo normalizationInfo)
        {
            lock (_spectrumNormalizationLock)
            {
                if (!Equals(_normalizationInfo, normalizationInfo))
                {
                    List<WaterfallCascadeSeriesItem>
                        spectraWithDifferentNormalizationInfo = _spectra.Values
                            .Where(si => !Equals(si.NormalizationInfo, normalizationInfo)).ToList();

                    foreach (var si in spectraWithDifferentNormalizationInfo)
                    {
                        si.NormalizationInfo = normalizationInfo;
                        si.InitializeAllValues();
                    }

                    _normalizationInfo = normalizationInfo;

                    _logger.Debug(
                        $"ApplySpectrumNormalizationInfo: Updated {spectraWithDifferentNormalizationInfo.Count} spectra.");
                }
            }
        }

        /// <summary>
        /// Gathers the axis values that shape the grid: those of the accepted spectra plus those of
        /// the given new items. Each is filtered to the widened frequency range, inclusive. A new
        /// item gives no values when a conversion is required and its speed is exactly 0. The
        /// static overload then turns these arrays into a grid.
        /// </summary>
        private SpectrumNormalizationInfo GetSpectrumNormalizationInfo(
            IEnumerable<ILantariaSpectrumDataItem> spectrumDataItems, ISeriesDimensionFloat frequencyDimension,
            int frequencyResolution)
        {
            Func<float, bool> condition = value =>
                FrequencyRangeToApply is null || (value >= FrequencyRangeToApply.Min &&
                                                  value <= FrequencyRangeToApply.Max);

            if (Equals(SeriesDimensionType.Frequency, FrequencyDimensionType))
            {
                List<float[]> allFrequencyValues =
                    _spectra.Select(kv =>
                            kv.Value.FixedFrequencyValues?.Where(condition).ToArray() ?? Array.Empty<float>()
                        ).Concat(
                            spectrumDataItems.Select(di =>
                                IsFrequencyDimensionConversionRequired && di.Speed.Equals(0)
                                    ? Array.Empty<float>()
                                    : SpectrumSeriesHelper.GetFrequencyValues(di, frequencyDimension.Unit)
                                        .Where(condition).ToArray()
                            )
                        ).ToList();

                return GetSpectrumNormalizationInfo(allFrequencyValues, frequencyResolution);
            }

            if (Equals(SeriesDimensionType.Orders, FrequencyDimensionType))
            {
                List<float[]> allOrdersValues =
                    _spectra.Select(kv =>
                            kv.Value.OrderTrackedFrequencyValues?.Where(condition).ToArray() ??
                            Array.Empty<float>()
                        ).Concat(
                            spectrumDataItems.Select(di =>
                                IsFrequencyDimensionConversionRequired && di.Speed.Equals(0)
                                    ? Array.Empty<float>()
                                    : SpectrumSeriesHelper.GetOrdersValues(di).Where(condition).ToArray()
                            )
                        ).ToList();

                return GetSpectrumNormalizationInfo(allOrdersValues, frequencyResolution);
            }

            throw new NotSupportedException("Unsupported dimension type: " + FrequencyDimensionType);
        }

        /// <summary>
        /// Computes the grid. The length scales the longest spectrum by the ratio of the largest
        /// maximum to the smallest nonzero maximum, and is capped at the resolution. Example: axes
        /// of 101 points up to 100 and 201 points up to 200 give ceil(200/100 * 201) = 402 points.
        /// With start 0, the step is 200/402, about 0.4975.
        /// </summary>
        private static SpectrumNormalizationInfo GetSpectrumNormalizationInfo(
            IReadOnlyCollection<float[]> allValues, int frequencyResolution)
        {
            // With no arrays, or only empty ones, the grid has no points, a NaN step and start 0.
            if (!allValues.Any() || allValues.Select(v => v.Length).Max() == 0)
            {
                return new SpectrumNormalizationInfo(0, float.NaN, 0, false);
            }

            int maxSpectrumLength = allValues.Select(v => v.Length).Max();
            List<float> maxValuesBuffer = allValues.Where(v => v.Length != 0).Select(v => v.Max()).ToList();
            float maxValue = maxValuesBuffer.Max();
            IEnumerable<float> maxValuesBufferNonZero = maxValuesBuffer.Where(v => !v.Equals(0));
            int spectrumLength = maxSpectrumLength;
            // If every maximum is 0, the ratio cannot be formed, and the length stays at the
            // longest spectrum's length.
            if (maxValuesBufferNonZero.Any())
            {
                float minMax = maxValuesBufferNonZero.Min();
                spectrumLength = (int)Math.Ceiling(maxValue / minMax * maxSpectrumLength);
            }

            // The start is the smallest non-NaN value over all non-empty arrays.
            float minValue = allValues.Where(v => v.Length != 0).Min(v => v.Where(n => !float.IsNaN(n)).Min());

            bool isSpectrumLengthLimited = false;
            int spectrumLength2 = spectrumLength;
            // A length above the cap is cut down to it and flagged. For example, 5000 with a cap
            // of 3201 becomes 3201, and the uncapped length is logged.
            if (spectrumLength > frequencyResolution)
            {
                spectrumLength = frequencyResolution;
                isSpectrumLengthLimited = true;
            }

            float resolution = (maxValue - minValue) / spectrumLength;

            SpectrumNormalizationInfo spectrumNormalizationInfo =
                new SpectrumNormalizationInfo(spectrumLength, resolution, minValue, isSpectrumLengthLimited);

            _logger.Debug($"Returning spectrum normalization info {spectrumNormalizationInfo}" + (!isSpectrumLengthLimited
                ? ""
                : $" (originally: {spectrumLength2})"));

            return spectrumNormalizationInfo;
        }

        private void HandleFrequencyDimensionTypeChanged()
        {
            RefreshNormalizedSpectra();
        }

        /// <summary>
        /// Does nothing while there are no spectra. The new dimension type is pushed to every item
        /// before the grid is computed and applied, so items that get rebuilt resample on the right
        /// axis. Only the current spectra shape this grid.
        /// </summary>
        private void RefreshNormalizedSpectra()
        {
            if (!_spectra.Any())
            {
                return;
            }

            ISeriesDimensionFloat frequencyDimension =
                (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];

            Lock.EnterWriteLock();
            try
            {
                _spectra.Values.ForEach(si => { si.FrequencyDimensionType = FrequencyDimensionType; });

                SpectrumNormalizationInfo normalizationInfo = GetSpectrumNormalizationInfo(Array.Empty<ILantariaSpectrumDataItem>(),
                    frequencyDimension, _normalizedFrequencyResolution);
                ApplySpectrumNormalizationInfo(normalizationInfo);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Builds _spectra from the items that pass the filter. _unfilteredSpectra is read from the
        /// collection only the first time and kept afterwards. ToDictionary requires unique
        /// timestamps and throws on a duplicate.
        /// </summary>
        private void InitializeSpectra()
        {
            Lock.EnterWriteLock();
            try
            {
                ISeriesDimensionFloat frequencyDimension =
                    (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
                ISeriesDimensionFloat amplitudeDimension =
                    (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];

                RegisterItemCollectionEvents();

                _unfilteredSpectra ??= new SortedList<DateTime, ILantariaSpectrumDataItem>(_dataItemCollection
                    .OfType<ILantariaSpectrumDataItem>().ToArray().ToDictionary(i => i.TimeStamp));

                // The first build derives the grid from the spectra that pass the filter; later
                // builds keep the grid last applied.
                _normalizationInfo ??= GetSpectrumNormalizationInfo(
                    _unfilteredSpectra.Values.Where(i => _dataItemQualityFilter.IsValid(i)).ToList(),
                    frequencyDimension, _normalizedFrequencyResolution);

                _spectra = new SortedList<DateTime, WaterfallCascadeSeriesItem>(
                    _unfilteredSpectra
                        .Where(i => _dataItemQualityFilter.IsValid(i.Value))
                        .Select(i =>
                            new WaterfallCascadeSeriesItem(i.Value, frequencyDimension,
                                amplitudeDimension,
                                _normalizationInfo, FrequencyDimensionType))
                        .ToDictionary(i => i.DataItem.TimeStamp));
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Builds one entry per spectrum in _spectra order: the speed converted into the
        /// dimension's unit, or NaN when the item has none. The result has the same positions as
        /// _spectra.
        /// </summary>
        private void InitializeRotationSpeedValues()
        {
            SeriesDimensionFloat rotationSpeedDimension =
                (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.RotationSpeed];

            try
            {
                Lock.EnterWriteLock();
                _rotationSpeedValues =
                    _spectra.Values.Where(s => _dataItemQualityFilter.IsValid(s.DataItem)).Select(s =>
                        s.DataItem.IsSpeedAvailable ? rotationSpeedDimension.ConvertValue(s.DataItem.Speed) : float.NaN).ToList();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Each pair gives an operation and a position in _spectra.
        /// </summary>
        private void NotifySpectraChanged(IEnumerable<KeyValuePair<OperationType, int>> indexes)
        {
            SpectraChanged?.Invoke(this, new MultipleOrderedItemsEventsArgs<int>(indexes));
        }

        private void NotifyAllSpectraRemoved()
        {
            AllSpectraRemoved?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyPointsChanged()
        {
            PointsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAllPointsRemoved()
        {
            AllPointsRemoved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles removals, then additions, then updates, under one upgradeable read lock; each
        /// handler takes the write lock itself. Removal indexes are positions before removal, and
        /// addition and update indexes are positions after insertion. Events are raised only after
        /// the lock is released.
        /// </summary>
        private void OnDataItemCollectionItemsChanged(ISeriesDataItemCollection sender,
            MultipleItemsEventArgs<ILantariaDataItem> args)
        {
            List<KeyValuePair<OperationType, int>> changes = new List<KeyValuePair<OperationType, int>>();

            Lock.EnterUpgradeableReadLock();

            try
            {
                HandleDataItemCollectionItemsRemoved(args.RemovedItems,
                    out IEnumerable<int> removeIndexes);

                changes.AddRange(
                    removeIndexes.Select(i => new KeyValuePair<OperationType, int>(OperationType.Remove, i)));

                HandleDataItemCollectionItemsAdded(args.AddedItems,
                    out IEnumerable<int> addIndexes);

                changes.AddRange(
                    addIndexes.Select(i => new KeyValuePair<OperationType, int>(OperationType.Add, i)));

                HandleDataItemCollectionItemsUpdated(args.UpdatedItems, out IEnumerable<int> updateIndexes);

                changes.AddRange(
                    updateIndexes
                        .Select(i => new KeyValuePair<OperationType, int>(OperationType.Update, i)));
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }

            NotifySpectraChanged(changes);
            NotifyPointsChanged();
        }

        /// <summary>
        /// Empties all three lists together, so no list is left longer than another, then raises
        /// the clear events outside the lock.
        /// </summary>
        private void OnDataItemCollectionItemsCleared(ISeriesDataItemCollection seriesDataItemCollection,
            EventArgs args)
        {
            Lock.EnterWriteLock();
            try
            {
                _unfilteredSpectra.Clear();
                _spectra.Clear();
                _rotationSpeedValues.Clear();
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            NotifyAllSpectraRemoved();
            NotifyAllPointsRemoved();
        }

        /// <summary>
        /// Every spectrum item goes into the unfiltered list; SortedList.Add throws if that
        /// timestamp is already held. Accepted items are then inserted in ascending time. Each
        /// later insert lands after the earlier new ones, so the reported indexes stay valid. For
        /// example, adding 20 and 40 to existing 10 and 30 reports 1 and 3.
        /// </summary>
        private void HandleDataItemCollectionItemsAdded(
            IEnumerable<ILantariaDataItem> items, out IEnumerable<int> indexes)
        {
            Lock.EnterWriteLock();
            try
            {
                items.OfType<ILantariaSpectrumDataItem>().ForEach(i => _unfilteredSpectra.Add(i.TimeStamp, i));
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            IEnumerable<ILantariaDataItem> itemsToHandle = items.Where(i => _dataItemQualityFilter.IsValid(i));
            List<int> newIndexes = new List<int>(itemsToHandle.Count());
            indexes = newIndexes;

            if (!itemsToHandle.Any())
            {
                return;
            }

            ISeriesDimensionFloat frequencyDimension =
                (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
            ISeriesDimensionFloat amplitudeDimension =
                (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
            SeriesDimensionFloat speedDimension =
                (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.RotationSpeed];

            Lock.EnterWriteLock();
            try
            {
                List<ILantariaSpectrumDataItem> addedItems = itemsToHandle.OfType<ILantariaSpectrumDataItem>().ToList();
                // The grid is computed from the existing spectra together with the new items, so
                // the new items start on the grid that the existing ones will move to below.
                SpectrumNormalizationInfo normalizationInfo = GetSpectrumNormalizationInfo(addedItems, frequencyDimension,
                    _normalizedFrequencyResolution);

                foreach (ILantariaSpectrumDataItem di in addedItems
                             .OrderBy(i => i.TimeStamp))
                {
                    _spectra.Add(di.TimeStamp,
                        new WaterfallCascadeSeriesItem(di, frequencyDimension,
                            amplitudeDimension,
                            normalizationInfo,
                            FrequencyDimensionType));
                    int index = _spectra.IndexOfKey(di.TimeStamp);
                    newIndexes.Add(index);
                    // The speed goes in at the same index as the spectrum, which keeps the two
                    // lists aligned.
                    _rotationSpeedValues.Insert(index,
                        di.IsSpeedAvailable ? speedDimension.ConvertValue(di.Speed) : float.NaN);
                }

                // Moves the spectra that were already present onto the new grid and records it as
                // current.
                ApplySpectrumNormalizationInfo(normalizationInfo);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private void HandleDataItemCollectionItemsUpdated(
            IEnumerable<ILantariaDataItem> items, out IEnumerable<int> newIndexes)
        {
            IEnumerable<ILantariaDataItem> itemsToHandle = items.Where(i => _dataItemQualityFilter.IsValid(i));
            List<int> indexes = new List<int>(itemsToHandle.Count());
            newIndexes = indexes;

            if (!itemsToHandle.Any())
            {
                return;
            }

            ISeriesDimensionFloat frequencyDimension =
                (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
            ISeriesDimensionFloat amplitudeDimension =
                (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
            SeriesDimensionFloat speedDimension =
                (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.RotationSpeed];

            Lock.EnterWriteLock();
            try
            {
                foreach (ILantariaSpectrumDataItem di in itemsToHandle.OfType<ILantariaSpectrumDataItem>())
                {
                    // An update looks the item up by timestamp, so it must replace an existing
                    // spectrum. A timestamp not held gives index -1 and the item is skipped, so
                    // spectra and speeds stay aligned. The item is rebuilt on the current shared
                    // grid, not a recomputed one.
                    int index = _spectra.Keys.IndexOf(di.TimeStamp);
                    if (index == -1)
                    {
                        continue;
                    }
                    indexes.Add(index);
                    _spectra[di.TimeStamp] =
                        new WaterfallCascadeSeriesItem(di, frequencyDimension,
                            amplitudeDimension,
                            _normalizationInfo, FrequencyDimensionType);
                    _rotationSpeedValues[index] =
                        di.IsSpeedAvailable ? speedDimension.ConvertValue(di.Speed) : float.NaN;
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Every removed item goes through Cast to the spectrum item type, so a removed item of
        /// another type throws. Accepted items are removed from the highest timestamp down, so each
        /// index is removed before any lower one. For example, positions 4 and 1 are removed in
        /// that order, and position 1 is unchanged when its turn comes.
        /// </summary>
        private void HandleDataItemCollectionItemsRemoved(
            IEnumerable<ILantariaDataItem> items, out IEnumerable<int> newIndexes)
        {
            List<int> indexes = new List<int>();
            newIndexes = indexes;

            Lock.EnterWriteLock();
            try
            {
                items.Cast<ILantariaSpectrumDataItem>().ForEach(i => _unfilteredSpectra.Remove(i.TimeStamp));
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            var itemsToHandle = items.Where(i => _dataItemQualityFilter.IsValid(i));

            if (!itemsToHandle.Any())
            {
                return;
            }

            Lock.EnterWriteLock();
            try
            {
                foreach (ILantariaSpectrumDataItem di in itemsToHandle.OfType<ILantariaSpectrumDataItem>()
                             .OrderByDescending(i => i.TimeStamp))
                {
                    int index = _spectra.Keys.IndexOf(di.TimeStamp);
                    if (index != -1)
                    {
                        indexes.Add(index);
                    }
                }

                // Each index came from a descending timestamp order, so removing them front to
                // back never shifts an index still waiting to be removed.
                int count = indexes.Count;
                for (int i = 0; i < count; i++)
                {
                    int index = indexes[i];
                    _spectra.RemoveAt(index);
                    _rotationSpeedValues.RemoveAt(index);
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Shape shared by the amplitude, decibel, full-scale, frequency and order getters; the
        /// last argument chooses the normalized arrays.
        /// </summary>
        private delegate bool GetValueDelegate(int index1, int index2, out float value, bool isNormalized);

        /// <summary>
        /// Describes the common grid: point i sits at MinFrequencyValue + i * SpectrumResolution,
        /// for SpectrumLength points. Its values are fixed at construction, so a new grid means a
        /// new object.
        /// </summary>
        private class SpectrumNormalizationInfo
        {
            public int SpectrumLength { get; }
            public float SpectrumResolution { get; }
            public float MinFrequencyValue { get; }
            public bool IsSpectrumLengthLimited { get; }

            public SpectrumNormalizationInfo(int spectrumLength, float spectrumResolution, float minFrequencyValue,
                bool isSpectrumLengthLimited)
            {
                SpectrumLength = spectrumLength;
                SpectrumResolution = spectrumResolution;
                MinFrequencyValue = minFrequencyValue;
                IsSpectrumLengthLimited = isSpectrumLengthLimited;
            }

            /// <summary>
            /// Only objects of the same runtime type can be equal; the comparison itself is in the
            /// private overload.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is null)
                {
                    return false;
                }

                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                if (obj.GetType() != GetType())
                {
                    return false;
                }

                return Equals((SpectrumNormalizationInfo)obj);
            }

            /// <summary>
            /// Hashes the same three values that Equals compares, so equal grids hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return ((SpectrumLength * 397) ^ SpectrumResolution.GetHashCode()) * 397 ^
                       MinFrequencyValue.GetHashCode();
            }

            public override string ToString()
            {
                return
                    $"{nameof(SpectrumLength)}: {SpectrumLength}, {nameof(SpectrumResolution)}: {SpectrumResolution}, {nameof(MinFrequencyValue)}: {MinFrequencyValue}, {nameof(IsSpectrumLengthLimited)}: {IsSpectrumLengthLimited}";
            }

            /// <summary>
            /// The length-limited flag does not take part, so grids that differ only in that flag
            /// compare equal.
            /// </summary>
            private bool Equals(SpectrumNormalizationInfo other)
            {
                return SpectrumLength == other.SpectrumLength && SpectrumResolution.Equals(other.SpectrumResolution) &&
                       MinFrequencyValue.Equals(other.MinFrequencyValue);
            }
        }

        private partial class WaterfallCascadeSeriesItem
        {
            /// <summary>
            /// Kept from construction; the dimension's current unit and amplitude settings are read
            /// each time the arrays are rebuilt.
            /// </summary>
            private readonly ISeriesDimensionFloat _frequencyDimension;
            private readonly ISeriesDimensionFloat _amplitudeDimension;

            /// <summary>
            /// The source spectrum; every cached array below is derived from it.
            /// </summary>
            public ILantariaSpectrumDataItem DataItem { get; }

            /// <summary>
            /// Each raw array has a normalized twin resampled onto the shared grid. When the raw
            /// length already equals the grid length, the axis twin is the same array.
            /// </summary>
            public float[] OrderTrackedFrequencyValuesNormalized { get; private set; }
            public float[] OrderTrackedFrequencyValues { get; private set; }

            public float[] FixedFrequencyValuesNormalized { get; private set; }
            public float[] FixedFrequencyValues { get; private set; }

            public float[] AmplitudeValuesNormalized { get; private set; }
            public float[] AmplitudeValues { get; private set; }

            public float[] DecibelAmplitudeValuesNormalized { get; private set; }
            public float[] DecibelAmplitudeValues { get; private set; }

            public float[] DecibelAmplitudeFsdValuesNormalized { get; private set; }
            public float[] DecibelAmplitudeFsdValues { get; private set; }

            public float[] AmplitudeFsdValuesNormalized { get; private set; }
            public float[] AmplitudeFsdValues { get; private set; }

            /// <summary>
            /// An item without linear amplitudes reports 0 as both minimum and maximum.
            /// </summary>
            public float MinAmplitude => AmplitudeValues?.Min() ?? 0.0f;
            public float MaxAmplitude => AmplitudeValues?.Max() ?? 0.0f;

            /// <summary>
            /// Infinite and NaN decibel values are skipped. When none are left, or there is no
            /// array, the result is 0.
            /// </summary>
            public float MinDecibelAmplitude
            {
                get
                {
                    if (DecibelAmplitudeValues is null)
                    {
                        return 0.0f;
                    }

                    var infNaNRemovedVals = DecibelAmplitudeValues.Where(v => !float.IsInfinity(v) && !float.IsNaN(v))
                        .ToArray();
                    return infNaNRemovedVals.Any() ? infNaNRemovedVals.Min() : 0.0f;
                }
            }

            public float MaxDecibelAmplitude
            {
                get
                {
                    if (DecibelAmplitudeValues is null)
                    {
                        return 0.0f;
                    }

                    var infNaNRemovedVals = DecibelAmplitudeValues.Where(v => !float.IsInfinity(v) && !float.IsNaN(v))
                        .ToArray();
                    return infNaNRemovedVals.Any() ? infNaNRemovedVals.Max() : 0.0f;
                }
            }

            /// <summary>
            /// Same filtering as the decibel amplitude minimum, over the full-scale array.
            /// </summary>
            public float MinDecibelAmplitudeFsd
            {
                get
                {
                    if (DecibelAmplitudeFsdValues is null)
                    {
                        return 0.0f;
                    }

                    var infNaNRemovedVals = DecibelAmplitudeFsdValues
                        .Where(v => !float.IsInfinity(v) && !float.IsNaN(v)).ToArray();
                    return infNaNRemovedVals.Any() ? infNaNRemovedVals.Min() : 0.0f;
                }
            }

            public float MaxDecibelAmplitudeFsd
            {
                get
                {
                    if (DecibelAmplitudeFsdValues is null)
                    {
                        return 0.0f;
                    }

                    var infNaNRemovedVals = DecibelAmplitudeFsdValues
                        .Where(v => !float.IsInfinity(v) && !float.IsNaN(v)).ToArray();
                    return infNaNRemovedVals.Any() ? infNaNRemovedVals.Max() : 0.0f;
                }
            }

            /// <summary>
            /// An item without full-scale amplitudes reports 0 at both ends.
            /// </summary>
            public float MinAmplitudeFsd => AmplitudeFsdValues?.Min() ?? 0.0f;
            public float MaxAmplitudeFsd => AmplitudeFsdValues?.Max() ?? 0.0f;

            /// <summary>
            /// The fixed-frequency axis counts only if raw values exist and either the item was
            /// sampled at fixed frequency or it has a positive speed. For example, an order-tracked
            /// item at speed 25 qualifies, while one at speed 0 does not.
            /// </summary>
            public bool IsFrequencyDimensionAvailable =>
                FixedFrequencyValues is not null &&
                FixedFrequencyValues.Any() &&
                DataItem is not null &&
                (DataItem.SamplingSettings.Mode.Equals(SamplingMode.FixedFrequency) ||
                 (DataItem.IsSpeedAvailable && DataItem.Speed > 0));

            /// <summary>
            /// Tests the normalized order axis instead of the raw one; otherwise it mirrors the
            /// frequency check, with order-tracked sampling or a positive speed.
            /// </summary>
            public bool IsOrderDimensionAvailable =>
                OrderTrackedFrequencyValuesNormalized is not null &&
                OrderTrackedFrequencyValuesNormalized.Any() &&
                DataItem is not null &&
                (DataItem.SamplingSettings.Mode.Equals(SamplingMode.OrderTracked) ||
                 (DataItem.IsSpeedAvailable && DataItem.Speed > 0));

            /// <summary>
            /// ApplySpectrumNormalizationInfo assigns this and then calls InitializeAllValues,
            /// because the arrays are not resampled when the grid is only assigned.
            /// </summary>
            public SpectrumNormalizationInfo NormalizationInfo { get; set; }

            /// <summary>
            /// Assigning this does not rebuild anything; the new type only takes effect at the next
            /// normalization.
            /// </summary>
            public SeriesDimensionType FrequencyDimensionType { private get; set; }

            /// <summary>
            /// All five arguments are required, and every cached array is built before the
            /// constructor returns.
            /// </summary>
            public WaterfallCascadeSeriesItem(ILantariaSpectrumDataItem dataItem, ISeriesDimensionFloat frequencyDimension,
                ISeriesDimensionFloat amplitudeDimension, SpectrumNormalizationInfo normalizationInfo,
                SeriesDimensionType frequencyDimensionType)
            {
                DataItem = dataItem ?? throw new ArgumentNullException(nameof(dataItem));
                NormalizationInfo = normalizationInfo ?? throw new ArgumentNullException(nameof(normalizationInfo));
                FrequencyDimensionType = frequencyDimensionType ??
                                         throw new ArgumentNullException(nameof(frequencyDimensionType));
                _frequencyDimension = frequencyDimension ??
                                      throw new ArgumentNullException(nameof(frequencyDimension));
                _amplitudeDimension = amplitudeDimension ?? throw new ArgumentNullException(nameof(amplitudeDimension));
                InitializeAllValues();
            }

            /// <summary>
            /// Clears every array, then builds in dependency order. The axes come first, because
            /// normalization reads them. Linear amplitudes come next, because the decibel arrays
            /// start from them. Decibels use the amplitude dimension's manual reference level.
            /// </summary>
            public void InitializeAllValues()
            {
                ClearAllValues();
                InitializeFixedFrequencyValues();
                InitializeOrderTrackedFrequencyValues();
                InitializeAmplitudeValues();
                InitializeDecibelsAmplitudeValues(_amplitudeDimension.DecibelsManualReferenceLevel);
                InitializeDecibelsAmplitudeFsdValues(_amplitudeDimension.DecibelsManualReferenceLevel);
            }

            /// <summary>
            /// Without order values, only the normalized twin is set to null. In a full rebuild
            /// ClearAllValues has already cleared the raw array. The normalized axis is the shared
            /// grid itself, so every item shares the same normalized axis. For example, 4 points,
            /// step 0.5 and start 1 give 1, 1.5, 2, 2.5.
            /// </summary>
            public void InitializeOrderTrackedFrequencyValues()
            {
                if (DataItem?.CanGetFrequencyValues(SamplingMode.OrderTracked) != true)
                {
                    OrderTrackedFrequencyValuesNormalized = null;
                    return;
                }

                OrderTrackedFrequencyValues = SpectrumSeriesHelper.GetOrdersValues(DataItem);

                // When the raw axis already has the grid length, it is used as its own normalized
                // form and the grid values are not used.
                if (OrderTrackedFrequencyValues.Length == NormalizationInfo.SpectrumLength)
                {
                    OrderTrackedFrequencyValuesNormalized = OrderTrackedFrequencyValues;
                    return;
                }

                OrderTrackedFrequencyValuesNormalized = new float[NormalizationInfo.SpectrumLength];
                for (int i = 0; i < NormalizationInfo.SpectrumLength; i++)
                {
                    OrderTrackedFrequencyValuesNormalized[i] =
                        (i * NormalizationInfo.SpectrumResolution) + NormalizationInfo.MinFrequencyValue;
                }
            }

            /// <summary>
            /// Same rule as the order axis, on fixed-frequency values converted into the frequency
            /// dimension's current unit.
            /// </summary>
            public void InitializeFixedFrequencyValues()
            {
                if (DataItem?.CanGetFrequencyValues(SamplingMode.FixedFrequency) != true)
                {
                    FixedFrequencyValuesNormalized = null;
                    return;
                }

                FixedFrequencyValues = SpectrumSeriesHelper.GetFrequencyValues(DataItem, _frequencyDimension.Unit);

                if (FixedFrequencyValues.Length == NormalizationInfo.SpectrumLength)
                {
                    FixedFrequencyValuesNormalized = FixedFrequencyValues;
                    return;
                }

                FixedFrequencyValuesNormalized = new float[NormalizationInfo.SpectrumLength];
                for (int i = 0; i < NormalizationInfo.SpectrumLength; i++)
                {
                    FixedFrequencyValuesNormalized[i] =
                        (i * NormalizationInfo.SpectrumResolution) + NormalizationInfo.MinFrequencyValue;
                }
            }

            /// <summary>
            /// The helper returns both the linear and full-scale amplitudes, and each is then
            /// resampled onto the grid. Without amplitude values only the normalized arrays are
            /// cleared.
            /// </summary>
            public void InitializeAmplitudeValues()
            {
                if (DataItem?.CanGetAmplitudeValues() != true)
                {
                    AmplitudeValuesNormalized = null;
                    AmplitudeFsdValuesNormalized = null;
                    return;
                }

                SpectrumSeriesHelper.GetAmplitudeValues(DataItem, _amplitudeDimension, out float[] values,
                    out float[] fsdValues);

                AmplitudeValues = values;
                AmplitudeFsdValues = fsdValues;

                AmplitudeValuesNormalized = GetNormalizedValues(values);
                AmplitudeFsdValuesNormalized = GetNormalizedValues(fsdValues);
            }

            /// <summary>
            /// Needs AmplitudeValues to have been built first, and throws otherwise; the reference
            /// level is handed to the decibel helper.
            /// </summary>
            public void InitializeDecibelsAmplitudeValues(float referenceLevel)
            {
                if (DataItem?.CanGetAmplitudeValues() != true)
                {
                    DecibelAmplitudeValues = null;
                    return;
                }

                if (AmplitudeValues is null)
                {
                    throw new NotSupportedException("AmplitudeValues can not be null");
                }

                SpectrumSeriesHelper.GetDecibelValues(DataItem, AmplitudeValues, referenceLevel, out float[] values);

                DecibelAmplitudeValues = values;
                DecibelAmplitudeValuesNormalized = GetNormalizedValues(DecibelAmplitudeValues);
            }

            /// <summary>
            /// Guarded by AmplitudeValues like the linear decibel initializer; the full-scale
            /// amplitudes are what get converted to decibels.
            /// </summary>
            public void InitializeDecibelsAmplitudeFsdValues(float referenceLevel)
            {
                if (DataItem?.CanGetAmplitudeValues() != true)
                {
                    DecibelAmplitudeFsdValues = null;
                    return;
                }

                if (AmplitudeValues is null)
                {
                    throw new NotSupportedException("AmplitudeValues can not be null");
                }

                SpectrumSeriesHelper.GetDecibelValues(DataItem, AmplitudeFsdValues, referenceLevel, out float[] values);

                DecibelAmplitudeFsdValues = values;
                DecibelAmplitudeFsdValuesNormalized = GetNormalizedValues(DecibelAmplitudeFsdValues);
            }

            /// <summary>
            /// The raw line count of the data item, which may differ from the normalized grid
            /// length.
            /// </summary>
            public int GetLinesCount()
            {
                return DataItem.LinesCount;
            }

            public PhysicalValue GetResolution(SamplingMode samplingMode)
            {
                if (DataItem is null)
                {
                    return null;
                }

                return SpectrumSeriesHelper.GetResolution(DataItem, samplingMode);
            }

            public string GetWindowTypeInfo()
            {
                return DataItem?.Configuration.WindowTypeInfo;
            }

            public override string ToString()
            {
                return $"Lines count: {DataItem.LinesCount}, normalized: {NormalizationInfo.SpectrumLength}";
            }

            /// <summary>
            /// Resets every cached array, so when an initializer exits early it cannot leave arrays
            /// from an earlier grid in place.
            /// </summary>
            private void ClearAllValues()
            {
                OrderTrackedFrequencyValuesNormalized = null;
                OrderTrackedFrequencyValues = null;

                FixedFrequencyValuesNormalized = null;
                FixedFrequencyValues = null;

                AmplitudeValuesNormalized = null;
                AmplitudeValues = null;

                DecibelAmplitudeValuesNormalized = null;
                DecibelAmplitudeValues = null;

                DecibelAmplitudeFsdValuesNormalized = null;
                DecibelAmplitudeFsdValues = null;

                AmplitudeFsdValuesNormalized = null;
                AmplitudeFsdValues = null;
            }

            /// <summary>
            /// Resamples values onto the grid along the axis for the current dimension type. Each
            /// grid point takes the largest original value between the previous match (exclusive)
            /// and the nearest new match (inclusive). Original axis 0..5 with values 1, 7, 2, 9, 3,
            /// 4 on grid 0, 2.5, 5 gives 1, 7, 9. Points past the largest original axis value
            /// become NaN.
            /// </summary>
            private float[] GetNormalizedValues(
                float[] values)
            {
                int spectrumLength = NormalizationInfo.SpectrumLength;

                float[] frequencyValues;
                float[] normalizedFrequencyValues;
                if (Equals(FrequencyDimensionType, SeriesDimensionType.Frequency))
                {
                    if (IsFrequencyDimensionAvailable)
                    {
                        frequencyValues = FixedFrequencyValues;
                        normalizedFrequencyValues = FixedFrequencyValuesNormalized;
                    }
                    else
                    {
                        // If the selected axis is unusable, every grid point is NaN, so the item
                        // still yields a row of grid length.
                        return Enumerable.Repeat(float.NaN, spectrumLength).ToArray();
                    }
                }
                else if (Equals(FrequencyDimensionType, SeriesDimensionType.Orders))
                {
                    if (IsOrderDimensionAvailable)
                    {
                        frequencyValues = OrderTrackedFrequencyValues;
                        normalizedFrequencyValues = OrderTrackedFrequencyValuesNormalized;
                    }
                    else
                    {
                        return Enumerable.Repeat(float.NaN, spectrumLength).ToArray();
                    }
                }
                else
                {
                    throw new NotSupportedException("Unsupported dimension type: " + FrequencyDimensionType);
                }

                float[] normalizedValues = new float[spectrumLength];

                // A grid of zero length gives an empty result without reading the axes.
                if (spectrumLength.Equals(0))
                {
                    return normalizedValues;
                }

                float maxFrequency = frequencyValues.Max();

                float buffer = float.NaN;
                int? lastFoundIndex = null;
                // The search starts at the first original point at or beyond the grid start. If no
                // point qualifies, every grid point lies above the maximum and takes the NaN path.
                int startFoundIndex = GetOriginalIndexForNormalizedFrequency(frequencyValues, normalizedFrequencyValues.First());
                for (int i = 0; i < spectrumLength; i++)
                {
                    float normalizedFrequency = normalizedFrequencyValues[i];
                    if (normalizedFrequency > maxFrequency)
                    {
                        buffer = float.NaN;
                    }
                    else
                    {
                        // The search resumes at the previous match, so the scan only moves forward
                        // along both ascending axes.
                        if (TryFindNextClosestIndex(normalizedFrequency, startFoundIndex, frequencyValues,
                                out int foundIndex))
                        {
                            startFoundIndex = foundIndex;
                            if (lastFoundIndex.HasValue)
                            {
                                // When the match has not moved on, as on a grid finer than the
                                // data, the previous value is repeated instead of read again.
                                if (foundIndex > lastFoundIndex.Value)
                                {
                                    buffer = GetAggregatedMaxValue(lastFoundIndex.Value + 1,
                                        foundIndex, values);
                                }
                            }
                            else
                            {
                                buffer = values[foundIndex];
                            }

                            lastFoundIndex = foundIndex;
                        }
                    }

                    normalizedValues[i] = buffer;
                }

                return normalizedValues;
            }

            /// <summary>
            /// Steps forward while the distance to the target keeps shrinking, and stops at the
            /// first step that does not improve it. This relies on ascending axis values; on a tie
            /// the earlier index wins. It fails only when the start is already past the end.
            /// </summary>
            private bool TryFindNextClosestIndex(float target, int startIndex, float[] values, out int foundIndex)
            {
                foundIndex = startIndex;
                float closestDifference = float.MaxValue;
                if (startIndex >= values.Length)
                {
                    foundIndex = int.MinValue;
                    return false;
                }

                for (; values.Length > startIndex; startIndex++)
                {
                    float difference = Math.Abs(target - values[startIndex]);
                    if (difference >= closestDifference)
                    {
                        break;
                    }

                    foundIndex = startIndex;
                    closestDifference = difference;
                }

                return true;
            }

            /// <summary>
            /// Both ends are inclusive and clipped to the array length. NaN entries are skipped, so
            /// an all-NaN span returns NaN.
            /// </summary>
            private static float GetAggregatedMaxValue(int beginIndex, int endIndex, float[] values)
            {
                float maxValue = float.NaN;
                for (int i = beginIndex; i <= endIndex && i < values.Length; i++)
                {
                    if (!float.IsNaN(values[i]) && (float.IsNaN(maxValue) || values[i] > maxValue))
                    {
                        maxValue = values[i];
                    }
                }

                return maxValue;
            }

            /// <summary>
            /// A linear scan for the first axis value at or above the target; it returns -1 when
            /// every value is smaller.
            /// </summary>
            private static int GetOriginalIndexForNormalizedFrequency(IReadOnlyList<float> frequencyValues, float normalizedFrequency)
            {
                int index = -1;
                for (int i = 0; i < frequencyValues.Count; i++)
                {
                    if (frequencyValues[i] >= normalizedFrequency)
                    {
                        index = i;
                        break;
                    }
                }

                return index;
            }
        }
    }
}
