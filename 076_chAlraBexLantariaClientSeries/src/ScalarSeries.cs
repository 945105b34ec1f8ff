/*
 * Exposes scalar data items as a static series and keeps two amplitude baseline-deviation lists
 * beside them, one of plain values and one of Fsd values, addressed by the same index as the data
 * items. The add, update, remove and clear callbacks edit both lists together, and the read
 * accessors copy or index them under the read lock. Baseline-deviation queries for Amplitude use
 * these lists, while dimensions without a deviation fall back to the ordinary value accessors.
 * SetBaseline reads the amplitude at an index and stores it as the baseline analysis parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Binds the generic base to the plain scalar entity, item and parameter types.
    /// </summary>
    public class ScalarSeries : ScalarSeries<IScalarDataEntity, ILantariaScalarDataItem, ScalarAnalysisParameterItem>
    {
        public ScalarSeries(IScalarDataEntity dataEntity,
                            IDataEntitySeriesDataIdentifier identifier,
                            ISeriesDataProvider dataProvider,
                            ISeriesDataItemCollection dataItemCollection,
                            IAnalysisParameterManager analysisParameterManager,
                            StateItemCollection machineUnitStateItemCollection = null)
            : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection)
        {
            SetDefaultDecimalPlaces();

            // Data items and derived values are built under the write lock so no reader sees them
            // half-built.
            using (new EnterWriteLockSlimSafe(Lock))
            {
                InitializeDataItemsAndValues();
            }
        }
    }

    /// <summary>
    /// The constructor only forwards to StaticDataSeries, so the deviation lists stay null until
    /// InitializeAmplitudeBaselineDeviationValues assigns them.
    /// </summary>
    public abstract class ScalarSeries<TDe, TI, TAp> : StaticDataSeries<TDe, TI, TAp>, IScalarSeries
      where TDe : class, IScalarDataEntity
      where TI : class, ILantariaScalarDataItem
      where TAp : ScalarAnalysisParameterItem
    {
        /// <summary>
        /// Each scalar series counts a fixed load of 1 and overhead of 10, independent of the
        /// entity.
        /// </summary>
        private const int SERIES_LOAD = 1;
        private const int SERIES_OVERHEAD = 10;

        /// <summary>
        /// One deviation value per data item index, assigned through out parameters at
        /// initialization and then edited in place.
        /// </summary>
        private List<float> m_amplitudeBaselineDeviationValues;
        /// <summary>
        /// Every add, update, remove and clear touches this list and the one above at the same
        /// index.
        /// </summary>
        private List<float> m_amplitudeBaselineDeviationFsdValues;

        protected ScalarSeries(TDe dataEntity, IDataEntitySeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, IAnalysisParameterManager analysisParameterManager, StateItemCollection machineUnitStateItemCollection = null) : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection)
        {

        }

        public override double SeriesLoad { get { return SERIES_LOAD; } }

        public override double SeriesOverhead { get { return SERIES_OVERHEAD; } }

        #region BaselineDeviation
        public override bool GetBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value)
        {
            // Amplitude reads the stored deviation at the index, RotationSpeed and Angle return
            // their plain value, and any other dimension throws; baseDimension is not consulted.
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return GetAmplitudeBaselineDeviationValue(index, out value);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // RotationSpeed has no BaselineDeviation, therefore return simply the normal GetValue
                return GetValue(index, dimension, out value);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Angle))
            {
                // Angle has no BaselineDeviation, therefore return simply the normal GetValue
                return GetValue(index, dimension, out value);
            }

            throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
        }

        public override float[] GetBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    // ToArray copies the list under the read lock, so the caller gets a snapshot
                    // that later item changes cannot alter.
                    return m_amplitudeBaselineDeviationValues.ToArray();
                }
            }

            // Here the plain-value fallbacks are RotationSpeed and ElapsedTime; any other
            // dimension throws.
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // RotationSpeed has no BaselineDeviation, therefore return simply the normal GetValues
                return GetValues<float>(dimension);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                // ElapsedTime has no BaselineDeviation, therefore return simply the normal GetValues
                return GetValues<float>(dimension);
            }

            throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
        }

        public override bool GetBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimensionType, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    // SeriesHelper resolves the double index against the Fsd list, and its bool
                    // result is returned as is.
                    return SeriesHelper.GetValueFromIndex(index, m_amplitudeBaselineDeviationFsdValues, out value);
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // RotationSpeed has no Fsd, therefore return simply the normal GetFsdValue
                return GetFsdValue(index, dimension, out value);
            }

            throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
        }

        public override float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    return m_amplitudeBaselineDeviationFsdValues.ToArray();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // RotationSpeed has no Fsd, therefore return simply the normal GetFsdValues
                return GetFsdValues(dimension);
            }

            throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
        }

        public override bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue)
        {
            // baseDimension is ignored; the index is read from the amplitude deviation list, as in
            // GetBaselineDeviationValue.
            return GetAmplitudeBaselineDeviationValue(index, out amplitudeValue);
        }

        #endregion

        #region FixedScaleValues

        /// <summary>
        /// Returns the range of baseline deviation values when the dimension is Amplitude.
        /// </summary>
        public override bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    // NaN entries are dropped first because Min would otherwise return NaN.
                    // Example: [NaN, 2.5, -1.0] gives min -1.0 and max 2.5.
                    var baselineDeviationValues = m_amplitudeBaselineDeviationValues.Where(v => !float.IsNaN(v)).ToArray();
                    // An empty or all-NaN list returns false with NaN outs, which also keeps Min
                    // and Max from throwing on an empty sequence.
                    if (baselineDeviationValues.Length == 0)
                    {
                        minValue = float.NaN;
                        maxValue = float.NaN;
                        return false;
                    }
                    minValue = baselineDeviationValues.Min();
                    maxValue = baselineDeviationValues.Max();
                    return true;
                }
            }

            throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
        }

        public override bool GetBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    // Same NaN filtering and empty handling as the plain range, applied to the Fsd
                    // list.
                    var baselineDeviationFsds = m_amplitudeBaselineDeviationFsdValues.Where(v => !float.IsNaN(v)).ToArray();
                    if (baselineDeviationFsds.Length == 0)
                    {
                        minValue = float.NaN;
                        maxValue = float.NaN;
                        return false;
                    }
                    minValue = baselineDeviationFsds.Min();
                    maxValue = baselineDeviationFsds.Max();
                    return true;
                }
            }
            throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
        }
        #endregion

        public override void SetBaseline(double index)
        {
            try
            {
                Lock.EnterWriteLock();

                // The double index is checked against the data item count: with 3 items, 0 to 2.0
                // pass, while 2.5 or -0.1 throw.
                if (index < 0 || index > m_dataItems.Count - 1) throw new ArgumentOutOfRangeException();

                // The manager supplies the baseline entity for this data entity; without one there
                // is nowhere to store the value.
                IAnalysisParameterEntity baseEntity = m_analysisParameterManager.GetBaselineEntity(m_dataEntity);
                if (baseEntity == null) throw new InvalidOperationException("Not possible to set baseline.");

                var amplitude = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
                float amplitudeValue;
                // The amplitude at the index becomes the baseline, and a failed read aborts before
                // anything is stored.
                if (GetValue(index, amplitude, out amplitudeValue) == false) throw new InvalidOperationException("Amplitude value could not be read.");

                // The new item is keyed by the data entity id and the baseline definition id,
                // stamped with the environment's current time, and carries the amplitude
                // dimension's unit and rectifier.
                var baselineValue = new ScalarAnalysisParameterItem(m_dataEntity.Id, baseEntity.Identifier.DefinitionId, LantariaEnvironment.Instance.Now)
                {
                    Value = new PhysicalValue(amplitudeValue, amplitude.Unit, true),
                    Rectifier = amplitude.Rectifier
                };
                // The analysis parameter manager stores the item; everything here runs inside the
                // write lock, which finally releases even when a step throws.
                m_analysisParameterManager.SetAnalysisParameterItem(baselineValue);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        protected override void ClearAllValues()
        {
            using (new EnterWriteLockSlimSafe(Lock))
            {
                // Base values are cleared first and then both deviation lists, all inside one
                // write lock so readers never see one cleared without the others.
                base.ClearAllValues();

                m_amplitudeBaselineDeviationValues.Clear();
                m_amplitudeBaselineDeviationFsdValues.Clear();
            }
        }

        protected override void HandleItemAdded(IEnumerable<int> indexes)
        {
            // The amplitude dimension is fetched once and passed with both lists to
            // AddBaselineDeviationValues for each index.
            var amplitude = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];

            // Update baseline deviation values in order
            foreach (var index in indexes)
            {
                AddBaselineDeviationValues(index, amplitude, m_amplitudeBaselineDeviationValues, m_amplitudeBaselineDeviationFsdValues);
            }
        }

        protected override void HandleItemRemoved(IEnumerable<int> indexes)
        {
            // Update properties in reverse indexes order to avoid index issues
            foreach (var index in indexes.OrderByDescending(i => i))
            {
                // Both lists lose the same index, so they stay paired. Example: removing {1, 3}
                // from five entries deletes 3 and then 1, so the original entries at 1 and 3 go;
                // ascending order would delete 1 and then the entry that was originally at 4.
                m_amplitudeBaselineDeviationValues.RemoveAt(index);
                m_amplitudeBaselineDeviationFsdValues.RemoveAt(index);
            }
        }

        protected override void HandleItemsCleared()
        {
            // Both lists are emptied together when the item collection is cleared.
            m_amplitudeBaselineDeviationValues.Clear();
            m_amplitudeBaselineDeviationFsdValues.Clear();
        }

        protected override void HandleItemUpdated(IEnumerable<int> indexes)
        {
            var amplitude = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];

            // Update baseline deviation values in order
            foreach (var index in indexes)
            {
                // Each updated index is passed with the amplitude dimension and both lists to
                // UpdateBaselineDeviationValue.
                UpdateBaselineDeviationValue(index, amplitude, m_amplitudeBaselineDeviationValues, m_amplitudeBaselineDeviationFsdValues);
            }
        }

        protected override void InitializeBaselineDeviationValues()
        {
            // Only amplitude keeps deviation lists; the other dimensions use the fallbacks above.
            InitializeAmplitudeBaselineDeviationValues();
        }

        #region BaseDimension.Amplitude

        private void InitializeAmplitudeBaselineDeviationValues()
        {
            var amplitude = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
            // Both lists are created through out parameters, and the fields are null until this
            // runs.
            InitializeBaselineDeviationValues(amplitude, out m_amplitudeBaselineDeviationValues, out m_amplitudeBaselineDeviationFsdValues);
        }

        private bool GetAmplitudeBaselineDeviationValue(double index, out float value)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // Shared by GetBaselineDeviationValue and TryGetBaselineDeviationAmplitude; the
                // int index of the latter is converted to double here.
                return SeriesHelper.GetValueFromIndex(index, m_amplitudeBaselineDeviationValues, out value);
            }
        }

        #endregion
    }
}
