/*
 * Keeps phase and baseline-deviation data for one vector data entity, next to the amplitude data
 * held by the base series, and answers per-index, whole-series and min/max queries on it. Eight
 * float lists run parallel to m_dataItems: phase, phase baseline, and amplitude and phase baseline
 * deviation, each paired with an FSD list computed against the phase dimension's full display
 * range. The Initialize methods rebuild these lists in bulk, and the HandleItemAdded,
 * HandleItemRemoved and HandleItemUpdated overrides keep them in step one index at a time. Most
 * reads and rebuilds go through the shared Lock. SetBaseline and SetSlowRoll store the vector at
 * an index as a new analysis parameter item; slow-roll changes are read back into _slowRollItem
 * and announced through SlowRollDataChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Series
{
   /// <summary>
   /// Records a Vector to allow navigation through the data and securing the consistency of data fetching in GUI.
   /// </summary>
   public sealed class VectorSeries : StaticDataSeries<IVectorDataEntity,
      ILantariaVectorDataItem,
      VectorAnalysisParameterItem>, IVectorSeries, ITimeNavigableSeries, IFixedLimitsAlarmSeries, IElapsedTimeSeries, IRingSectorAcceptanceRegionAlarmSeries, ISlowRollSeries
   {
      /// <summary>
      /// Fixed figures reported through SeriesLoad and SeriesOverhead.
      /// </summary>
      private const int SERIE_LOAD = 2;
      private const int SERIE_OVERHEAD = 10;
      /// <summary>
      /// The eight lists below each hold one entry per data item, at the same position as in
      /// m_dataItems. They stay null until the Initialize methods assign them, and only those
      /// methods replace the list instances.
      /// </summary>
      private List<float> _amplitudeBaselineDeviationValues;
      private List<float> _amplitudeBaselineDeviationFsdValues;
      private List<float> _phaseValues;
      private List<float> _phaseFsdValues;
      private List<float> _phaseBaselineValues;
      private List<float> _phaseBaselineFsdValues;
      private List<float> _phaseBaselineDeviationValues;
      private List<float> _phaseBaselineDeviationFsdValues;
      /// <summary>
      /// The slow-roll item for this entity, or null when none is set or the stored item is not a
      /// VectorAnalysisParameterItem. Changes to it are announced through SlowRollDataChanged.
      /// </summary>
      private VectorAnalysisParameterItem _slowRollItem;
      private readonly VectorSeriesConfiguration _vectorSeriesConfiguration;
      public event EventHandler<ISlowRollSeries, EventArgs> SlowRollDataChanged;

      public MeasuredPhysicalValue RawPhaseBaselineValue
      {
         get
         {
            // Returns null when there is no baseline item, or when the helper cannot extract a raw
            // phase from it.
            if (m_baselineItem == null || !VectorSeriesHelper.TryGetPhaseBaselineRawValues(m_baselineItem, out var phaseBaseline))
            {
               return null;
            }
            return phaseBaseline;
         }
      }


      public VectorSeriesConfiguration VectorSeriesConfiguration
      {
         get { return _vectorSeriesConfiguration; }
      }

      public override double SeriesLoad
      {
         get { return SERIE_LOAD; }
      }

      public override double SeriesOverhead
      {
         get { return SERIE_OVERHEAD; }
      }

      public override ISeriesConfiguration SeriesConfiguration
      {
         get { return _vectorSeriesConfiguration; }
      }

      public IRingSectorAcceptanceRegionAlarm RingSectorAcceptanceRegionLimitsAlarm
      {
         get
         {
            // Picks the first alarm of this type on the entity, or null if there is none.
            return m_dataEntity.Alarms.OfType<IRingSectorAcceptanceRegionAlarm>().FirstOrDefault();
         }
      }

      public VectorSeries(IVectorDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection,
                          IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
         : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, stateItemCollection)
      {
         // Phase is registered as an extra float dimension built from the entity's phase quantity,
         // default unit and rectifiers. It must be added before InitializeDataItemsAndValues runs,
         // because the phase initializers and item handlers look it up in SeriesDimensions.
         var phaseDimension = new SeriesDimensionFloat(SeriesDimensionType.Phase, this, m_dataEntity.PhasePhysicalQuantity,
                                                       m_dataEntity.PhasePhysicalQuantity.DefaultUnit, null, m_dataEntity.PhasePreferredRectifier, m_dataEntity.PhasePreferredRectifier, m_dataEntity.PhaseMeasuredDataRectifier, null, 1f);
         SeriesDimensions.Add(SeriesDimensionType.Phase, phaseDimension);
         SetDefaultDecimalPlaces();

         _vectorSeriesConfiguration = new VectorSeriesConfiguration(dataEntity);

         // The initial load holds the write lock, so no reader can see the lists while they are
         // only partly built.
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
      /// Phase is answered from the cached phase list. Every other dimension, including Amplitude,
      /// is left to the base series.
      /// </summary>
      public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            float phaseValue;
            var result = GetPhaseValue(index, out phaseValue, (ISeriesDimensionFloat)dimension);
            // The box-and-unbox cast only succeeds when T is float; any other T throws
            // InvalidCastException.
            value = (T)(object)phaseValue;
            return result;
         }

         return base.GetValue(index, dimension, out value);
      }

      public override T[] GetValues<T>(ISeriesDimension dimension)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            Lock.EnterReadLock();
            try
            {
               // The projection runs under the read lock and returns a new array, so later inserts
               // or removals do not change what the caller holds.
               return _phaseValues.Select(v => (T)(object)v).ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }
         }
         return base.GetValues<T>(dimension);
      }

      /// <summary>
      /// Same split as GetValue, but it reads the phase FSD list.
      /// </summary>
      public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            return GetPhaseFsdValue(index, out fsdValue, (ISeriesDimensionFloat)dimension);
         }
         return base.GetFsdValue(index, dimension, out fsdValue);
      }

      public override float[] GetFsdValues(ISeriesDimension dimension)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            try
            {
               Lock.EnterReadLock();
               // ToArray copies while the lock is held, so the caller gets a snapshot.
               return _phaseFsdValues.ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }
         }
         return base.GetFsdValues(dimension);
      }

      /// <summary>
      /// Only Phase has its own baseline list here; the base series answers for the other
      /// dimensions.
      /// </summary>
      public override bool GetBaselineValue(double index, ISeriesDimensionFloat dimension, out float value)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            return GetPhaseBaselineValue(index, out value, dimension);
         }

         return base.GetBaselineValue(index, dimension, out value);
      }

      public override float[] GetBaselineValues(ISeriesDimensionFloat dimension)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            try
            {
               Lock.EnterReadLock();
               // Every entry is the same single baseline phase, or NaN when no baseline phase
               // could be read.
               return _phaseBaselineValues.ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }
         }
         return base.GetBaselineValues(dimension);
      }

      public override bool GetBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            return GetPhaseBaselineFsdValue(index, out value, dimension);
         }

         return base.GetBaselineFsdValue(index, dimension, out value);
      }

      public override float[] GetBaselineFsdValues(ISeriesDimensionFloat dimension)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            try
            {
               Lock.EnterReadLock();
               return _phaseBaselineFsdValues.ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }
         }
         return base.GetBaselineFsdValues(dimension);
      }

      /// <summary>
      /// Amplitude and Phase read the cached deviation lists. RotationSpeed has no deviation form,
      /// so its plain value is returned. Any other dimension throws.
      /// </summary>
      public override bool GetBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
         {
            return GetAmplitudeBaselineDeviationValue(index, out value);
         }
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            return GetPhaseBaselineDeviationValue(index, out value, dimension);
         }
         if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
         {
            return GetValue(index, dimension, out value);
         }
         else
         {
            throw new NotSupportedException("The method has not been implemented for the dimension type " + dimension.DimensionType.Name);
         }
      }

      /// <summary>
      /// Whole-series form of GetBaselineDeviationValue. Unlike the per-index version, it also
      /// accepts ElapsedTime and passes it, like RotationSpeed, to GetValues&lt;float&gt;.
      /// </summary>
      public override float[] GetBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
         {
            try
            {
               Lock.EnterReadLock();
               return _amplitudeBaselineDeviationValues.ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }
         }
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            try
            {
               Lock.EnterReadLock();
               return _phaseBaselineDeviationValues.ToArray();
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
         throw new NotSupportedException("The method has not been implemented for the dimension type " + dimension.DimensionType.Name);
      }

      /// <summary>
      /// Mirrors GetBaselineDeviationValue for FSD values; RotationSpeed falls back to its plain
      /// FSD value.
      /// </summary>
      public override bool GetBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimensionType,
         out float value)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
         {
            return GetAmplitudeBaselineDeviationFsdValue(index, out value);
         }
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            return GetPhaseBaselineDeviationFsdValue(index, out value, dimension);
         }
         if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
         {
            return GetFsdValue(index, dimension, out value);
         }
         throw new NotSupportedException("The method has not been implemented for the dimension type " + dimension.DimensionType.Name);
      }

      public override float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
         {
            try
            {
               Lock.EnterReadLock();
               return _amplitudeBaselineDeviationFsdValues.ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }
         }
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            try
            {
               Lock.EnterReadLock();
               return _phaseBaselineDeviationFsdValues.ToArray();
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
         throw new NotSupportedException("The method has not been implemented for the amplitude type " + dimension.DimensionType.Name);
      }

      /// <summary>
      /// The base dimension is ignored; the value comes straight from the cached amplitude
      /// deviation list.
      /// </summary>
      public override bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue)
      {
         return GetAmplitudeBaselineDeviationValue(index, out amplitudeValue);
      }

      public override bool GetBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            try
            {
               Lock.EnterReadLock();
               // The count check must come first, because Enumerable.Min and Max throw on an empty
               // sequence. This works because _phaseBaselineValues always has as many entries as
               // m_dataItems.
               if (m_dataItems.Count == 0)
               {
                  minValue = float.NaN;
                  maxValue = float.NaN;
                  return false;
               }
               // NaN is not filtered out here, unlike in the deviation ranges below. When no
               // baseline phase could be read, every entry is NaN.
               minValue = _phaseBaselineValues.Min(x => x);
               maxValue = _phaseBaselineValues.Max(x => x);
               return true;
            }
            finally
            {
               Lock.ExitReadLock();
            }
         }
         return base.GetBaselineValueRange(dimension, out minValue, out maxValue);
      }

      public override bool GetBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
      {
         if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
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
               minValue = _phaseBaselineFsdValues.Min(x => x);
               maxValue = _phaseBaselineFsdValues.Max(x => x);
               return true;
            }
            finally
            {
               Lock.ExitReadLock();
            }
         }
         return base.GetBaselineValueRangeFsd(dimension, out minValue, out maxValue);

      }

      /// <summary>
      /// NaN entries are removed before taking the extremes. For deviations [NaN, 2, -1] this gives
      /// min -1 and max 2. When every entry is NaN, the method returns false with both outputs NaN.
      /// </summary>
      public override bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
      {
         float[] values;
         if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
         {
            try
            {
               Lock.EnterReadLock();
               values = _amplitudeBaselineDeviationValues.Where(v => !float.IsNaN(v)).ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }

         }
         else if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            try
            {
               Lock.EnterReadLock();
               values = _phaseBaselineDeviationValues.Where(v => !float.IsNaN(v)).ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }

         }
         else
         {
            throw new NotSupportedException("The method has not been implemented for the dimension type " + dimension.DimensionType.Name);
         }

         // Min and Max run after the lock is released, which is fine because they work on the
         // filtered copy.
         if (values.Length == 0)
         {
            minValue = float.NaN;
            maxValue = float.NaN;
            return false;
         }

         minValue = values.Min(x => x);
         maxValue = values.Max(x => x);
         return true;
      }

      /// <summary>
      /// Same as GetBaselineDeviationValueRange, but over the FSD deviation lists.
      /// </summary>
      public override bool GetBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
      {
         float[] values;
         if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
         {
            try
            {
               Lock.EnterReadLock();
               values = _amplitudeBaselineDeviationFsdValues.Where(v => !float.IsNaN(v)).ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }

         }
         else if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            try
            {
               Lock.EnterReadLock();
               values = _phaseBaselineDeviationFsdValues.Where(v => !float.IsNaN(v)).ToArray();
            }
            finally
            {
               Lock.ExitReadLock();
            }

         }
         else
         {
            throw new NotSupportedException("The method has not been implemented for the dimension type " + dimension.DimensionType.Name);
         }

         if (values.Length == 0)
         {
            minValue = float.NaN;
            maxValue = float.NaN;
            return false;
         }

         minValue = values.Min(x => x);
         maxValue = values.Max(x => x);
         return true;
      }

      /// <summary>
      /// Stores the amplitude and phase currently shown at index as the new baseline. The values
      /// are read in the dimensions' present unit and rectifier, and those unit and rectifier
      /// values are saved with them.
      /// </summary>
      public override void SetBaseline(double index)
      {
         try
         {
            Lock.EnterWriteLock();
            // The index is a double and may be fractional. With 5 items, 0 to 4.0 is accepted and
            // 4.5 throws. With no items, every index throws, because Count - 1 is -1.
            if (index < 0 || index > m_dataItems.Count - 1)
            {
               throw new ArgumentOutOfRangeException();
            }

            var baselineEntity = m_analysisParameterManager.GetBaselineEntity(m_dataEntity);
            if (baselineEntity == null)
            {
               throw new InvalidOperationException("Baseline entity not present.");
            }

            ISeriesDimensionFloat amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
            ISeriesDimensionFloat phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
            float amplitudeValueToStore;
            float phaseValueToStore;
            // GetValue takes the read lock while this thread already holds the write lock, so Lock
            // must allow this kind of re-entry. The phase value is read only if the amplitude read
            // succeeds.
            if (!GetValue(index, amplitudeDimension, out amplitudeValueToStore) || !GetValue(index, phaseDimension, out phaseValueToStore))
            {
               throw new InvalidOperationException("Unable to acquire the current amplitude value.");
            }

            // The item is keyed by this entity's id and the baseline definition id, and
            // timestamped with the environment clock.
            var baselineItemToBeSet = new VectorAnalysisParameterItem(m_dataEntity.Id, baselineEntity.Identifier.DefinitionId, LantariaEnvironment.Instance.Now)
            {
               AmplitudeValue = new PhysicalValue(amplitudeValueToStore, amplitudeDimension.Unit, true),
               PhaseValue = new PhysicalValue(phaseValueToStore, phaseDimension.Unit, true),
               AmplitudeRectifier = amplitudeDimension.Rectifier,
               PhaseRectifier = phaseDimension.Rectifier
            };

            // This only hands the item to the manager. The cached baseline lists are not touched
            // here; they change when the series is re-initialized or its baseline values are
            // rebuilt.
            m_analysisParameterManager.SetAnalysisParameterItem(baselineItemToBeSet);
         }
         finally
         {
            Lock.ExitWriteLock();
         }
      }

      /// <summary>
      /// Returns the slow-roll vector in the current amplitude and phase dimensions, as converted
      /// by the helper. Returns false with NaN outputs when no slow-roll item is held.
      /// </summary>
      public bool GetSlowRollVector(out float amplitudeValue, out float phaseValue)
      {
         Lock.EnterReadLock();
         try
         {
            if (_slowRollItem == null)
            {
               amplitudeValue = float.NaN;
               phaseValue = float.NaN;
               return false;
            }
            ISeriesDimensionFloat amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
            ISeriesDimensionFloat phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
            VectorSeriesHelper.GetSlowRollValues(m_dataEntity, amplitudeDimension, phaseDimension, _slowRollItem, out amplitudeValue, out phaseValue);
            return true;
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      /// <summary>
      /// Tries to obtain the vector value in raw mode.
      /// </summary>
      public bool GetMeasuredSlowRollVector(out float amplitudeValue, out float phaseValue)
      {
         Lock.EnterReadLock();
         try
         {
            if (_slowRollItem == null)
            {
               amplitudeValue = float.NaN;
               phaseValue = float.NaN;
               return false;
            }
            // The raw amplitude and phase are converted to the reference unit, using the entity's
            // measured-data rectifiers. Both must be present, otherwise the result is false with
            // NaN outputs.
            VectorSeriesHelper.GetRawSlowRollValues(_slowRollItem, out var amplitude, out var phase);
            if (amplitude != null && phase != null)
            {
               amplitudeValue = amplitude.TryConvertToReferenceUnitAndRectifier(m_dataEntity.MeasuredDataRectifier);
               phaseValue = phase.TryConvertToReferenceUnitAndRectifier(m_dataEntity.PhaseMeasuredDataRectifier);
               return true;
            }
            amplitudeValue = float.NaN;
            phaseValue = float.NaN;
            return false;
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }
      /// <summary>
      /// Same flow as SetBaseline, but it writes to the slow-roll definition. The manager's
      /// reaction then comes back through HandleSlowRollItemChanged.
      /// </summary>
      public void SetSlowRoll(double index)
      {
         try
         {
            Lock.EnterWriteLock();
            if (index < 0 || index > m_dataItems.Count - 1)
            {
               throw new ArgumentOutOfRangeException();
            }

            var slowRollEntity = m_analysisParameterManager.GetSlowRollEntity(m_dataEntity);
            if (slowRollEntity == null)
            {
               throw new InvalidOperationException("Slow roll entity not present.");
            }

            ISeriesDimensionFloat amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
            ISeriesDimensionFloat phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
            float amplitudeValueToStore;
            float phaseValueToStore;
            if (!GetValue(index, amplitudeDimension, out amplitudeValueToStore) || !GetValue(index, phaseDimension, out phaseValueToStore))
            {
               throw new InvalidOperationException("Unable to acquire the current amplitude value.");
            }

            var slowRollItemToBeSet = new VectorAnalysisParameterItem(m_dataEntity.Id, slowRollEntity.Identifier.DefinitionId, LantariaEnvironment.Instance.Now)
            {
               AmplitudeValue = new PhysicalValue(amplitudeValueToStore, amplitudeDimension.Unit, true),
               PhaseValue = new PhysicalValue(phaseValueToStore, phaseDimension.Unit, true),
               AmplitudeRectifier = amplitudeDimension.Rectifier,
               PhaseRectifier = phaseDimension.Rectifier
            };

            m_analysisParameterManager.SetAnalysisParameterItem(slowRollItemToBeSet);
         }
         finally
         {
            Lock.ExitWriteLock();
         }
      }

      /// <summary>
      /// An empty series is always out of range. Only a cursor whose reference dimension is Phase
      /// is resolved here. It uses both the cursor phase and its associated amplitude; all other
      /// cursors are handled by the base series.
      /// </summary>
      public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
      {
         if (PointCount == 0)
         {
            index = double.NaN;
            return IndexMode.OutOfRange;
         }

         if (!cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            return base.GetIndex(cursorDataPointValues, out index);
         }

         return GetIndexFromPhaseAndAmplitude((float)cursorDataPointValues.CursorValueForReferenceDimension, cursorDataPointValues.AssociatedAmplitudeValue,
                                              (ISeriesDimensionFloat)cursorDataPointValues.ReferenceDimension, out index);
      }

      /// <summary>
      /// The whole lookup, including the base call, happens under one read lock. For an empty
      /// series, both outputs are default(T) and the result is false.
      /// </summary>
      public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
      {
         try
         {
            Lock.EnterReadLock();
            if (m_dataItems.Count == 0)
            {
               minValue = default(T);
               maxValue = default(T);
               return false;
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
               // These casts succeed only when T is float.
               minValue = (T)(object)_phaseValues.Min(x => x);
               maxValue = (T)(object)_phaseValues.Max(x => x);
               return true;
            }
            return base.GetValueRange(dimension, out minValue, out maxValue);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      /// <summary>
      /// Drops the held slow-roll item along with the base items, inside the same write lock.
      /// </summary>
      protected override void ClearAllAnalysisParameterItems()
      {
         Lock.EnterWriteLock();
         try
         {
            base.ClearAllAnalysisParameterItems();
            _slowRollItem = null;
         }
         finally
         {
            Lock.ExitWriteLock();
         }
      }

      /// <summary>
      /// SlowRollDataChanged is raised after the write lock is released. That way, subscribers that
      /// read back through GetSlowRollVector do not run while the writer holds the lock.
      /// </summary>
      protected override void InitializeAnalysisParameterItems()
      {
         Lock.EnterWriteLock();
         try
         {
            base.InitializeAnalysisParameterItems();
            InitializeSlowRollItem();
         }
         finally
         {
            Lock.ExitWriteLock();
         }

         NotifySlowRollDataChanged();
      }

      /// <summary>
      /// All eight lists are cleared together with the base values, so they stay in step with the
      /// now-empty data.
      /// </summary>
      protected override void ClearAllValues()
      {
         Lock.EnterWriteLock();
         try
         {
            base.ClearAllValues();
            _phaseValues.Clear();
            _phaseFsdValues.Clear();
            _amplitudeBaselineDeviationValues.Clear();
            _amplitudeBaselineDeviationFsdValues.Clear();
            _phaseBaselineValues.Clear();
            _phaseBaselineFsdValues.Clear();
            _phaseBaselineDeviationValues.Clear();
            _phaseBaselineDeviationFsdValues.Clear();
         }
         finally
         {
            Lock.ExitWriteLock();
         }
      }

      /// <summary>
      /// The phase lists are rebuilt before the base rebuild, so anything the base triggers already
      /// finds phase values that match the current data items.
      /// </summary>
      protected override void InitializeAllValues()
      {
         Lock.EnterWriteLock();
         try
         {
            // InitializePhaseValues takes the write lock again on a thread that already holds it,
            // so this nesting depends on Lock allowing recursion.
            InitializePhaseValues();

            base.InitializeAllValues();
         }
         finally
         {
            Lock.ExitWriteLock();
         }
      }

      /// <summary>
      /// A change to the phase dimension, such as a new unit or rectifier, makes every
      /// phase-derived list out of date. Deviations are rebuilt last, because the helper receives
      /// this series after the phase and baseline lists have been refreshed.
      /// </summary>
      protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
      {
         if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Phase))
         {
            InitializePhaseValues();
            InitializePhaseBaselineValues();
            InitializeAmplitudeAndPhaseBaselineDeviationValues();
         }
         base.HandleSeriesDimensionFloatChanged(seriesDimension);
      }

      /// <summary>
      /// The new items are already in m_dataItems. Each list gets one entry inserted at the item's
      /// index. Insert only lines up if the indexes come in ascending order. Example: adding at 2
      /// and 3 to four items gives inserts at 2 and then 3 at the right places; the reverse order
      /// would leave the second value one slot off.
      /// </summary>
      protected override void HandleItemAdded(IEnumerable<int> indexes)
      {
         var phaseDimensionType = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];

         var minPhaseValue = phaseDimensionType.FullDisplayRange.Min;
         var maxPhaseValue = phaseDimensionType.FullDisplayRange.Max;

         // There is a single baseline, so its phase and FSD are computed once for the whole batch.
         // They stay NaN when there is no baseline item or it has no phase in this unit and
         // rectifier.
         var phaseBaseline = float.NaN;
         var fsdValueOfPhaseBaseline = float.NaN;
         if (m_baselineItem != null && m_baselineItem.TryGetPhase(phaseDimensionType.Unit, phaseDimensionType.Rectifier, out phaseBaseline))
         {
            fsdValueOfPhaseBaseline = SeriesHelper.ComputeFsdValue(phaseBaseline, minPhaseValue, maxPhaseValue);
         }

         foreach (var index in indexes)
         {
            var vectorData = m_dataItems.Values[index];
            // The measured phase is converted from the entity's measured-data rectifier into the
            // dimension's current unit and rectifier.
            var convertedPhaseValue = phaseDimensionType.ConvertValue(vectorData.Value.Phase, m_dataEntity.PhaseMeasuredDataRectifier);
            _phaseValues.Insert(index, convertedPhaseValue);
            _phaseFsdValues.Insert(index, SeriesHelper.ComputeFsdValue(convertedPhaseValue, minPhaseValue, maxPhaseValue));
            _phaseBaselineValues.Insert(index, phaseBaseline);
            _phaseBaselineFsdValues.Insert(index, fsdValueOfPhaseBaseline);
            float amplitudeDeviation, phaseDeviation;
            // Deviations are worked out only after the phase and baseline entries for this index
            // are inserted, because the helper reads them from this series.
            VectorSeriesHelper.GetBaselineDeviationValue(this, index, out amplitudeDeviation, out phaseDeviation);
            _amplitudeBaselineDeviationValues.Insert(index, amplitudeDeviation);
            _phaseBaselineDeviationValues.Insert(index, phaseDeviation);
            float amplitudeBaselineDeviationFsdValue;
            float phaseBaselineDeviationFsdValue;
            VectorSeriesHelper.GetBaselineDeviationFsdValue(this, index, out amplitudeBaselineDeviationFsdValue, out phaseBaselineDeviationFsdValue);
            _amplitudeBaselineDeviationFsdValues.Insert(index, amplitudeBaselineDeviationFsdValue);
            _phaseBaselineDeviationFsdValues.Insert(index, phaseBaselineDeviationFsdValue);

         }
      }

      /// <summary>
      /// Removal goes from the highest index down, so earlier removals do not shift the ones still
      /// to come. Example: removing 1 and 3 from five items removes 3 first, then 1.
      /// </summary>
      protected override void HandleItemRemoved(IEnumerable<int> indexes)
      {
         foreach (var index in indexes.OrderByDescending(i => i))
         {
            _amplitudeBaselineDeviationValues.RemoveAt(index);
            _amplitudeBaselineDeviationFsdValues.RemoveAt(index);
            _phaseValues.RemoveAt(index);
            _phaseFsdValues.RemoveAt(index);
            _phaseBaselineValues.RemoveAt(index);
            _phaseBaselineFsdValues.RemoveAt(index);
            _phaseBaselineDeviationValues.RemoveAt(index);
            _phaseBaselineDeviationFsdValues.RemoveAt(index);
         }
      }

      protected override void HandleItemsCleared()
      {
         _amplitudeBaselineDeviationValues.Clear();
         _amplitudeBaselineDeviationFsdValues.Clear();
         _phaseValues.Clear();
         _phaseFsdValues.Clear();
         _phaseBaselineValues.Clear();
         _phaseBaselineFsdValues.Clear();
         _phaseBaselineDeviationValues.Clear();
         _phaseBaselineDeviationFsdValues.Clear();
      }

      /// <summary>
      /// The entry at each index is overwritten in place. The phase baseline lists are left alone,
      /// because they depend only on the baseline item and not on the measured values.
      /// </summary>
      protected override void HandleItemUpdated(IEnumerable<int> indexes)
      {
         var phaseDimensionType = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];

         var minPhaseValue = phaseDimensionType.FullDisplayRange.Min;
         var maxPhaseValue = phaseDimensionType.FullDisplayRange.Max;


         foreach (var index in indexes)
         {
            var vectorData = m_dataItems.Values[index];
            var convertedPhaseValue = phaseDimensionType.ConvertValue(vectorData.Value.Phase, m_dataEntity.PhaseMeasuredDataRectifier);
            _phaseValues[index] = convertedPhaseValue;
            _phaseFsdValues[index] = SeriesHelper.ComputeFsdValue(convertedPhaseValue, minPhaseValue, maxPhaseValue);
            float amplitudeDeviation, phaseDeviation;
            VectorSeriesHelper.GetBaselineDeviationValue(this, index, out amplitudeDeviation, out phaseDeviation);
            _amplitudeBaselineDeviationValues[index] = amplitudeDeviation;
            _phaseBaselineDeviationValues[index] = phaseDeviation;
            float amplitudeBaselineDeviationFsdValue;
            float phaseBaselineDeviationFsdValue;
            VectorSeriesHelper.GetBaselineDeviationFsdValue(this, index, out amplitudeBaselineDeviationFsdValue, out phaseBaselineDeviationFsdValue);
            _amplitudeBaselineDeviationFsdValues[index] = amplitudeBaselineDeviationFsdValue;
            _phaseBaselineDeviationFsdValues[index] = phaseBaselineDeviationFsdValue;

         }
      }

      protected override void HandleSlowRollItemChanged(IAnalysisParameterItem slowRollItem)
      {
         // Ignores items that belong to other configuration nodes.
         if (!slowRollItem.ConfigurationNodeId.Equals(m_dataEntity.Id))
         {
            return;
         }

         InitializeSlowRollItem();

         NotifySlowRollDataChanged();
      }

      protected override void HandleAnalysisParameterSupportChanged()
      {
         base.HandleAnalysisParameterSupportChanged();
         InitializeSlowRollItem();

         NotifySlowRollDataChanged();
      }

      /// <summary>
      /// The base rebuilds its own baseline data first, then the phase baseline lists are filled to
      /// the current point count.
      /// </summary>
      protected override void InitializeBaselineValues()
      {
         base.InitializeBaselineValues();
         InitializePhaseBaselineValues();
      }

      /// <summary>
      /// The base implementation is not called. Both the amplitude and phase deviation lists, and
      /// their FSD lists, are rebuilt here.
      /// </summary>
      protected override void InitializeBaselineDeviationValues()
      {
         InitializeAmplitudeAndPhaseBaselineDeviationValues();
      }

      private void InitializeAmplitudeAndPhaseBaselineDeviationValues()
      {
         float[] amplitudeDeviationValues, phaseDeviationValues;
         // The helper returns whole arrays, and they become new list instances instead of
         // refilling the existing ones.
         VectorSeriesHelper.GetBaselineDeviationValues(this, out amplitudeDeviationValues, out phaseDeviationValues);
         _amplitudeBaselineDeviationValues = new List<float>(amplitudeDeviationValues);
         _phaseBaselineDeviationValues = new List<float>(phaseDeviationValues);

         float[] amplitudeDeviationFsd, phaseDeviationFsd;
         VectorSeriesHelper.GetBaselineDeviationFsdValues(this, out amplitudeDeviationFsd, out phaseDeviationFsd);
         _amplitudeBaselineDeviationFsdValues = new List<float>(amplitudeDeviationFsd);
         _phaseBaselineDeviationFsdValues = new List<float>(phaseDeviationFsd);
      }

      private void InitializeSlowRollItem()
      {
         Lock.EnterWriteLock();
         try
         {
            // The as cast yields null for any item that is not a VectorAnalysisParameterItem, and
            // the slow-roll getters treat that as no slow roll.
            _slowRollItem = m_analysisParameterManager.GetSlowRollItem(m_dataEntity) as VectorAnalysisParameterItem;
         }
         finally
         {
            Lock.ExitWriteLock();
         }
      }

      private void InitializePhaseValues()
      {
         Lock.EnterWriteLock();
         try
         {
            var phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
            // The helper assigns new phase and FSD lists through its out parameters, replacing the
            // old instances.
            VectorSeriesHelper.InitializePhaseValues(m_dataEntity, m_dataItems.Values, phaseDimension, out _phaseValues, out _phaseFsdValues);
         }
         finally
         {
            Lock.ExitWriteLock();
         }
      }

      private void InitializePhaseBaselineValues()
      {

         Lock.EnterWriteLock();
         try
         {
            var phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
            float phaseBaseline, fsdPhaseBaseline;
            VectorSeriesHelper.GetPhaseBaselineValues(m_dataEntity, m_baselineItem, phaseDimension, out phaseBaseline, out fsdPhaseBaseline);
            var count = PointCount;
            // Every point shares the one baseline phase. Example: a baseline of 30 with 4 points
            // gives [30, 30, 30, 30].
            _phaseBaselineValues = Enumerable.Repeat(phaseBaseline, count).ToList();
            _phaseBaselineFsdValues = Enumerable.Repeat(fsdPhaseBaseline, count).ToList();
         }
         finally
         {
            Lock.ExitWriteLock();
         }
      }

      private bool GetPhaseValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
      {
         Lock.EnterReadLock();
         try
         {
            // Phase lookups use the angle helper, which is given the phase dimension; amplitude
            // lookups below use the plain value helper instead.
            return SeriesHelper.GetAngleFromIndex(index, _phaseValues, out value, phaseDimension);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      private bool GetPhaseFsdValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
      {
         Lock.EnterReadLock();
         try
         {
            return SeriesHelper.GetAngleFromIndex(index, _phaseFsdValues, out value, phaseDimension);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      private bool GetPhaseBaselineValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
      {
         Lock.EnterReadLock();
         try
         {
            return SeriesHelper.GetAngleFromIndex(index, _phaseBaselineValues, out value, phaseDimension);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      private bool GetPhaseBaselineFsdValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
      {
         Lock.EnterReadLock();
         try
         {
            return SeriesHelper.GetAngleFromIndex(index, _phaseBaselineFsdValues, out value, phaseDimension);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      private bool GetPhaseBaselineDeviationValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
      {
         Lock.EnterReadLock();
         try
         {
            return SeriesHelper.GetAngleFromIndex(index, _phaseBaselineDeviationValues, out value, phaseDimension);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      private bool GetPhaseBaselineDeviationFsdValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
      {
         Lock.EnterReadLock();
         try
         {
            return SeriesHelper.GetAngleFromIndex(index, _phaseBaselineDeviationFsdValues, out value, phaseDimension);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      private bool GetAmplitudeBaselineDeviationValue(double index, out float value)
      {
         Lock.EnterReadLock();
         try
         {
            return SeriesHelper.GetValueFromIndex(index, _amplitudeBaselineDeviationValues, out value);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      private bool GetAmplitudeBaselineDeviationFsdValue(double index, out float value)
      {
         Lock.EnterReadLock();
         try
         {
            return SeriesHelper.GetValueFromIndex(index, _amplitudeBaselineDeviationFsdValues, out value);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }

      private IndexMode GetIndexFromPhaseAndAmplitude(float phase, float amplitude, ISeriesDimensionFloat phaseSeriesDimension, out double index)
      {
         Lock.EnterReadLock();
         try
         {
            // Both lists are copied under the read lock, so the helper searches a consistent
            // snapshot of phase and amplitude.
            return SeriesHelper.GetIndexFromPhaseAndAmplitude(phase, amplitude, _phaseValues.ToArray(), m_amplitudeValues.ToArray(), phaseSeriesDimension.Unit, out index);
         }
         finally
         {
            Lock.ExitReadLock();
         }
      }


      private void NotifySlowRollDataChanged()
      {
         // The null-conditional call makes this a no-op when nothing is subscribed.
         SlowRollDataChanged?.Invoke(this, EventArgs.Empty);
      }
   }
}
