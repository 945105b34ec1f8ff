/*
 * Keeps the horizontal and vertical gap of a vector data series as twelve parallel float lists,
 * six per axis: display values, FSD values, baseline, baseline FSD, baseline deviation and
 * baseline deviation FSD. Each list has one entry per position in m_dataItems. The lists are built
 * in full by the Initialize methods. The item added, removed, updated and cleared handlers keep
 * them in step, and they are rebuilt when a gap dimension, the baseline, the DC gap reference item
 * or ZeroGap changes. When ZeroGap is on and a reference item exists, the reference is passed as
 * an offset into every point and subtracted from the baseline. Reads take the read lock and
 * rebuilds the write lock. Range queries widen the narrower axis so both axes share one span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using System.Collections;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Every list field below is indexed like m_dataItems. An index i in any of them refers to the
    /// same data item, so every insert, remove and replace has to touch all twelve lists together.
    /// </summary>
    public sealed class ShaftCenterlineSeries : StaticDataSeries<IShaftCenterlineDataEntity, ILantariaVectorDataItem, CartesianPairAnalysisParameterItem>, IShaftCenterlineSeries, IDcGapReferenceSeries
    {
        /// <summary>
        /// Returned unchanged by the SeriesLoad and SeriesOverhead overrides further down.
        /// </summary>
        private const int SERIE_LOAD = 2;
        private const int SERIE_OVERHEAD = 10;

        /// <summary>
        /// Gap in the vertical dimension's unit and rectifier, converted from the measured
        /// rectifier with ConvertValue. It is already offset by the DC gap reference when ZeroGap
        /// applies.
        /// </summary>
        private List<float> _verticalGapValues;
        /// <summary>
        /// FSD form computed from the raw calculated value with ComputeFsdValueFromRawValue, not
        /// from the converted display value.
        /// </summary>
        private List<float> _verticalGapFsdValues;

        /// <summary>
        /// The same constant sits at every index, because one baseline item covers the whole
        /// series. It is NaN when there is no baseline item or its amplitude cannot be obtained.
        /// </summary>
        private List<float> _verticalGapBaselineValues;
        private List<float> _verticalGapBaselineFsdValues;

        /// <summary>
        /// Filled and maintained only through the inherited InitializeBaselineDeviationValues,
        /// AddBaselineDeviationValues and UpdateBaselineDeviationValue calls. This class never
        /// computes these entries itself.
        /// </summary>
        private List<float> _verticalGapBaselineDeviationValues;
        private List<float> _verticalGapBaselineDeviationFsdValues;

        /// <summary>
        /// Used only to report a failure while loading the DC gap reference item.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private List<float> _horizontalGapValues;
        private List<float> _horizontalGapFsdValues;

        private List<float> _horizontalGapBaselineValues;
        private List<float> _horizontalGapBaselineFsdValues;

        private List<float> _horizontalGapBaselineDeviationValues;
        private List<float> _horizontalGapBaselineDeviationFsdValues;

        /// <summary>
        /// When true and a reference item exists, the gap values and the baseline are offset by the
        /// DC gap reference.
        /// </summary>
        private bool _zeroGap;
        /// <summary>
        /// Null when no reference has been loaded, after ClearAllAnalysisParameterItems, after a
        /// load error, or when a changed item is not a cartesian pair. With null, ZeroGap has no
        /// effect on values.
        /// </summary>
        private CartesianPairAnalysisParameterItem _dcGapReferenceItem;

        /// <summary>
        /// Raised after the reference item changes, after analysis parameter support changes, and
        /// after ZeroGap toggles while a reference item exists.
        /// </summary>
        public event EventHandler<IDcGapReferenceSeries, EventArgs> DcGapReferenceDataChanged;

        public ShaftCenterlineSeriesConfiguration ShaftCenterlineSeriesConfiguration { get; }

        /// <summary>
        /// Assigning the current value does nothing. A real change is stored even when no reference
        /// item exists, but only then does HandleZeroGapChanged rebuild data and raise events.
        /// </summary>
        public bool ZeroGap
        {
            get => _zeroGap;
            set
            {
                if (_zeroGap == value)
                {
                    return;
                }

                _zeroGap = value;

                HandleZeroGapChanged();
            }
        }

        /// <summary>
        /// Both gap dimensions must be registered in SeriesDimensions before
        /// InitializeDataItemsAndValues runs. Most helpers here look them up by type and cast them,
        /// so they would find nothing otherwise.
        /// </summary>
        public ShaftCenterlineSeries(IShaftCenterlineDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
            : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, stateItemCollection)
        {
            var horizontalGap = m_dataEntity.XGap;
            // The display range of each dimension comes from the entity's full-scale amplitude for
            // the measured rectifier.
            horizontalGap.GetMinMaxAmplitudeFullDispayValues(horizontalGap.MeasuredDataRectifier, out var horizontalGapMinDisplayValue, out var horizontalGapMaxDisplayValue);
            var horizontalGapDimension = new SeriesDimensionFloat(SeriesDimensionType.HorizontalGap, this, horizontalGap.PhysicalQuantity, horizontalGap.DefaultUnit, new FloatRange(horizontalGapMinDisplayValue, horizontalGapMaxDisplayValue), horizontalGap.PreferredRectifier, horizontalGap.PreferredRectifier, horizontalGap.MeasuredDataRectifier, null);
            SeriesDimensions.Add(SeriesDimensionType.HorizontalGap, horizontalGapDimension);

            var verticalGap = m_dataEntity.YGap;
            verticalGap.GetMinMaxAmplitudeFullDispayValues(verticalGap.MeasuredDataRectifier, out var verticalGapMinDisplayValue, out var verticalGapMaxDisplayValue);
            var verticalGapDimension = new SeriesDimensionFloat(SeriesDimensionType.VerticalGap, this, verticalGap.PhysicalQuantity, verticalGap.DefaultUnit, new FloatRange(verticalGapMinDisplayValue, verticalGapMaxDisplayValue), verticalGap.PreferredRectifier, verticalGap.PreferredRectifier, verticalGap.MeasuredDataRectifier, null);
            SeriesDimensions.Add(SeriesDimensionType.VerticalGap, verticalGapDimension);

            SetDefaultDecimalPlaces();

            ShaftCenterlineSeriesConfiguration = new ShaftCenterlineSeriesConfiguration(dataEntity);

            // Several methods here take the lock again while already holding it. Examples are
            // InitializeGapValues calling GetHorizontalVerticalCartesianValue, and TryGetAmplitude
            // calling GetValueFromIndex. This only works if Lock permits recursive entry.
            Lock.EnterWriteLock();
            try
            {
                InitializeDataItemsAndValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The gap value is a float boxed to object and cast to T. For the two gap dimensions T
        /// must therefore be float, or the unboxing cast throws InvalidCastException. Every other
        /// dimension is answered by the base class.
        /// </summary>
        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
        {
            bool result;

            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                // GetHorizontalGapValue takes the read lock itself through GetValueFromIndex, so
                // no lock is needed here.
                result = GetHorizontalGapValue(index, out var horizontalGapValue);

                // ReSharper disable once RedundantCast
                value = (T)(object)horizontalGapValue;
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                result = GetVerticalGapValue(index, out var verticalGapValue);

                // ReSharper disable once RedundantCast
                value = (T)(object)verticalGapValue;
            }
            else
            {
                return base.GetValue(index, dimension, out value);
            }

            return result;
        }

        /// <summary>
        /// Returns a new array copied under the read lock. Later inserts, removals or list
        /// replacements by the rebuild methods do not change an array a caller already holds. As in
        /// GetValue, T must be float for the gap dimensions.
        /// </summary>
        public override T[] GetValues<T>(ISeriesDimension dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    // ReSharper disable once RedundantEnumerableCastCall
                    return _horizontalGapValues.Select(v => (T)(object)v).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    // ReSharper disable once RedundantEnumerableCastCall
                    return _verticalGapValues.Select(v => (T)(object)v).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            return base.GetValues<T>(dimension);
        }

        /// <summary>
        /// Each branch goes through GetValueFromIndex, which takes the read lock and leaves index
        /// interpretation to SeriesHelper.GetValueFromIndex.
        /// </summary>
        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                return GetValueFromIndex(index, _horizontalGapFsdValues, out fsdValue);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetValueFromIndex(index, _verticalGapFsdValues, out fsdValue);
            }

            return base.GetFsdValue(index, dimension, out fsdValue);
        }

        /// <summary>
        /// Copies the FSD list under the read lock, so callers get a snapshot rather than the live
        /// list.
        /// </summary>
        public override float[] GetFsdValues(ISeriesDimension dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _horizontalGapFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _verticalGapFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            return base.GetFsdValues(dimension);
        }

        /// <summary>
        /// Builds a cartesian vector from the two display values at one integer index and returns
        /// the amplitude of its polar form. If either lookup fails, the result is NaN and false.
        /// </summary>
        public override bool TryGetAmplitude(int index, out float amplitudeValue)
        {
            try
            {
                Lock.EnterReadLock();

                // The && means the vertical lookup runs only when the horizontal one succeeded, so
                // a failure on either axis falls through to the NaN result.
                if (GetHorizontalGapValue(index, out var horizontalGapValue) && GetVerticalGapValue(index, out var verticalGapValue))
                {
                    var gapVector = new LantariaCartesianValue(horizontalGapValue, verticalGapValue);

                    amplitudeValue = gapVector.ConvertToPolar().Amplitude;

                    return true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            amplitudeValue = float.NaN;

            return false;
        }

        /// <summary>
        /// Every index holds the same baseline constant, so any valid index gives the same result
        /// for a given axis.
        /// </summary>
        public override bool GetBaselineValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                return GetValueFromIndex(index, _horizontalGapBaselineValues, out value);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetValueFromIndex(index, _verticalGapBaselineValues, out value);
            }

            return base.GetBaselineValue(index, dimension, out value);
        }

        /// <summary>
        /// Snapshot copy of the constant baseline list, taken under the read lock.
        /// </summary>
        public override float[] GetBaselineValues(ISeriesDimensionFloat dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _horizontalGapBaselineValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _verticalGapBaselineValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            return base.GetBaselineValues(dimension);
        }

        /// <summary>
        /// Reads the FSD form of the baseline, which is computed from the raw value in the
        /// reference unit and measured rectifier.
        /// </summary>
        public override bool GetBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                return GetValueFromIndex(index, _horizontalGapBaselineFsdValues, out value);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetValueFromIndex(index, _verticalGapBaselineFsdValues, out value);
            }

            return base.GetBaselineFsdValue(index, dimension, out value);
        }

        public override float[] GetBaselineFsdValues(ISeriesDimensionFloat dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _horizontalGapBaselineFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _verticalGapBaselineFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            return base.GetBaselineFsdValues(dimension);
        }

        /// <summary>
        /// Rotation speed is answered with its plain value, because it has no baseline of its own.
        /// Every other non-gap dimension throws NotSupportedException here instead of falling back
        /// to the base class.
        /// </summary>
        public override bool GetBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                return GetHorizontalGapBaselineDeviationValue(index, out value);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetVerticalGapBaselineDeviationValue(index, out value);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // The out float fixes T to float in the generic GetValue, which goes to the base
                // class for rotation speed.
                return GetValue(index, dimension, out value);
            }

            throw new NotSupportedException("Dimension is not supported: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Unlike the single-value version, ElapsedTime is accepted here as well as RotationSpeed.
        /// Both return their plain values through GetValues&lt;float&gt;.
        /// </summary>
        public override float[] GetBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _horizontalGapBaselineDeviationValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _verticalGapBaselineDeviationValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) || dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                return GetValues<float>(dimension);
            }

            throw new NotSupportedException("Dimension is not supported: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Only the two gap dimensions have deviation FSD values. Any other dimension throws, with
        /// no pass-through for speed or time.
        /// </summary>
        public override bool GetBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimensionType, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    // Takes the read lock directly and calls SeriesHelper, which does the same as
                    // the private GetValueFromIndex wrapper.
                    return SeriesHelper.GetValueFromIndex(index, _horizontalGapBaselineDeviationFsdValues, out value);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return SeriesHelper.GetValueFromIndex(index, _verticalGapBaselineDeviationFsdValues, out value);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            throw new NotSupportedException("Dimension is not supported: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Snapshot copies under the read lock; any other dimension throws NotSupportedException.
        /// </summary>
        public override float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _horizontalGapBaselineDeviationFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _verticalGapBaselineDeviationFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            throw new NotSupportedException("Dimension is not supported: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Same as TryGetAmplitude but built from the two deviation lists. It returns NaN and false
        /// unless both axes give a value at the index.
        /// </summary>
        public override bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue)
        {
            try
            {
                Lock.EnterReadLock();
                if (GetHorizontalGapBaselineDeviationValue(index, out var horizontalGapBaselineDeviationValueValue) && GetVerticalGapBaselineDeviationValue(index, out var verticalGapBaselineDeviationValueValue))
                {
                    var horizontalVerticalGapBaselineDeviation = new LantariaCartesianValue(horizontalGapBaselineDeviationValueValue, verticalGapBaselineDeviationValueValue);

                    amplitudeValue = horizontalVerticalGapBaselineDeviation.ConvertToPolar().Amplitude;
                    return true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            amplitudeValue = float.NaN;
            return false;
        }

        /// <summary>
        /// Both axes' baseline lists are passed in so the returned range can be widened to the
        /// other axis' span. Any other dimension throws rather than delegating.
        /// </summary>
        public override bool GetBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap) || dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetNormalizedValueRange(dimension, _horizontalGapBaselineValues, _verticalGapBaselineValues, out minValue, out maxValue);
            }

            throw new NotSupportedException("Dimension is not supported: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Same normalization over the baseline FSD lists.
        /// </summary>
        public override bool GetBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap) || dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetNormalizedValueRange(dimension, _horizontalGapBaselineFsdValues, _verticalGapBaselineFsdValues, out minValue, out maxValue);
            }

            throw new NotSupportedException("Dimension is not supported: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Same normalization over the baseline deviation lists.
        /// </summary>
        public override bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap) || dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetNormalizedValueRange(dimension, _horizontalGapBaselineDeviationValues, _verticalGapBaselineDeviationValues, out minValue, out maxValue);
            }

            throw new NotSupportedException("Dimension is not supported: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Same normalization over the baseline deviation FSD lists.
        /// </summary>
        public override bool GetBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap) || dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetNormalizedValueRange(dimension, _horizontalGapBaselineDeviationFsdValues, _verticalGapBaselineDeviationFsdValues, out minValue, out maxValue);
            }

            throw new NotSupportedException("Dimension is not supported: " + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Stores the displayed gap values at the given index as the baseline. If zero gap is on,
        /// the reference is added back before storing, since rebuilds subtract it again.
        /// </summary>
        public override void SetBaseline(double index)
        {
            try
            {
                Lock.EnterWriteLock();

                // The valid range is 0 to Count-1 inclusive. With 10 items, 0 to 9 pass; 9.5 and
                // -1 are rejected, while a fractional 8.5 passes this check.
                if (index < 0 || index > m_dataItems.Count - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // The manager supplies the baseline definition whose id the new item carries.
                // Without one there is nothing to store against.
                var baselineEntity = m_analysisParameterManager.GetBaselineEntity(m_dataEntity);
                if (baselineEntity == null)
                {
                    throw new InvalidOperationException("Cannot set baseline since baseline definition cannot be determined.");
                }

                var horizontalGapDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
                var verticalGapDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];
                // Reads through GetValue, so the values are in display unit and rectifier and,
                // with ZeroGap on, already offset by the reference. The exception fires when
                // either lookup returns false.
                if (!GetValue(index, horizontalGapDimension, out float horizontalGapValue) || !GetValue(index, verticalGapDimension, out float verticalGapValue))
                {
                    throw new InvalidOperationException("Cannot set baseline since referenced value is not a number.");
                }

                // Copied to a local so the null check and the later use see the same item.
                var dcGapReferenceItem = _dcGapReferenceItem;
                if (ZeroGap && dcGapReferenceItem != null)
                {
                    // Only the display form of the reference is needed, because the values being
                    // corrected are display values. The two FSD outputs are discarded.
                    GetHorizontalAndVerticalDcGapReferenceValues(dcGapReferenceItem, out var horizontalDcGapReference, out _, out var verticalDcGapReference, out _);
                    // Adding the reference back stores the absolute baseline. The baseline rebuild
                    // subtracts the reference again, so with a reference of 100 and a shown gap of
                    // 20, the stored X is 120.
                    horizontalGapValue += horizontalDcGapReference;
                    verticalGapValue += verticalDcGapReference;
                }

                // because the Set method from the API expects to receive the value in the entity rectifier, we do the conversion manually
                var parameterItem = new CartesianPairAnalysisParameterItem(m_dataEntity.Id, baselineEntity.Identifier.DefinitionId, LantariaEnvironment.Instance.Now)
                {
                    XValue = new PhysicalValue(horizontalGapValue, horizontalGapDimension.Unit, true),
                    YValue = new PhysicalValue(verticalGapValue, verticalGapDimension.Unit, true),
                    XRectifier = horizontalGapDimension.Rectifier,
                    YRectifier = verticalGapDimension.Rectifier,
                };

                // The item is stamped with the entity id, the baseline definition id and the
                // current environment time before it goes to the manager. The write lock is held
                // throughout the call.
                m_analysisParameterManager.SetAnalysisParameterItem(parameterItem);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Unlike SetBaseline, this reads the raw cartesian value of the data item, before
        /// GetCalculatedCartesianValue or any zero-gap offset. The stored reference is therefore
        /// the same whether ZeroGap is on or off.
        /// </summary>
        public void SetDcGapReference(double index)
        {
            try
            {
                Lock.EnterWriteLock();

                // Same inclusive 0 to Count-1 bounds rule as SetBaseline.
                if (index < 0 || index > m_dataItems.Count - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                var dcGapReferenceEntity = m_analysisParameterManager.GetDcGapReferenceEntity(m_dataEntity);
                if (dcGapReferenceEntity == null)
                {
                    throw new InvalidOperationException("Cannot set zero gap reference since zero gap reference definition cannot be determined.");
                }

                var horizontalGapDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
                var verticalGapDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];

                // Builds full lists of every item's X and Y just to pick one index through
                // SeriesHelper. The boolean result of the lookup is not checked.
                SeriesHelper.GetValueFromIndex(index, m_dataItems.Select(i => i.Value.CartesianValue.X).ToList(), out float horizontalGapValue);
                SeriesHelper.GetValueFromIndex(index, m_dataItems.Select(i => i.Value.CartesianValue.Y).ToList(), out float verticalGapValue);

                // Converts from the measured rectifier to the display unit and rectifier. This
                // matches the unit and rectifiers written into the parameter item below.
                horizontalGapValue = horizontalGapDimension.ConvertValue(horizontalGapValue, m_dataEntity.MeasuredDataRectifier);
                verticalGapValue = verticalGapDimension.ConvertValue(verticalGapValue, m_dataEntity.MeasuredDataRectifier);

                var parameterItem = new CartesianPairAnalysisParameterItem(m_dataEntity.Id, dcGapReferenceEntity.Identifier.DefinitionId, LantariaEnvironment.Instance.Now)
                {
                    XValue = new PhysicalValue(horizontalGapValue, horizontalGapDimension.Unit, true),
                    YValue = new PhysicalValue(verticalGapValue, verticalGapDimension.Unit, true),
                    XRectifier = horizontalGapDimension.Rectifier,
                    YRectifier = verticalGapDimension.Rectifier,
                };

                m_analysisParameterManager.SetAnalysisParameterItem(parameterItem);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// An empty series reports OutOfRange with a NaN index. For a gap reference dimension, the
        /// cursor value is cast to float and located in that axis' display list. Any other
        /// dimension is resolved by the base class.
        /// </summary>
        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            if (PointCount == 0)
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
            {
                return SeriesHelper.GetIndexFromArray((float)cursorDataPointValues.CursorValueForReferenceDimension, _horizontalGapValues, out index);
            }

            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return SeriesHelper.GetIndexFromArray((float)cursorDataPointValues.CursorValueForReferenceDimension, _verticalGapValues, out index);
            }

            return base.GetIndex(cursorDataPointValues, out index);
        }

        public override double SeriesLoad => SERIE_LOAD;

        public override double SeriesOverhead => SERIE_OVERHEAD;

        /// <summary>
        /// For gap dimensions the range is normalized against the other axis, so a plot of X
        /// against Y keeps equal spans. As in GetValue, T must be float.
        /// </summary>
        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap) || dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetNormalizedValueRange(dimension, _horizontalGapValues, _verticalGapValues, out minValue, out maxValue);
            }

            return base.GetValueRange(dimension, out minValue, out maxValue);
        }

        /// <summary>
        /// Same normalization applied to the FSD lists.
        /// </summary>
        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap) || dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                return GetNormalizedValueRange(dimension, _horizontalGapFsdValues, _verticalGapFsdValues, out minValue, out maxValue);
            }

            return base.GetValueRangeFsd(dimension, out minValue, out maxValue);
        }

        /// <summary>
        /// The index is only range-checked against the horizontal display list, because the
        /// reference is one pair for the whole series. The result is false for a bad index, a
        /// missing measured rectifier or no reference item.
        /// </summary>
        public bool GetDcGapReference(double index, out float dcGapReferenceX, out float dcGapReferenceY)
        {
            dcGapReferenceX = float.NaN;
            dcGapReferenceY = float.NaN;

            if (index < 0 || index > _horizontalGapValues.Count - 1 || m_dataEntity?.MeasuredDataRectifier == null)
            {
                return false;
            }

            try
            {
                Lock.EnterReadLock();

                if (TryGetDcGapReference(out dcGapReferenceX, out dcGapReferenceY))
                {
                    var horizontalGap = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
                    var verticalGap = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];

                    // TryGetDcGapReference returns values in the reference unit and the measured
                    // rectifier. Only the unit is converted to the dimension's unit here; the
                    // rectifier stays the measured one.
                    dcGapReferenceX = horizontalGap.Unit.ConvertFromReference(dcGapReferenceX);
                    dcGapReferenceY = verticalGap.Unit.ConvertFromReference(dcGapReferenceY);

                    return true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            return false;
        }

        /// <summary>
        /// Same result as the indexed overload without the bounds and rectifier checks. It takes no
        /// lock of its own; TryGetDcGapReference locks internally.
        /// </summary>
        public bool GetDcGapReference(out float dcGapReferenceX, out float dcGapReferenceY)
        {
            var horizontalGap = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
            var verticalGap = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];

            if (TryGetDcGapReference(out dcGapReferenceX, out dcGapReferenceY))
            {
                dcGapReferenceX = horizontalGap.Unit.ConvertFromReference(dcGapReferenceX);
                dcGapReferenceY = verticalGap.Unit.ConvertFromReference(dcGapReferenceY);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the four gap value lists without notification before the base class rebuilds
        /// its own values, all under one write lock.
        /// </summary>
        protected override void InitializeAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                InitializeGapValues(notify: false);

                base.InitializeAllValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Runs the base parameter loading first and then reloads the DC gap reference item. Gap
        /// values are not rebuilt here.
        /// </summary>
        protected override void InitializeAnalysisParameterItems()
        {
            Lock.EnterWriteLock();
            try
            {
                base.InitializeAnalysisParameterItems();
                InitializeDcGapReferenceItem();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Reloads the reference item, whose availability may have changed. Points and baseline are
        /// recomputed only while ZeroGap is on, since otherwise no offset is applied. The reference
        /// event is raised in both cases.
        /// </summary>
        protected override void HandleAnalysisParameterSupportChanged()
        {
            base.HandleAnalysisParameterSupportChanged();

            InitializeDcGapReferenceItem();

            if (ZeroGap)
            {
                InitializeGapValues(notify: true);
                InitializeGapBaselineValues();
            }

            NotifyDcGapReferenceDataChanged();
        }
        
        /// <summary>
        /// Dropping the reference under the write lock means later rebuilds apply no offset even if
        /// ZeroGap stays true.
        /// </summary>
        protected override void ClearAllAnalysisParameterItems()
        {
            Lock.EnterWriteLock();
            try
            {
                base.ClearAllAnalysisParameterItems();
                _dcGapReferenceItem = null;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Empties all twelve lists but keeps the list instances, so later inserts by
        /// HandleItemAdded start from index 0.
        /// </summary>
        protected override void ClearAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                base.ClearAllValues();
                _horizontalGapValues.Clear();
                _horizontalGapFsdValues.Clear();
                _horizontalGapBaselineValues.Clear();
                _horizontalGapBaselineFsdValues.Clear();
                _horizontalGapBaselineDeviationValues.Clear();
                _horizontalGapBaselineDeviationFsdValues.Clear();

                _verticalGapValues.Clear();
                _verticalGapFsdValues.Clear();
                _verticalGapBaselineValues.Clear();
                _verticalGapBaselineFsdValues.Clear();
                _verticalGapBaselineDeviationValues.Clear();
                _verticalGapBaselineDeviationFsdValues.Clear();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Only an item whose configuration node is this entity replaces the stored reference. The
        /// as-cast turns an item of another type into null, which switches the offset off.
        /// </summary>
        protected override void HandleDcGapReferenceItemChanged(IAnalysisParameterItem dcGapReferenceItem)
        {
            // in case of the dc gap reference item referring to a specific component
            // and not the entire data item
            if (!dcGapReferenceItem.ConfigurationNodeId.Equals(m_dataEntity.Id))
            {
                return;
            }

            _dcGapReferenceItem = dcGapReferenceItem as CartesianPairAnalysisParameterItem;

            // Values depend on the reference only while ZeroGap is on. With it off, only listeners
            // are told that the reference changed.
            if (ZeroGap)
            {
                InitializeGapValues(notify: true);
                InitializeGapBaselineValues();
            }

            NotifyDcGapReferenceDataChanged();
        }

        /// <summary>
        /// A change in unit, rectifier or similar settings of a gap dimension invalidates both the
        /// converted display values and the baseline constants. They are rebuilt silently before
        /// the base handler runs.
        /// </summary>
        protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap) || seriesDimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
            {
                InitializeGapValues(notify: false);
                InitializeGapBaselineValues();
            }

            base.HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        /// <summary>
        /// m_dataItems must already contain the new items, because they are read by position.
        /// Indexes have to come in ascending order. With 3 existing entries and new indexes 3 and
        /// 4, inserting 4 first would throw, since List.Insert accepts at most Count.
        /// </summary>
        protected override void HandleItemAdded(IEnumerable<int> indexes)
        {
            var horizontalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
            var verticalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];

            // NaN is stored at the new indexes when there is no baseline item or an amplitude
            // cannot be read.
            var baselineHorizontalGapValueEntityRectifier = float.NaN;
            var baselineHorizontalGapFsdValueEntityRectifier = float.NaN;
            var baselineVerticalGapValueEntityRectifier = float.NaN;
            var baselineVerticalGapFsdValueEntityRectifier = float.NaN;

            if (m_baselineItem != null)
            {
                // Zero offsets leave the baseline unchanged when ZeroGap is off or no reference
                // item exists.
                var baselineXValue = 0f;
                var baselineXValueEntityRectifier = 0f;
                var baselineYValue = 0f;
                var baselineYValueEntityRectifier = 0f;

                var dcGapReferenceItem = _dcGapReferenceItem;
                if (ZeroGap && dcGapReferenceItem != null)
                {
                    GetHorizontalAndVerticalDcGapReferenceValues(dcGapReferenceItem, out baselineXValue, out baselineXValueEntityRectifier, out baselineYValue, out baselineYValueEntityRectifier);
                }

                // The display baseline minus the display reference. A baseline X of 120 with a
                // reference of 100 stores 20 at each new index.
                if (m_baselineItem.TryGetXAmplitude(horizontalGapDimension.Unit, horizontalGapDimension.Rectifier, out var baselineXDisplayRectifierValue))
                {
                    baselineHorizontalGapValueEntityRectifier = baselineXDisplayRectifierValue - baselineXValue;
                }

                // The FSD baseline is taken raw, in the reference unit and measured rectifier. The
                // raw reference is subtracted before conversion, so both terms are in the same
                // scale.
                if (m_baselineItem.TryGetXAmplitude(horizontalGapDimension.Unit.ReferenceUnit, m_dataEntity.MeasuredDataRectifier, out var baselineXEntityRectifierValue))
                {
                    baselineHorizontalGapFsdValueEntityRectifier = horizontalGapDimension.ComputeFsdValueFromRawValue(baselineXEntityRectifierValue - baselineXValueEntityRectifier);
                }

                if (m_baselineItem.TryGetYAmplitude(verticalGapDimension.Unit, verticalGapDimension.Rectifier, out var baselineYDisplayRectifierValue))
                {
                    baselineVerticalGapValueEntityRectifier = baselineYDisplayRectifierValue - baselineYValue;
                }

                if (m_baselineItem.TryGetYAmplitude(verticalGapDimension.Unit.ReferenceUnit, m_dataEntity.MeasuredDataRectifier, out var baselineYEntityRectifierValue))
                {
                    baselineVerticalGapFsdValueEntityRectifier = verticalGapDimension.ComputeFsdValueFromRawValue(baselineYEntityRectifierValue - baselineYValueEntityRectifier);
                }
            }

            foreach (var index in indexes)
            {
                var data = m_dataItems.Values[index];
                // Applies the zero-gap offset here when ZeroGap is on and a reference exists.
                var cartesianValue = GetHorizontalVerticalCartesianValue(data, ZeroGap);

                var horizontalGapValue = horizontalGapDimension.ConvertValue(cartesianValue.X, m_dataEntity.MeasuredDataRectifier);
                var verticalGapValue = verticalGapDimension.ConvertValue(cartesianValue.Y, m_dataEntity.MeasuredDataRectifier);

                _horizontalGapValues.Insert(index, horizontalGapValue);
                _verticalGapValues.Insert(index, verticalGapValue);

                // FSD is computed from the raw calculated value, not from the converted display
                // value.
                _verticalGapFsdValues.Insert(index, verticalGapDimension.ComputeFsdValueFromRawValue(cartesianValue.Y));
                _horizontalGapFsdValues.Insert(index, horizontalGapDimension.ComputeFsdValueFromRawValue(cartesianValue.X));

                // The baseline constants computed once above are inserted at every new index.
                _horizontalGapBaselineValues.Insert(index, baselineHorizontalGapValueEntityRectifier);
                _horizontalGapBaselineFsdValues.Insert(index, baselineHorizontalGapFsdValueEntityRectifier);
                _verticalGapBaselineValues.Insert(index, baselineVerticalGapValueEntityRectifier);
                _verticalGapBaselineFsdValues.Insert(index, baselineVerticalGapFsdValueEntityRectifier);

                // Deviation entries come from the inherited helper after the value and baseline
                // lists are already extended at this index.
                AddBaselineDeviationValues(index, horizontalGapDimension, _horizontalGapBaselineDeviationValues, _horizontalGapBaselineDeviationFsdValues);
                AddBaselineDeviationValues(index, verticalGapDimension, _verticalGapBaselineDeviationValues, _verticalGapBaselineDeviationFsdValues);
            }
        }

        /// <summary>
        /// Removing in descending order keeps the remaining indexes valid. Removing 2 and then 5 in
        /// ascending order would actually remove the entry that started at 6.
        /// </summary>
        protected override void HandleItemRemoved(IEnumerable<int> indexes)
        {
            foreach (var index in indexes.OrderByDescending(i => i))
            {
                _verticalGapValues.RemoveAt(index);
                _verticalGapFsdValues.RemoveAt(index);

                _verticalGapBaselineValues.RemoveAt(index);
                _verticalGapBaselineFsdValues.RemoveAt(index);

                _horizontalGapValues.RemoveAt(index);
                _horizontalGapFsdValues.RemoveAt(index);

                _horizontalGapBaselineValues.RemoveAt(index);
                _horizontalGapBaselineFsdValues.RemoveAt(index);

                _horizontalGapBaselineDeviationValues.RemoveAt(index);
                _horizontalGapBaselineDeviationFsdValues.RemoveAt(index);

                _verticalGapBaselineDeviationValues.RemoveAt(index);
                _verticalGapBaselineDeviationFsdValues.RemoveAt(index);
            }
        }

        /// <summary>
        /// Clears all twelve lists without taking the lock here, unlike ClearAllValues.
        /// </summary>
        protected override void HandleItemsCleared()
        {
            _verticalGapValues.Clear();
            _verticalGapFsdValues.Clear();

            _verticalGapBaselineValues.Clear();
            _verticalGapBaselineFsdValues.Clear();

            _horizontalGapValues.Clear();
            _horizontalGapFsdValues.Clear();

            _horizontalGapBaselineValues.Clear();
            _horizontalGapBaselineFsdValues.Clear();

            _horizontalGapBaselineDeviationValues.Clear();
            _horizontalGapBaselineDeviationFsdValues.Clear();

            _verticalGapBaselineDeviationValues.Clear();
            _verticalGapBaselineDeviationFsdValues.Clear();
        }

        /// <summary>
        /// Recomputes display, FSD and deviation entries in place. The baseline lists stay as they
        /// are, because their constant does not depend on any data item.
        /// </summary>
        protected override void HandleItemUpdated(IEnumerable<int> indexes)
        {
            var horizontalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
            var verticalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];

            foreach (var index in indexes)
            {
                var data = m_dataItems.Values[index];
                // The offset follows the current ZeroGap state, so updated points match the ones
                // rebuilt or inserted elsewhere.
                var cartesianValue = GetHorizontalVerticalCartesianValue(data, ZeroGap);

                var horizontalGapValue = horizontalGapDimension.ConvertValue(cartesianValue.X, m_dataEntity.MeasuredDataRectifier);
                var verticalGapValue = verticalGapDimension.ConvertValue(cartesianValue.Y, m_dataEntity.MeasuredDataRectifier);

                _horizontalGapValues[index] = horizontalGapValue;
                _verticalGapValues[index] = verticalGapValue;

                _horizontalGapFsdValues[index] = horizontalGapDimension.ComputeFsdValueFromRawValue(cartesianValue.X);
                _verticalGapFsdValues[index] = verticalGapDimension.ComputeFsdValueFromRawValue(cartesianValue.Y);

                UpdateBaselineDeviationValue(index, horizontalGapDimension, _horizontalGapBaselineDeviationValues, _horizontalGapBaselineDeviationFsdValues);
                UpdateBaselineDeviationValue(index, verticalGapDimension, _verticalGapBaselineDeviationValues, _verticalGapBaselineDeviationFsdValues);
            }
        }

        /// <summary>
        /// The base baseline state is set first, then the gap baseline constants are recomputed
        /// from it.
        /// </summary>
        protected override void InitializeBaselineValues()
        {
            base.InitializeBaselineValues();
            InitializeGapBaselineValues();
        }

        /// <summary>
        /// Replaces the base implementation without calling it. Each axis' deviation lists are
        /// reassigned through the inherited helper's out parameters.
        /// </summary>
        protected override void InitializeBaselineDeviationValues()
        {
            InitializeHorizontalGapBaselineDeviationValues();
            InitializeVerticalGapBaselineDeviationValues();
        }

        /// <summary>
        /// A null from the manager casts to null without error. An item of another type throws
        /// InvalidCastException, which is logged and leaves the field null.
        /// </summary>
        private void InitializeDcGapReferenceItem()
        {
            Lock.EnterWriteLock();
            try
            {
                _dcGapReferenceItem = (CartesianPairAnalysisParameterItem)m_analysisParameterManager.GetDcGapReferenceItem(m_dataEntity);
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Could not initialize zero gap reference item");
                _dcGapReferenceItem = null;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Replaces the four baseline lists with new instances, each filled with one constant per
        /// data item. The dimensions are read before the write lock is taken.
        /// </summary>
        private void InitializeGapBaselineValues()
        {
            var horizontalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
            var verticalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];

            Lock.EnterWriteLock();
            try
            {
                _horizontalGapBaselineValues = new List<float>(m_dataItems.Count);
                _horizontalGapBaselineFsdValues = new List<float>(m_dataItems.Count);
                _verticalGapBaselineValues = new List<float>(m_dataItems.Count);
                _verticalGapBaselineFsdValues = new List<float>(m_dataItems.Count);

                var baselineHorizontalGapValueEntityRectifier = float.NaN;
                var baselineHorizontalGapFsdValueEntityRectifier = float.NaN;
                var baselineVerticalGapValueEntityRectifier = float.NaN;
                var baselineVerticalGapFsdValueEntityRectifier = float.NaN;

                if (m_baselineItem != null)
                {
                    var baselineXValue = 0f;
                    var baselineXValueEntityRectifier = 0f;
                    var baselineYValue = 0f;
                    var baselineYValueEntityRectifier = 0f;

                    // Reads the field directly under the write lock, which also keeps
                    // ClearAllAnalysisParameterItems from nulling it part way through.
                    if (ZeroGap && _dcGapReferenceItem != null)
                    {
                        GetHorizontalAndVerticalDcGapReferenceValues(_dcGapReferenceItem, out baselineXValue, out baselineXValueEntityRectifier, out baselineYValue, out baselineYValueEntityRectifier);
                    }

                    if (m_baselineItem.TryGetXAmplitude(horizontalGapDimension.Unit, horizontalGapDimension.Rectifier, out var baselineXDisplayRectifierValue))
                    {
                        baselineHorizontalGapValueEntityRectifier = baselineXDisplayRectifierValue - baselineXValue;
                    }

                    if (m_baselineItem.TryGetXAmplitude(horizontalGapDimension.Unit.ReferenceUnit, m_dataEntity.MeasuredDataRectifier, out var baselineXEntityRectifierValue))
                    {
                        baselineHorizontalGapFsdValueEntityRectifier = horizontalGapDimension.ComputeFsdValueFromRawValue(baselineXEntityRectifierValue - baselineXValueEntityRectifier);
                    }

                    if (m_baselineItem.TryGetYAmplitude(verticalGapDimension.Unit, verticalGapDimension.Rectifier, out var baselineYDisplayRectifierValue))
                    {
                        baselineVerticalGapValueEntityRectifier = baselineYDisplayRectifierValue - baselineYValue;
                    }

                    if (m_baselineItem.TryGetYAmplitude(verticalGapDimension.Unit.ReferenceUnit, m_dataEntity.MeasuredDataRectifier, out var baselineYEntityRectifierValue))
                    {
                        baselineVerticalGapFsdValueEntityRectifier = verticalGapDimension.ComputeFsdValueFromRawValue(baselineYEntityRectifierValue - baselineYValueEntityRectifier);
                    }
                }

                // Every entry of a list receives the same value, once for each data item, which
                // keeps the baseline lists the same length as the value lists.
                for (var i = 0; i < m_dataItems.Count; i++)
                {
                    _horizontalGapBaselineValues.Add(baselineHorizontalGapValueEntityRectifier);
                    _horizontalGapBaselineFsdValues.Add(baselineHorizontalGapFsdValueEntityRectifier);
                    _verticalGapBaselineValues.Add(baselineVerticalGapValueEntityRectifier);
                    _verticalGapBaselineFsdValues.Add(baselineVerticalGapFsdValueEntityRectifier);
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private void InitializeVerticalGapBaselineDeviationValues()
        {
            var verticalGapDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];
            InitializeBaselineDeviationValues(verticalGapDimension, out _verticalGapBaselineDeviationValues, out _verticalGapBaselineDeviationFsdValues);
        }

        private void InitializeHorizontalGapBaselineDeviationValues()
        {
            var horizontalGapDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
            InitializeBaselineDeviationValues(horizontalGapDimension, out _horizontalGapBaselineDeviationValues, out _horizontalGapBaselineDeviationFsdValues);
        }

        /// <summary>
        /// Replaces the four value lists with new instances built from every data item in order.
        /// Arrays handed out earlier by GetValues are copies and stay unchanged.
        /// </summary>
        private void InitializeGapValues(bool notify)
        {
            var horizontalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
            var verticalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];

            Lock.EnterWriteLock();

            try
            {
                _horizontalGapValues = new List<float>(m_dataItems.Count);
                _horizontalGapFsdValues = new List<float>(m_dataItems.Count);
                _verticalGapValues = new List<float>(m_dataItems.Count);
                _verticalGapFsdValues = new List<float>(m_dataItems.Count);

                foreach (var data in m_dataItems.Values)
                {
                    var cartesianValue = GetHorizontalVerticalCartesianValue(data, ZeroGap);

                    var horizontalGapValue = horizontalGapDimension.ConvertValue(cartesianValue.X, m_dataEntity.MeasuredDataRectifier);
                    var verticalGapValue = verticalGapDimension.ConvertValue(cartesianValue.Y, m_dataEntity.MeasuredDataRectifier);

                    _horizontalGapValues.Add(horizontalGapValue);
                    _verticalGapValues.Add(verticalGapValue);

                    _horizontalGapFsdValues.Add(horizontalGapDimension.ComputeFsdValueFromRawValue(cartesianValue.X));
                    _verticalGapFsdValues.Add(verticalGapDimension.ComputeFsdValueFromRawValue(cartesianValue.Y));
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            // Notifications are raised after the write lock is released, so listeners never run
            // while this method holds it.
            if (notify)
            {
                NotifyAllPointsUpdated();
                NotifySeriesModified();
            }
        }

        /// <summary>
        /// Returns the reference in the reference unit. Each axis is converted to the entity's
        /// measured rectifier when the item has a rectifier. The only false result is when there is
        /// no item, and it leaves both outputs NaN.
        /// </summary>
        private bool TryGetDcGapReference(out float dcGapReferenceX, out float dcGapReferenceY)
        {
            dcGapReferenceX = float.NaN;
            dcGapReferenceY = float.NaN;

            try
            {
                Lock.EnterReadLock();

                var dcGapReferenceItem = _dcGapReferenceItem;
                if (dcGapReferenceItem == null)
                {
                    return false;
                }

                // The reference value is converted to the reference unit first, then to the
                // measured rectifier when the item has one.
                dcGapReferenceX = dcGapReferenceItem.XValue.ConvertToReference().Value;
                if (dcGapReferenceItem.XRectifier != null)
                {
                    dcGapReferenceX = dcGapReferenceItem.XRectifier.ConvertTo(m_dataEntity.MeasuredDataRectifier, dcGapReferenceX);
                }

                dcGapReferenceY = dcGapReferenceItem.YValue.ConvertToReference().Value;
                if (dcGapReferenceItem.YRectifier != null)
                {
                    dcGapReferenceY = dcGapReferenceItem.YRectifier.ConvertTo(m_dataEntity.MeasuredDataRectifier, dcGapReferenceY);
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            return true;
        }

        /// <summary>
        /// Computes the zero-gap reference in two forms for each axis. The first is display unit
        /// and rectifier, which is subtracted from the display baseline. The second is a raw value
        /// in the reference unit and measured rectifier, which is subtracted from the raw
        /// baseline before its FSD is computed. If either axis amplitude cannot be obtained, both
        /// axes of that form become NaN.
        /// </summary>
        private void GetHorizontalAndVerticalDcGapReferenceValues(CartesianPairAnalysisParameterItem dcGapReferenceItem, out float horizontalDcGapReference, out float horizontalFsdDcGapReference, out float verticalDcGapReference, out float verticalFsdDcGapReference)
        {
            // Callers check for null before calling, so this guards only against misuse.
            if (dcGapReferenceItem == null)
            {
                throw new ArgumentNullException(nameof(dcGapReferenceItem));
            }

            var horizontalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.HorizontalGap];
            var verticalGapDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.VerticalGap];

            LantariaCartesianValue dcGapReferenceCartesianEntityRectifierValue;
            // The display form is built from amplitudes in the display unit and rectifier. Both
            // axes must succeed or both become NaN.
            if (dcGapReferenceItem.TryGetXAmplitude(horizontalGapDimension.Unit, horizontalGapDimension.Rectifier, out var dcGapReferenceXAmplitude) && dcGapReferenceItem.TryGetYAmplitude(verticalGapDimension.Unit, verticalGapDimension.Rectifier, out var dcGapReferenceYAmplitude))
            {
                // Passing the amplitudes through the same GetCalculatedCartesianValue used for
                // data points, with zero offsets, makes the reference follow the same transform as
                // the points it offsets.
                dcGapReferenceCartesianEntityRectifierValue = m_dataEntity.GetCalculatedCartesianValue(dcGapReferenceXAmplitude, dcGapReferenceYAmplitude, 0, 0);
            }
            else
            {
                dcGapReferenceCartesianEntityRectifierValue = new LantariaCartesianValue(float.NaN, float.NaN);
            }

            LantariaCartesianValue dcGapReferenceCartesianGapFsdValue;
            // The raw form uses the reference unit with each gap's own measured rectifier. This
            // matches the raw baseline amplitudes subtracted from it.
            if (dcGapReferenceItem.TryGetXAmplitude(horizontalGapDimension.Unit.ReferenceUnit, m_dataEntity.XGap.MeasuredDataRectifier, out var dcGapReferenceXAmplitudeFsd) && dcGapReferenceItem.TryGetYAmplitude(verticalGapDimension.Unit.ReferenceUnit, m_dataEntity.YGap.MeasuredDataRectifier, out var dcGapReferenceYAmplitudeFsd))
            {
                dcGapReferenceCartesianGapFsdValue = m_dataEntity.GetCalculatedCartesianValue(dcGapReferenceXAmplitudeFsd, dcGapReferenceYAmplitudeFsd, 0, 0);
            }
            else
            {
                dcGapReferenceCartesianGapFsdValue = new LantariaCartesianValue(float.NaN, float.NaN);
            }

            horizontalDcGapReference = dcGapReferenceCartesianEntityRectifierValue.X;
            horizontalFsdDcGapReference = dcGapReferenceCartesianGapFsdValue.X;

            verticalDcGapReference = dcGapReferenceCartesianEntityRectifierValue.Y;
            verticalFsdDcGapReference = dcGapReferenceCartesianGapFsdValue.Y;
        }

        /// <summary>
        /// The upgradeable read lock lets the rebuild methods take the write lock inside. Only one
        /// thread at a time can hold an upgradeable read lock.
        /// </summary>
        private void HandleZeroGapChanged()
        {
            try
            {
                Lock.EnterUpgradeableReadLock();

                // Without a reference item, toggling ZeroGap changes nothing in the values, so
                // nothing is rebuilt and no events are raised.
                if (_dcGapReferenceItem == null)
                {
                    return;
                }

                // Rebuilds values, then baselines, then deviations, so the deviation lists are
                // produced after the lists for values and baseline are current.
                InitializeGapValues(notify: true);
                InitializeBaselineValues();
                InitializeBaselineDeviationValues();
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }

            // Both events are raised after the lock is released.
            NotifyDcGapReferenceDataChanged();
            NotifyBaselineDataChanged();
        }

        private bool GetHorizontalGapValue(double index, out float value)
        {
            return GetValueFromIndex(index, _horizontalGapValues, out value);
        }

        private bool GetVerticalGapValue(double index, out float value)
        {
            return GetValueFromIndex(index, _verticalGapValues, out value);
        }

        private bool GetHorizontalGapBaselineDeviationValue(double index, out float value)
        {
            return GetValueFromIndex(index, _horizontalGapBaselineDeviationValues, out value);
        }

        private bool GetVerticalGapBaselineDeviationValue(double index, out float value)
        {
            return GetValueFromIndex(index, _verticalGapBaselineDeviationValues, out value);
        }

        /// <summary>
        /// Wraps SeriesHelper.GetValueFromIndex in the read lock. SeriesHelper decides what a
        /// double index means and when the lookup fails.
        /// </summary>
        private bool GetValueFromIndex(double index, IList<float> values, out float value)
        {
            try
            {
                Lock.EnterReadLock();

                return SeriesHelper.GetValueFromIndex(index, values, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// The offsets stay zero unless zeroGap is true and a reference item exists. They are then
        /// in the reference unit and measured rectifier, the same form as the raw item values.
        /// </summary>
        private LantariaCartesianValue GetHorizontalVerticalCartesianValue(ILantariaVectorDataItem dataItem, bool zeroGap)
        {
            var horizontalDcGapReference = 0f;
            var verticalDcGapReference = 0f;

            try
            {
                Lock.EnterReadLock();

                // TryGetDcGapReference sets both outputs to NaN before failing. Resetting them to
                // 0 keeps a missing reference from turning every point into NaN.
                if (zeroGap && !TryGetDcGapReference(out horizontalDcGapReference, out verticalDcGapReference))
                {
                    horizontalDcGapReference = 0;
                    verticalDcGapReference = 0;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            LantariaCartesianValue cartesianValue = dataItem.CartesianValue;

            // The entity combines the raw X and Y with the offsets. The result feeds both the
            // display conversion and the FSD computation.
            return m_dataEntity.GetCalculatedCartesianValue(cartesianValue.X, cartesianValue.Y, horizontalDcGapReference, verticalDcGapReference);
        }

        /// <summary>
        /// Returns the min and max of the requested axis, widened so its span matches the other
        /// axis when that one is wider. The result is false with no data items or for a non-gap
        /// dimension. T must be float for the casts to succeed.
        /// </summary>
        private bool GetNormalizedValueRange<T>(ISeriesDimension dimension, IEnumerable<float> horizontalValues, IEnumerable<float> verticalValues, out T minValue, out T maxValue)
        {
            try
            {
                Lock.EnterReadLock();

                minValue = default(T);
                maxValue = default(T);

                // Returns early so that Min and Max never run on empty lists.
                if (m_dataItems.Count == 0)
                {
                    return false;
                }

                var maxHorizontalValue = horizontalValues.Max();
                var minHorizontalValue = horizontalValues.Min();
                var minVerticalValue = verticalValues.Min();
                var maxVerticalValue = verticalValues.Max();

                // Positive means the horizontal span is wider. With horizontal 0..10 and vertical
                // 0..4, the difference is 10 - 4 = 6; a vertical request becomes -3..7 and a
                // horizontal request stays 0..10.
                var difference = maxHorizontalValue - minHorizontalValue - (maxVerticalValue - minVerticalValue);

                if (dimension.DimensionType.Equals(SeriesDimensionType.HorizontalGap))
                {
                    if (difference < 0)
                    {
                        // Subtracting the negated half-difference widens the range. With
                        // horizontal 2..6 and vertical 0..10, the difference is -6, so the
                        // horizontal range becomes -1..9, a span of 10.
                        minHorizontalValue -= -(difference / 2f);
                        maxHorizontalValue += -(difference / 2f);
                    }

                    // ReSharper disable once RedundantCast
                    minValue = (T)(object)minHorizontalValue;
                    // ReSharper disable once RedundantCast
                    maxValue = (T)(object)maxHorizontalValue;

                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.VerticalGap))
                {
                    // Widens the vertical range symmetrically by half the surplus span of the
                    // horizontal axis.
                    if (difference > 0)
                    {
                        minVerticalValue -= difference / 2f;
                        maxVerticalValue += difference / 2f;
                    }

                    // ReSharper disable once RedundantCast
                    minValue = (T)(object)minVerticalValue;
                    // ReSharper disable once RedundantCast
                    maxValue = (T)(object)maxVerticalValue;

                    return true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            return false;
        }

        private void NotifyDcGapReferenceDataChanged()
        {
            // The null-conditional call means raising the event with no subscribers does nothing.
            DcGapReferenceDataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
