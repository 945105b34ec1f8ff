/*
 * Extends the static data series with a frequency dimension for frequency-line data. Next to the
 * base amplitude data it keeps eight float lists, each value list paired with an Fsd list, for
 * frequency, frequency baseline, frequency baseline deviation and amplitude baseline deviation.
 * These lists run parallel to m_dataItems, with one entry per point at the same index, and the
 * item handlers insert, update, remove or clear entries so that alignment holds. Most getters
 * answer Frequency from these lists and pass other dimensions to the base class. The deviation
 * getters accept only Amplitude, Frequency and RotationSpeed. Reads and writes go through the
 * shared Lock, and several paths enter it again while already holding it.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Persistance.Definitions;

#endregion Using directives

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class FrequencyLineSeries
        : StaticDataSeries<IFrequencyLineDataEntity, ILantariaFrequencyLineDataItem, FrequencyLineAnalysisParameterItem>, IFrequencyLineSeries
    {
        #region Fields

        private const int SERIE_LOAD = 2; //Storage and display this series need 2x storage than other series
        /// <summary>
        /// Returned unchanged by SeriesOverhead. Nothing in this class does arithmetic with it.
        /// </summary>
        private const double SERIE_OVERHEAD = 10;

        //Baseline deviation
        private List<float> m_amplitudeBaselineDeviationValues;

        /// <summary>
        /// Fsd counterpart of the amplitude deviation list. Every add, remove, clear and rebuild in
        /// this class changes both lists together.
        /// </summary>
        private List<float> m_amplitudeBaselineDeviationFsdValues;

        //SeriesDimensionType.Frequency
        private List<float> m_frequencyValues;

        /// <summary>
        /// Item handlers fill this from the raw item frequency through ComputeFsdValueFromRawValue.
        /// m_frequencyValues instead holds the same frequency converted with ConvertValue into the
        /// dimension's unit.
        /// </summary>
        private List<float> m_frequencyFsdValues;

        //SeriesDimensionType.FrequencyBaseline
        private List<float> m_frequencyBaselineValues;

        /// <summary>
        /// Both baseline lists hold one baseline value repeated per point. They are kept at point
        /// length so that an index lookup works the same way as for the other lists.
        /// </summary>
        private List<float> m_frequencyBaselineFsdValues;

        //SeriesDimensionType.FrequencyBaselineDeviation
        private List<float> m_frequencyBaselineDeviationValues;

        /// <summary>
        /// Filled together with m_frequencyBaselineDeviationValues by the base deviation helpers:
        /// the InitializeBaselineDeviationValues overload, AddBaselineDeviationValues and
        /// UpdateBaselineDeviationValue.
        /// </summary>
        private List<float> m_frequencyBaselineDeviationFsdValues;

        #endregion Fields

        #region Constructors & Destructor

        /// <summary>
        /// The Frequency dimension is registered and decimal places are set before the data is
        /// filled. The frequency initializers and item handlers read that dimension through
        /// SeriesDimensions[SeriesDimensionType.Frequency], so it must exist first.
        /// </summary>
        public FrequencyLineSeries(IFrequencyLineDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier,
            ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection,
            IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
            : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, stateItemCollection)
        {
            #region Dimension position

            float minFrequencyFullDisplayValue;
            float maxFrequencyFullDisplayValues;
            // The data entity supplies the minimum and maximum full display frequencies. They
            // become the FloatRange of the new Frequency dimension.
            m_dataEntity.GetMinMaxFrequencyFullDispayValues(out minFrequencyFullDisplayValue, out maxFrequencyFullDisplayValues);

            //Init dimensions
            SeriesDimensionFloat frequencySeriesDimension = new SeriesDimensionFloat(SeriesDimensionType.Frequency, this,
                m_dataEntity.FrequencyPhysicalQuantity, m_dataEntity.FrequencyPhysicalQuantity.DefaultUnit,
                new FloatRange(minFrequencyFullDisplayValue, maxFrequencyFullDisplayValues));

            //Add dimensions
            SeriesDimensions.Add(SeriesDimensionType.Frequency, frequencySeriesDimension);

            //Set decimal places
            SetDefaultDecimalPlaces();

            // The lists are filled under the write lock so that no reader sees them half built.
            // The initializers in this class also take the write lock themselves, so any of them
            // reached from here enters it a second time on the same thread.
            Lock.EnterWriteLock();
            try
            {
                //Fill data and members
                InitializeDataItemsAndValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
            #endregion Dimension position
        }

        #endregion Constructors & Destructor

        #region Members

        #region SeriesDimensionType.FrequencyBaseline

        /// <summary>
        /// Returns null when no baseline item is set, or when the helper cannot read a frequency
        /// baseline from it. Otherwise it returns the helper's value, and no unit conversion is
        /// applied here.
        /// </summary>
        public MeasuredPhysicalValue RawFrequencyBaselineValue
        {
            get
            {
                MeasuredPhysicalValue frequencyBaseline;
                if (m_baselineItem != null && FrequencyLineSeriesHelper.TryGetFrequencyBaselineRawValues(m_baselineItem, out frequencyBaseline))
                {
                    return frequencyBaseline;
                }
                return null;
            }
        }

        /// <summary>
        /// Each of these private readers holds the read lock for a single lookup.
        /// SeriesHelper.GetValueFromIndex resolves the double index against one list, and its bool
        /// result is returned unchanged.
        /// </summary>
        private bool GetFrequency(double index, out float value)
        {
            try
            {
                Lock.EnterReadLock();
                return SeriesHelper.GetValueFromIndex(index, m_frequencyValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetFrequencyFsd(double index, out float value)
        {
            try
            {
                Lock.EnterReadLock();
                return SeriesHelper.GetValueFromIndex(index, m_frequencyFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetFrequencyBaseline(double index, out float value)
        {
            try
            {
                Lock.EnterReadLock();
                return SeriesHelper.GetValueFromIndex(index, m_frequencyBaselineValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetFrequencyBaselineFsd(double index, out float value)
        {
            try
            {
                Lock.EnterReadLock();
                return SeriesHelper.GetValueFromIndex(index, m_frequencyBaselineFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// TryGetBaselineDeviationAmplitude also uses this reader, which makes it the source of
        /// values that BaselineSeriesExtensions scans for the minimum and maximum.
        /// </summary>
        private bool GetAmplitudeBaselineDeviationValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, m_amplitudeBaselineDeviationValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion SeriesDimensionType.FrequencyBaseline

        #region IDataSeries Members

        /// <summary>
        /// Only Frequency is answered here. The float is boxed and then unboxed to T, so T must be
        /// exactly float or the cast throws InvalidCastException. Amplitude and all other
        /// dimensions go to the base class.
        /// </summary>
        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                float dimensionValue;
                bool result = GetFrequency(index, out dimensionValue);
                value = (T)((object)dimensionValue);
                return result;
            }
            return base.GetValue<T>(index, dimension, out value);
        }

        /// <summary>
        /// Copies the list under the read lock, so later inserts or removals do not change the
        /// returned array. As in GetValue, T must be float.
        /// </summary>
        public override T[] GetValues<T>(ISeriesDimension dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                try
                {
                    return m_frequencyValues.Select(v => (T)((object)v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                return base.GetValues<T>(dimension);
            }
        }

        /// <summary>
        /// Frequency reads m_frequencyFsdValues. Other dimensions are delegated to the base class.
        /// </summary>
        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return GetFrequencyFsd(index, out fsdValue);
            }
            return base.GetFsdValue(index, dimension, out fsdValue);
        }

        /// <summary>
        /// Returns a copy taken under the read lock. It has as many entries as m_frequencyFsdValues
        /// held at that moment.
        /// </summary>
        public override float[] GetFsdValues(ISeriesDimension dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                try
                {
                    return m_frequencyFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                return base.GetFsdValues(dimension);
            }
        }

        /// <summary>
        /// For Frequency the value comes from the repeated baseline list. Every other dimension is
        /// handled by the base class.
        /// </summary>
        public override bool GetBaselineValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return GetFrequencyBaseline(index, out value);
            }
            return base.GetBaselineValue(index, dimension, out value);
        }

        /// <summary>
        /// The array copy is made under the read lock so its length matches the point count at that
        /// moment.
        /// </summary>
        public override float[] GetBaselineValues(ISeriesDimensionFloat dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                try
                {
                    return m_frequencyBaselineValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                return base.GetBaselineValues(dimension);
            }
        }

        /// <summary>
        /// Same dispatch as GetBaselineValue, reading the Fsd baseline list.
        /// </summary>
        public override bool GetBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return GetFrequencyBaselineFsd(index, out value);
            }
            return base.GetBaselineFsdValue(index, dimension, out value);
        }

        /// <summary>
        /// Copies the Fsd baseline list under the read lock. Other dimensions go to the base class.
        /// </summary>
        public override float[] GetBaselineFsdValues(ISeriesDimensionFloat dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                try
                {
                    return m_frequencyBaselineFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                return base.GetBaselineFsdValues(dimension);
            }
        }

        /// <summary>
        /// Amplitude and Frequency read their stored deviation lists. RotationSpeed returns the
        /// plain value of that dimension through GetValue rather than a deviation. No branch reads
        /// baseDimension, and any other dimension throws NotSupportedException with the dimension
        /// name.
        /// </summary>
        public override bool GetBaselineDeviationValue(double index, ISeriesDimensionFloat dimension,
            ISeriesDimension baseDimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return GetAmplitudeBaselineDeviationValue(index, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                // The result is kept in a local so the read lock is released before returning,
                // including when the lookup fails.
                Lock.EnterReadLock();
                bool valueFromIndex;
                try
                {
                    valueFromIndex = SeriesHelper.GetValueFromIndex(index, m_frequencyBaselineDeviationValues, out value);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
                return valueFromIndex;
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return GetValue(index, dimension, out value);
            }
            throw new NotSupportedException(string.Format(
                Resources.FrequencyLineSeries_D85E50BD_85E4_47c2_9EA3_0582FEE819A2_ArgumentOutOfRange,
                dimension.DimensionType.Name));
        }

        /// <summary>
        /// Array form of GetBaselineDeviationValue with the same dimension rules. Each branch
        /// returns a copy made under the read lock.
        /// </summary>
        public override float[] GetBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();
                try
                {
                    return m_amplitudeBaselineDeviationValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                try
                {
                    return m_frequencyBaselineDeviationValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // GetValues<float> returns the ordinary RotationSpeed values of the series, not
                // deviations.
                return GetValues<float>(dimension);
            }
            throw new NotSupportedException(string.Format(
                Resources.FrequencyLineSeries_D85E50BD_85E4_47c2_9EA3_0582FEE819A2_ArgumentOutOfRange2,
                dimension.DimensionType.Name));
        }

        /// <summary>
        /// Same dispatch as GetBaselineDeviationValue, reading the Fsd lists. The RotationSpeed
        /// branch returns the ordinary Fsd value of that dimension.
        /// </summary>
        public override bool GetBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimensionType, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();
                bool valueFromIndex;
                try
                {
                    valueFromIndex = SeriesHelper.GetValueFromIndex(index, m_amplitudeBaselineDeviationFsdValues, out value);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
                return valueFromIndex;
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                bool valueFromIndex;
                try
                {
                    valueFromIndex = SeriesHelper.GetValueFromIndex(index, m_frequencyBaselineDeviationFsdValues, out value);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
                return valueFromIndex;
            }
            //Maybe unintuitive behavior (can be an order value..)
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return GetFsdValue(index, dimension, out value);
            }
            throw new NotSupportedException(string.Format(Resources.FrequencyLine_CA70F70D_4D4C_4473_9B1D_98A79569D90A_ArgumentOutOfRange,
                dimension.DimensionType.Name));
        }

        /// <summary>
        /// Array form of GetBaselineDeviationFsdValue. Amplitude and Frequency are copied under the
        /// read lock, RotationSpeed falls back to GetFsdValues, and anything else throws.
        /// </summary>
        public override float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();
                try
                {
                    return m_amplitudeBaselineDeviationFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                try
                {
                    return m_frequencyBaselineDeviationFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return GetFsdValues(dimension);
            }
            throw new NotSupportedException(string.Format(
                Resources.FrequencyLine_4C42B626_DF0F_460d_A25A_9026C84ED753_ArgumentOutOfRange,
                dimension.DimensionType.Name));
        }

        /// <summary>
        /// The base dimension is not used. The stored amplitude deviation for the point is
        /// returned, and the int index goes through the same lookup as fractional indexes.
        /// </summary>
        public override bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue)
        {
            return GetAmplitudeBaselineDeviationValue(index, out amplitudeValue);
        }

        /// <summary>
        /// The empty check uses m_dataItems.Count, which equals the list length while the lists
        /// stay parallel. Unlike the deviation ranges, NaN entries are not filtered here.
        /// </summary>
        public override bool GetBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                try
                {
                    Lock.EnterReadLock();
                    // Min and Max on an empty sequence would throw InvalidOperationException.
                    // Instead, both outputs are set to NaN and false is returned.
                    if (m_dataItems.Count == 0)
                    {
                        minValue = float.NaN;
                        maxValue = float.NaN;
                        return false;
                    }
                    minValue = m_frequencyBaselineValues.Min();
                    maxValue = m_frequencyBaselineValues.Max();
                    return true;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                return base.GetBaselineValueRange(dimension, out minValue, out maxValue);
            }
        }

        /// <summary>
        /// Same logic as GetBaselineValueRange, applied to the Fsd baseline list.
        /// </summary>
        public override bool GetBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                try
                {
                    Lock.EnterReadLock();
                    if (m_dataItems.Count == 0)
                    {
                        minValue = float.NaN;
                        maxValue = float.NaN;
                        return false;
                    }
                    minValue = m_frequencyBaselineFsdValues.Min();
                    maxValue = m_frequencyBaselineFsdValues.Max();
                    return true;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                return base.GetBaselineValueRangeFsd(dimension, out minValue, out maxValue);
            }
        }

        /// <summary>
        /// NaN entries are dropped before taking the minimum and maximum. Deviations [NaN, 2.5, -1]
        /// give minValue -1 and maxValue 2.5, while a list holding only NaN gives NaN, NaN and
        /// false.
        /// </summary>
        public override bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            float[] data;
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();
                    // The filtered array is a private copy built inside the lock. The minimum and
                    // maximum are computed on it after the lock is released.
                    data = m_amplitudeBaselineDeviationValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                try
                {
                    Lock.EnterReadLock();
                    data = m_frequencyBaselineDeviationValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                throw new NotSupportedException(string.Format(
                    Resources.FrequencyLine_78992AC4_A70A_4c25_8144_28C23C8E80D5_ArgumentOutOfRange, dimension.DimensionType.Name));
            }

            // An empty array at this point means there were no points or only NaN deviations.
            // Either way, Min would throw on it.
            if (data.Length == 0)
            {
                minValue = float.NaN;
                maxValue = float.NaN;
                return false;
            }
            minValue = data.Min();
            maxValue = data.Max();
            return true;
        }

        /// <summary>
        /// Fsd version of GetBaselineDeviationValueRange, with the same NaN filtering and the same
        /// exception for dimensions other than Amplitude and Frequency.
        /// </summary>
        public override bool GetBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            float[] data;
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();
                    data = m_amplitudeBaselineDeviationFsdValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                try
                {
                    Lock.EnterReadLock();
                    data = m_frequencyBaselineDeviationFsdValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                throw new NotSupportedException(string.Format(
                    Resources.FrequencyLine_0D1D7FD8_1B12_449f_9683_410B51F6947F_ArgumentOutOfRange, dimension.DimensionType.Name));
            }

            if (data.Length == 0)
            {
                minValue = float.NaN;
                maxValue = float.NaN;
                return false;
            }
            minValue = data.Min();
            maxValue = data.Max();
            return true;
        }

        /// <summary>
        /// Reads the amplitude and frequency at the index in their dimensions' current units and
        /// rectifiers. It passes them to the analysis parameter manager as a new
        /// FrequencyLineAnalysisParameterItem, stamped with LantariaEnvironment's current time.
        /// This method does not touch the baseline lists.
        /// </summary>
        public override void SetBaseline(double index)
        {
            try
            {
                Lock.EnterWriteLock();

                #region check

                // The index may be fractional but must lie between the first and last point. With
                // 5 items, 0, 3.7 and 4 pass, while -0.1 and 4.5 throw.
                if (index < 0 || index > m_dataItems.Count - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                //Check if baseline entity exists for this dataEntity
                IAnalysisParameterEntity analysisParameterEntity = m_analysisParameterManager.GetBaselineEntity(m_dataEntity);
                // The baseline entity supplies the definition id for the new item. Without it, the
                // call fails before any value is read.
                if (analysisParameterEntity == null)
                {
                    throw new InvalidOperationException(Resources.StaticDataSeries_SetBaseline_This_series_has_no_baseline_entity_object);
                }

                #endregion check

                ISeriesDimensionFloat amplitudeSeriesDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
                ISeriesDimensionFloat frequencySeriesDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
                float amplitudeValue;
                float frequencyValue;
                // Both reads run while the write lock is held. For Frequency, GetFrequency then
                // enters the read lock on the same thread.
                if (!GetValue(index, amplitudeSeriesDimension, out amplitudeValue) ||
                    !GetValue(index, frequencySeriesDimension, out frequencyValue))
                {
                    throw new InvalidOperationException(Resources.FrequencyLineSeries_SetBaseline_Failed_to_get_amplitude_or_frequency_at_given_index);
                }
                FrequencyLineAnalysisParameterItem newItem = new FrequencyLineAnalysisParameterItem(m_dataEntity.Id,
                                                                                                    analysisParameterEntity.Identifier.DefinitionId,
                                                                                                    LantariaEnvironment.Instance.Now)
                {
                    AmplitudeValue = new PhysicalValue(amplitudeValue, amplitudeSeriesDimension.Unit, true),
                    FrequencyValue = new PhysicalValue(frequencyValue, frequencySeriesDimension.Unit, true),
                    AmplitudeRectifier = amplitudeSeriesDimension.Rectifier,
                    FrequencyRectifier = frequencySeriesDimension.Rectifier
                };
                // The new item is handed over while the write lock is still held, and the finally
                // block releases it even if this call throws.
                m_analysisParameterManager.SetAnalysisParameterItem(newItem);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion IDataSeries Members

        #region ISeries Members

        /// <summary>
        /// An empty series returns OutOfRange with a NaN index before the cursor is inspected. For
        /// Frequency the cursor value is unboxed to float, so it must hold a boxed float. A boxed
        /// double throws InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            if (PointCount == 0)
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }
            if (!cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return base.GetIndex(cursorDataPointValues, out index);
            }
            return GetIndexFromFrequency((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
        }

        public override double SeriesLoad
        {
            get { return SERIE_LOAD; }
        }

        public override double SeriesOverhead
        {
            get { return SERIE_OVERHEAD; }
        }

        #endregion ISeries Members

        #region IStaticDataSeries Members

        /// <summary>
        /// The empty check runs before the dimension dispatch, so an empty series returns false
        /// with default outputs for every dimension. base.GetValueRange runs while this read lock
        /// is held. Frequency results are boxed to T, so T must be float.
        /// </summary>
        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            try
            {
                Lock.EnterReadLock();
                if (m_dataItems.Count == 0)
                {
                    minValue = default;
                    maxValue = default;
                    return false;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    minValue = (T)((object)m_frequencyValues.Min());
                    maxValue = (T)((object)m_frequencyValues.Max());
                    return true;
                }
                return base.GetValueRange<T>(dimension, out minValue, out maxValue);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion IStaticDataSeries Members

        #region Private Methods

        /// <summary>
        /// Base data and all eight lists are cleared under one write lock. A reader therefore never
        /// sees the base data emptied while the frequency lists still hold entries.
        /// </summary>
        protected override void ClearAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                base.ClearAllValues();
                m_frequencyValues.Clear();
                m_frequencyFsdValues.Clear();
                m_frequencyBaselineValues.Clear();
                m_frequencyBaselineFsdValues.Clear();
                m_frequencyBaselineDeviationValues.Clear();
                m_frequencyBaselineDeviationFsdValues.Clear();
                m_amplitudeBaselineDeviationValues.Clear();
                m_amplitudeBaselineDeviationFsdValues.Clear();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Frequency values are built before base.InitializeAllValues runs, so m_frequencyValues is
        /// already filled during the base initialization. InitializeFrequencyValues enters the
        /// write lock again while this method holds it.
        /// </summary>
        protected override void InitializeAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                InitializeFrequencyValues();
                base.InitializeAllValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// A change to the Frequency dimension rebuilds the frequency values and the frequency
        /// baseline lists with the dimension's new settings. The base handler then runs for every
        /// dimension, including Frequency.
        /// </summary>
        protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            //Frequency changed, reinit all values
            if ((seriesDimension).DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                InitializeFrequencyValues();
                InitializeFrequencyBaselineValues();
            }
            base.HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        /// <summary>
        /// Each index refers to the already updated m_dataItems and is inserted at that position in
        /// every list. List.Insert throws when the index exceeds the current list length, so within
        /// a batch a higher index fits only after the lower ones before it are in place.
        /// </summary>
        protected override void HandleItemAdded(IEnumerable<int> indexes)
        {
            ISeriesDimensionFloat amplitudeSeriesDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
            SeriesDimensionFloat frequencySeriesDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];

            // The baseline frequency and its Fsd value are computed once for the whole batch. With
            // no baseline item, both stay NaN for the new points.
            float frequencyBaseline = float.NaN;
            float frequencyBaselineFsd = float.NaN;
            if (m_baselineItem != null)
            {
                m_baselineItem.TryGetFrequency(frequencySeriesDimension.Unit, out frequencyBaseline);
                float rawFrequencyBaseline;
                // The Fsd baseline comes from the frequency in the unit's ReferenceUnit. This
                // matches the point Fsd values below, which are also computed from the unconverted
                // item frequency.
                if (m_baselineItem.TryGetFrequency(frequencySeriesDimension.Unit.ReferenceUnit, out rawFrequencyBaseline))
                {
                    frequencyBaselineFsd = frequencySeriesDimension.ComputeFsdValueFromRawValue(rawFrequencyBaseline);
                }
            }
            foreach (int index in indexes)
            {
                AddBaselineDeviationValues(index, amplitudeSeriesDimension, m_amplitudeBaselineDeviationValues,
                    m_amplitudeBaselineDeviationFsdValues);
                //Process changes
                ILantariaFrequencyLineDataItem needItem = m_dataItems.Values[index];
                float frequencyValue = frequencySeriesDimension.ConvertValue(needItem.Value.Frequency, null);
                float frequencyFsdValue = frequencySeriesDimension.ComputeFsdValueFromRawValue(needItem.Value.Frequency);
                m_frequencyValues.Insert(index, frequencyValue);
                m_frequencyFsdValues.Insert(index, frequencyFsdValue);

                m_frequencyBaselineValues.Insert(index, frequencyBaseline);
                m_frequencyBaselineFsdValues.Insert(index, frequencyBaselineFsd);
                // The frequency deviation is added after the frequency and baseline entries for
                // this index have been inserted.
                AddBaselineDeviationValues(index, frequencySeriesDimension, m_frequencyBaselineDeviationValues,
                    m_frequencyBaselineDeviationFsdValues);
            }
        }

        /// <summary>
        /// Removing from the highest index down keeps lower indexes valid. For {1, 3}, removing 1
        /// first would shift the old point 3 to position 2, and RemoveAt(3) would then hit a
        /// different point.
        /// </summary>
        protected override void HandleItemRemoved(IEnumerable<int> indexes)
        {
            //Descending loop
            foreach (int index in indexes.OrderByDescending(i => i))
            {
                //Remove all base data
                m_frequencyValues.RemoveAt(index);
                m_frequencyFsdValues.RemoveAt(index);

                m_frequencyBaselineValues.RemoveAt(index);
                m_frequencyBaselineFsdValues.RemoveAt(index);
                m_amplitudeBaselineDeviationValues.RemoveAt(index);
                m_amplitudeBaselineDeviationFsdValues.RemoveAt(index);
                m_frequencyBaselineDeviationValues.RemoveAt(index);
                m_frequencyBaselineDeviationFsdValues.RemoveAt(index);
            }
        }

        /// <summary>
        /// Empties only the eight lists of this class and takes no lock here.
        /// </summary>
        protected override void HandleItemsCleared()
        {
            m_frequencyValues.Clear();
            m_frequencyFsdValues.Clear();

            m_frequencyBaselineValues.Clear();
            m_frequencyBaselineFsdValues.Clear();
            m_amplitudeBaselineDeviationValues.Clear();
            m_amplitudeBaselineDeviationFsdValues.Clear();
            m_frequencyBaselineDeviationValues.Clear();
            m_frequencyBaselineDeviationFsdValues.Clear();
        }

        /// <summary>
        /// Entries are overwritten in place, so list lengths do not change. The baseline lists are
        /// left as they are because their values come from the baseline item, not from the updated
        /// data item.
        /// </summary>
        protected override void HandleItemUpdated(IEnumerable<int> indexes)
        {
            ISeriesDimensionFloat amplitudeSeriesDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
            SeriesDimensionFloat frequencySeriesDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];

            foreach (int index in indexes)
            {
                UpdateBaselineDeviationValue(index, amplitudeSeriesDimension, m_amplitudeBaselineDeviationValues,
                    m_amplitudeBaselineDeviationFsdValues);
                //Process changes
                ILantariaFrequencyLineDataItem needItem = m_dataItems.Values[index];
                float frequencyValue = frequencySeriesDimension.ConvertValue(needItem.Value.Frequency, null);
                float frequencyFsdValue = frequencySeriesDimension.ComputeFsdValueFromRawValue(needItem.Value.Frequency);
                m_frequencyValues[index] = frequencyValue;
                m_frequencyFsdValues[index] = frequencyFsdValue;
                UpdateBaselineDeviationValue(index, frequencySeriesDimension, m_frequencyBaselineDeviationValues,
                    m_frequencyBaselineDeviationFsdValues);
            }
        }

        /// <summary>
        /// Base baseline values are initialized first, and then the frequency baseline lists are
        /// rebuilt from m_baselineItem.
        /// </summary>
        protected override void InitializeBaselineValues()
        {
            //Init base values
            base.InitializeBaselineValues();
            //Init frequency values
            InitializeFrequencyBaselineValues();
        }

        /// <summary>
        /// The base version of this method is not called. Both deviation list pairs are rebuilt
        /// through the base overload that takes a dimension and two out lists.
        /// </summary>
        protected override void InitializeBaselineDeviationValues()
        {
            //Init amplitude deviation values
            InitializeAmplitudeBaselineDeviationValues();
            //Init frequency deviation values
            InitializeFrequencyBaselineDeviationValues();
        }

        #region SeriesDimensionType.Frequency

        /// <summary>
        /// The helper assigns new lists to both fields through out parameters, replacing the old
        /// lists rather than clearing them. Array copies handed out earlier are not affected.
        /// </summary>
        private void InitializeFrequencyValues()
        {
            try
            {
                Lock.EnterWriteLock();

                FrequencyLineSeriesHelper.InitializeFrequencyValues(m_dataEntity, m_dataItems.Values,
                    (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency], out m_frequencyValues,
                    out m_frequencyFsdValues);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion SeriesDimensionType.Frequency

        #region SeriesDimensionType.FrequencyBaseline

        private void InitializeFrequencyBaselineValues()
        {
            //Clear data for points are going to fill
            try
            {
                Lock.EnterWriteLock();
                ISeriesDimensionFloat frequencySeriesDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
                float defaultValue;
                float defaultFsdValue;
                FrequencyLineSeriesHelper.GetFrequencyBaselineValues(m_dataEntity, m_baselineItem, frequencySeriesDimension, out defaultValue,
                    out defaultFsdValue);
                // Both lists receive PointCount copies of a single default value. For example, 4
                // points with a baseline of 50 give [50, 50, 50, 50].
                int pointCount = PointCount;
                m_frequencyBaselineValues = Enumerable.Repeat(defaultValue, pointCount).ToList();
                m_frequencyBaselineFsdValues = Enumerable.Repeat(defaultFsdValue, pointCount).ToList();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion SeriesDimensionType.FrequencyBaseline

        #region SeriesDimensionType.BaselineDeviation

        /// <summary>
        /// Rebuilds the amplitude deviation pair from the Amplitude dimension, replacing both
        /// fields through out parameters.
        /// </summary>
        private void InitializeAmplitudeBaselineDeviationValues()
        {
            //Clear data for points are going to fill
            ISeriesDimensionFloat amplitudeSeriesDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
            InitializeBaselineDeviationValues(amplitudeSeriesDimension, out m_amplitudeBaselineDeviationValues, out m_amplitudeBaselineDeviationFsdValues);
        }

        /// <summary>
        /// Same as the amplitude version, but using the Frequency dimension and the frequency
        /// deviation fields.
        /// </summary>
        private void InitializeFrequencyBaselineDeviationValues()
        {
            //Clear data for points are going to fill
            ISeriesDimensionFloat frequencySeriesDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
            InitializeBaselineDeviationValues(frequencySeriesDimension, out m_frequencyBaselineDeviationValues, out m_frequencyBaselineDeviationFsdValues);
        }

        #endregion SeriesDimensionType.BaselineDeviation

        #region Index - Value Conversion

        /// <summary>
        /// Turns a cursor frequency into a possibly fractional index. It searches an array snapshot
        /// of m_frequencyValues taken under the read lock and returns the IndexMode from
        /// SeriesHelper.GetIndexFromArray.
        /// </summary>
        private IndexMode GetIndexFromFrequency(float value, out double index)
        {
            try
            {
                Lock.EnterReadLock();
                return SeriesHelper.GetIndexFromArray(value, m_frequencyValues.ToArray(), out index);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion Index - Value Conversion

        #endregion Private Methods

        #endregion Members
    }
}
