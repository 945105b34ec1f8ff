/*
 * Serves a vector series whose amplitude and other dimensions are handled by the base static
 * series, while this class adds a Phase dimension and keeps its own per-point lists for phase,
 * baseline phase and amplitude/phase baseline deviation, each also in an Fsd form. Every public
 * getter checks the requested dimension type and either reads one of these lists under the shared
 * Lock or passes the call to the base class. The lists are built in bulk by the Initialize methods
 * and then kept in step with the data items by the HandleItemAdded/Removed/Updated/Cleared
 * handlers. A slow roll parameter item is cached alongside the base class's baseline item.
 * SetBaseline and SetSlowRoll turn the values at one point into a new parameter item for the
 * analysis parameter manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Resources.Translation;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Series
{
  /// <summary>
  /// This class serves as the main representation of vector data in the LANTARIA system. It provides properties and methods
  /// to manage vector data entities and their associated configurations.
  /// </summary>
  internal class HydroVectorDataSeries : StaticDataSeries<IVectorDataEntity, ILantariaVectorDataItem, VectorAnalysisParameterItem>, IVectorSeries, ISlowRollSeries, IRingSectorAcceptanceRegionAlarmSeries
  {
    #region Constants

    /// <summary>
    /// SeriesLoad and SeriesOverhead return these two values unchanged.
    /// </summary>
    private const int SERIE_LOAD = 2; //time estimation to load a series (in seconds average/GUI object)
    private const int SERIE_OVERHEAD = 10; //time estimation to load a series (in seconds )

    #endregion Constants

    #region Fields

    /// <summary>
    /// These eight lists run parallel to m_dataItems: entry i belongs to data item i. Every add,
    /// remove and clear handler touches all eight, so a list changed on its own would shift every
    /// later lookup.
    /// </summary>
    private List<float> _amplitudeBaselineDeviationValues;
    private List<float> _amplitudeBaselineDeviationFsdValues;
    /// <summary>
    /// Phase values are stored in the Phase dimension's current unit and angle convention, not in
    /// the raw radians of the data items.
    /// </summary>
    private List<float> _phaseValues;
    private List<float> _phaseFsdValues;
    /// <summary>
    /// Every entry of the two baseline lists is filled from the same single baseline item, so
    /// within one build all points share one value; it is NaN when no baseline phase could be read.
    /// </summary>
    private List<float> _phaseBaselineValues;
    private List<float> _phaseBaselineFsdValues;
    private List<float> _phaseBaselineDeviationValues;
    private List<float> _phaseBaselineDeviationFsdValues;

    /// <summary>
    /// Null when the manager has no slow roll item or the item it returns is not a
    /// VectorAnalysisParameterItem; both slow roll getters then return false with NaN outputs.
    /// </summary>
    private VectorAnalysisParameterItem _slowRollItem;
    private readonly VectorSeriesConfiguration _vectorSeriesConfiguration;

    /// <summary>
    /// Occurs when the slow roll data changed.
    /// </summary>
    public event EventHandler<ISlowRollSeries, EventArgs> SlowRollDataChanged;

    /// <inheritdoc />
    public MeasuredPhysicalValue RawPhaseBaselineValue
    {
      get
      {
        // Null is returned both when there is no baseline item and when the helper cannot read raw
        // phase values from it.
        if (m_baselineItem != null && VectorSeriesHelper.TryGetPhaseBaselineRawValues(m_baselineItem, out var physMeas))
        {
          return physMeas;
        }

        return null;
      }
    }

    #endregion Fields

    #region Properties

    /// <inheritdoc />
    public VectorSeriesConfiguration VectorSeriesConfiguration => _vectorSeriesConfiguration;

    /// <inheritdoc />
    public override double SeriesLoad => SERIE_LOAD;

    /// <inheritdoc />
    public override double SeriesOverhead => SERIE_OVERHEAD;

    /// <inheritdoc />
    public override ISeriesConfiguration SeriesConfiguration => _vectorSeriesConfiguration;

    /// <inheritdoc />
    public IRingSectorAcceptanceRegionAlarm RingSectorAcceptanceRegionLimitsAlarm => m_dataEntity.Alarms.OfType<IRingSectorAcceptanceRegionAlarm>().FirstOrDefault();

    #endregion Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="VectorSeries" /> class. Represents a series that holds vector values.
    /// </summary>
    /// <param name="dataEntity">The data entity of the series.</param>
    /// <param name="identifier">The identifier of the series.</param>
    /// <param name="dataProvider">Interface to access series data persistence.</param>
    /// <param name="dataItemCollection">The cached collection of data items of the series.</param>
    /// <param name="analysisParameterManager">Provides access to the analysis parameter items for the series.</param>
    /// <param name="stateItemCollection"> Provides access to the state item collection.</param>
    public HydroVectorDataSeries(IVectorDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
      : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, stateItemCollection)
    {
      //Checks if the dataEntity is of the correct type
      if (!(dataEntity is HydroVectorDataEntity hydroVectorDataEntity))
      {
        // The type check runs only after the base constructor has finished, so the base class has
        // already been set up when an unsupported entity is rejected.
        throw new NotSupportedException(Local.SeriesTypeNotSupportedErrorMessage);
      }

      // The phase dimension starts in the quantity's default unit with the entity's preferred
      // rectifier and the polar waveform angle convention; HandleItemAdded and HandleItemUpdated
      // convert raw phases into this convention and unit.
      SeriesDimensionFloat phaseDimension = new SeriesDimensionFloat(SeriesDimensionType.Phase, this, m_dataEntity.PhasePhysicalQuantity,
                                                                     m_dataEntity.PhasePhysicalQuantity.DefaultUnit, null, m_dataEntity.PhasePreferredRectifier,
                                                                     m_dataEntity.PhasePreferredRectifier, m_dataEntity.PhaseMeasuredDataRectifier, SystemUnitsProvider.AngleConventions.PolarWaveform);

      // Registering the dimension here is what lets every later
      // SeriesDimensions[SeriesDimensionType.Phase] lookup in this class succeed.
      SeriesDimensions.Add(SeriesDimensionType.Phase, phaseDimension);

      //Sets the default value of decimal place to the one of the preferred number format
      SetDefaultDecimalPlaces();

      _vectorSeriesConfiguration = new VectorSeriesConfiguration(dataEntity);

      // The whole data and value build runs under the write lock, so no reader can see the
      // parallel lists half filled.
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

    #endregion Constructors

    #region Methods

    /// <inheritdoc />
    public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
    {
      // Phase is served from this class's own lists; the (T)(object) cast below only succeeds when
      // T is float.
      if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        var found = GetPhaseValue(index, out var phaseValue, (ISeriesDimensionFloat)dimension);
        value = (T)(object)phaseValue;

        return found;
      }

      return base.GetValue(index, dimension, out value);
    }

    /// <inheritdoc />
    public override T[] GetValues<T>(ISeriesDimension dimension)
    {
      if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        Lock.EnterReadLock();

        try
        {
          // Each element is boxed and cast to T, producing a new array, so the caller gets a copy
          // taken under the read lock rather than the live list.
          return _phaseValues.Select(v => (T)(object)v).ToArray();
        }
        finally
        {
          Lock.ExitReadLock();
        }
      }

      return base.GetValues<T>(dimension);
    }

    /// <inheritdoc />
    public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
    {
      // Fsd, baseline and baseline Fsd getters all follow the same split: Phase reads a local
      // list, any other dimension goes to the base class.
      if (!dimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        return base.GetFsdValue(index, dimension, out fsdValue);
      }

      return GetPhaseFsdValue(index, out fsdValue, (ISeriesDimensionFloat)dimension);
    }

    /// <inheritdoc />
    public override float[] GetFsdValues(ISeriesDimension dimension)
    {
      if (!dimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        return base.GetFsdValues(dimension);
      }

      try
      {
        Lock.EnterReadLock();

        return _phaseFsdValues.ToArray();
      }
      finally
      {
        Lock.ExitReadLock();
      }
    }

    /// <inheritdoc />
    public override bool GetBaselineValue(double index, ISeriesDimensionFloat dimension, out float value)
    {
      if (!dimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        return base.GetBaselineValue(index, dimension, out value);
      }
      return GetPhaseBaselineValue(index, out value, dimension);
    }

    /// <inheritdoc />
    public override float[] GetBaselineValues(ISeriesDimensionFloat dimension)
    {
      if (!dimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        return base.GetBaselineValues(dimension);
      }
      try
      {
        Lock.EnterReadLock();

        return _phaseBaselineValues.ToArray();
      }
      finally
      {
        Lock.ExitReadLock();
      }
    }

    /// <inheritdoc />
    public override bool GetBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value)
    {
      if (!dimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        return base.GetBaselineFsdValue(index, dimension, out value);
      }
      return GetPhaseBaselineFsdValue(index, out value, dimension);
    }

    /// <inheritdoc />
    public override float[] GetBaselineFsdValues(ISeriesDimensionFloat dimension)
    {
      if (!dimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        return base.GetBaselineFsdValues(dimension);
      }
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

    /// <inheritdoc />
    public override bool GetBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value)
    {
      // Amplitude and Phase deviations come from the lists kept here. RotationSpeed has no
      // deviation of its own, so its plain value is returned. Any other type, ElapsedTime
      // included, throws.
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

      throw new NotSupportedException($"{Local.BaselineDeviationDimensionNotSupportedErrorMessage}{dimension.DimensionType.Name}");
    }

    /// <inheritdoc />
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

      // Unlike the single-value version, this array version also serves ElapsedTime, returning
      // plain values for it and for RotationSpeed.
      if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed)
          || dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
      {
        return GetValues<float>(dimension);
      }

      throw new NotSupportedException($"{Local.BaselineDeviationDimensionNotSupportedErrorMessage}{dimension.DimensionType.Name}");
    }

    /// <inheritdoc />
    public override bool GetBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimensionType, out float value)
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

      throw new NotSupportedException($"{Local.BaselineDeviationFsdDimensionDimensionNotSupportedErrorMessage}{dimension.DimensionType.Name}");
    }

    /// <inheritdoc />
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

      // RotationSpeed again has no deviation form, so its plain Fsd values are returned.
      if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
      {
        return GetFsdValues(dimension);
      }

      throw new NotSupportedException($"{Local.BaselineDeviationFsdDimensionDimensionNotSupportedErrorMessage}{dimension.DimensionType.Name}");
    }

    /// <inheritdoc />
    public override bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue)
    {
      // The base dimension is ignored; the amplitude deviation list is read directly at the given
      // index.
      return GetAmplitudeBaselineDeviationValue(index, out amplitudeValue);
    }

    /// <inheritdoc />
    public override bool GetBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
    {
      if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        try
        {
          Lock.EnterReadLock();

          // The empty check uses the data item count, which the parallel lists match, so Min and
          // Max below never run on an empty list.
          if (m_dataItems.Count == 0)
          {
            minValue = float.NaN;
            maxValue = float.NaN;

            return false;
          }

          // Enumerable.Min and Max on floats return NaN when any entry is NaN, so a series without
          // a readable baseline phase yields NaN here even though true is returned.
          minValue = _phaseBaselineValues.Min();
          maxValue = _phaseBaselineValues.Max();

          return true;
        }
        finally
        {
          Lock.ExitReadLock();
        }
      }

      return base.GetBaselineValueRange(dimension, out minValue, out maxValue);
    }

    /// <inheritdoc />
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

          minValue = _phaseBaselineFsdValues.Min();
          maxValue = _phaseBaselineFsdValues.Max();

          return true;
        }
        finally
        {
          Lock.ExitReadLock();
        }
      }

      return base.GetBaselineValueRangeFsd(dimension, out minValue, out maxValue);
    }

    /// <inheritdoc />
    public override bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
    {
      float[] values;
      if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
      {
        try
        {
          Lock.EnterReadLock();

          // NaN deviations are dropped before taking the range. For example [NaN, 2, -1] gives min
          // -1 and max 2; a list of only NaN gives false with NaN outputs.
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
        throw new NotSupportedException(Local.BaselineDeviationDimensionNotSupportedErrorMessage + dimension.DimensionType.Name);
      }

      // Reached with an empty array both when there are no points and when every deviation was
      // NaN.
      if (values.Length == 0)
      {
        minValue = float.NaN;
        maxValue = float.NaN;

        return false;
      }

      minValue = values.Min();
      maxValue = values.Max();

      return true;
    }

    /// <inheritdoc />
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
        throw new NotSupportedException(Local.BaselineDeviationFsdDimensionDimensionNotSupportedErrorMessage + dimension.DimensionType.Name);
      }

      if (values.Length == 0)
      {
        minValue = float.NaN;
        maxValue = float.NaN;

        return false;
      }

      minValue = values.Min();
      maxValue = values.Max();

      return true;
    }

    /// <inheritdoc />
    public override void SetBaseline(double index)
    {
      try
      {
        Lock.EnterWriteLock();

        // Valid indexes run from 0 to Count - 1; with 5 items, 4 passes and 4.5 or -0.1 throw. A
        // fractional index such as 2.5 passes, and GetValue resolves it.
        if (index < 0 || index > m_dataItems.Count - 1)
        {
          throw new ArgumentOutOfRangeException();
        }

        //we query the existing entity that will be reused for the new baseline
        var baselineEntity = m_analysisParameterManager.GetBaselineEntity(m_dataEntity);

        if (baselineEntity == null)
        {
          throw new InvalidOperationException(Local.CannotRetrieveAlarmSettingEntityErrorMessage);
        }

        //we retrieve the values of the current point
        var amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
        var phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];

        // Both values are read in the dimensions' current units; if either lookup fails nothing is
        // sent to the manager.
        if (!GetValue(index, amplitudeDimension, out float amplitudeValue) || !GetValue(index, phaseDimension, out float phaseValue))
        {
          throw new InvalidOperationException(Local.CannotRetrieveBaselineValuesFromDataItemErrorMessage);
        }

        //we create the new baseline parameter 
        var newBaseline = new VectorAnalysisParameterItem(m_dataEntity.Id, baselineEntity.Identifier.DefinitionId, LantariaEnvironment.Instance.Now)
        {
          AmplitudeValue = new PhysicalValue(amplitudeValue, amplitudeDimension.Unit),
          PhaseValue = new PhysicalValue(phaseValue, phaseDimension.Unit),
          AmplitudeRectifier = amplitudeDimension.Rectifier,
          PhaseRectifier = phaseDimension.Rectifier
        };

        // Only the manager is updated here; the series' own baseline lists are not rebuilt by this
        // method.
        m_analysisParameterManager.SetAnalysisParameterItem(newBaseline);
      }
      finally
      {
        Lock.ExitWriteLock();
      }
    }

    /// <inheritdoc />
    public bool GetSlowRollVector(out float amplitudeValue, out float phaseValue)
    {
      Lock.EnterReadLock();

      try
      {
        // Without a cached slow roll item both outputs are NaN and false is returned.
        if (_slowRollItem == null)
        {
          amplitudeValue = float.NaN;
          phaseValue = float.NaN;

          return false;
        }

        var amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
        var phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];

        // The helper expresses the slow roll vector in the current units of the amplitude and
        // phase dimensions.
        VectorSeriesHelper.GetSlowRollValues(m_dataEntity, amplitudeDimension, phaseDimension, _slowRollItem, out amplitudeValue, out phaseValue);

        return true;
      }
      finally
      {
        Lock.ExitReadLock();
      }
    }

    /// <inheritdoc />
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
        // Raw values come straight from the item; each half is converted to its reference unit and
        // the entity's measured-data rectifier. If either raw part is null, both outputs become
        // NaN.
        VectorSeriesHelper.GetRawSlowRollValues(_slowRollItem, out var rawAmplitudeValues, out var rawPhaseValues);
        if (rawAmplitudeValues != null && rawPhaseValues != null)
        {
          amplitudeValue = rawAmplitudeValues.TryConvertToReferenceUnitAndRectifier(m_dataEntity.MeasuredDataRectifier);
          phaseValue = rawPhaseValues.TryConvertToReferenceUnitAndRectifier(m_dataEntity.PhaseMeasuredDataRectifier);
          return true;
        }
        amplitudeValue = float.NaN;
        phaseValue = float.NaN; ;
        return false;

      }
      finally
      {
        Lock.ExitReadLock();
      }
    }

    /// <inheritdoc />
    public void SetSlowRoll(double index)
    {
      try
      {
        Lock.EnterWriteLock();

        // Same range rule as SetBaseline: from 0 to Count - 1, fractional indexes allowed.
        if (index < 0 || index > m_dataItems.Count - 1)
        {
          throw new ArgumentOutOfRangeException();
        }

        //we query the existing entity that will be reused for the new slow roll
        var slowRollEntity = m_analysisParameterManager.GetSlowRollEntity(m_dataEntity);

        if (slowRollEntity == null)
        {
          throw new InvalidOperationException(Local.CannotRetrieveAlarmSettingEntityErrorMessage);
        }

        //we retrieve the values of the current point
        var amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
        var phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];

        if (!GetValue(index, amplitudeDimension, out float amplitudeValue) || !GetValue(index, phaseDimension, out float phaseValue))
        {
          throw new InvalidOperationException(Local.CannotRetrieveBaselineValuesFromDataItemErrorMessage);
        }

        //we create the new slow roll parameter
        var newSlowRoll = new VectorAnalysisParameterItem(m_dataEntity.Id, slowRollEntity.Identifier.DefinitionId, LantariaEnvironment.Instance.Now)
        {
          AmplitudeValue = new PhysicalValue(amplitudeValue, amplitudeDimension.Unit),
          PhaseValue = new PhysicalValue(phaseValue, phaseDimension.Unit),
          AmplitudeRectifier = amplitudeDimension.Rectifier,
          PhaseRectifier = phaseDimension.Rectifier
        };

        m_analysisParameterManager.SetAnalysisParameterItem(newSlowRoll);
      }
      finally
      {
        Lock.ExitWriteLock();
      }
    }

    /// <inheritdoc />
    public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
    {
      // An empty series cannot resolve a cursor, so NaN is returned with OutOfRange before any
      // dimension is checked.
      if (PointCount == 0)
      {
        index = double.NaN;

        return IndexMode.OutOfRange;
      }

      //Index is correct if Phase and Amplitude is selected
      if (!cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        return base.GetIndex(cursorDataPointValues, out index);
      }

      // With Phase as the reference dimension, the cursor's phase value and its associated
      // amplitude are matched together against the phase and amplitude arrays.
      return GetIndexFromPhaseAndAmplitude((float)cursorDataPointValues.CursorValueForReferenceDimension, cursorDataPointValues.AssociatedAmplitudeValue, (ISeriesDimensionFloat)cursorDataPointValues.ReferenceDimension, out index);
    }

    /// <inheritdoc />
    public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
    {
      try
      {
        Lock.EnterReadLock();

        // An empty series reports false with default values for any dimension, including those
        // handled by the base class.
        if (m_dataItems.Count == 0)
        {
          minValue = default;
          maxValue = default;

          return false;
        }

        if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
        {
          // The float result is boxed and cast to T, so T must be float for Phase.
          minValue = (T)(object)_phaseValues.Min();
          maxValue = (T)(object)_phaseValues.Max();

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
    /// Besides what the base class clears, the cached slow roll item is dropped under the write
    /// lock.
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

    /// <inheritdoc />
    protected override void InitializeAnalysisParameterItems()
    {
      Lock.EnterWriteLock();

      try
      {
        base.InitializeAnalysisParameterItems();

        // InitializeSlowRollItem takes the write lock again while it is already held here, so the
        // lock has to accept re-entry by the same thread.
        InitializeSlowRollItem();
      }
      finally
      {
        Lock.ExitWriteLock();
      }

      // The event is raised after the lock is released, so subscribers do not run while the write
      // lock is held.
      NotifySlowRollDataChanged();
    }

    protected override void ClearAllValues()
    {
      Lock.EnterWriteLock();
      try
      {
        //it is still a data series
        base.ClearAllValues();

        //this is a static data series
        _phaseValues.Clear();
        // The base clear covers the base class's own lists; all eight lists kept here are emptied
        // as well.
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

    /// <inheritdoc />
    protected override void InitializeAllValues()
    {
      Lock.EnterWriteLock();
      try
      {
        // The phase lists are rebuilt first, so they are already in place when the base rebuild
        // runs.
        InitializePhaseValues();

        base.InitializeAllValues();
      }
      finally
      {
        Lock.ExitWriteLock();
      }
    }

    /// <inheritdoc />
    protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
    {
      // A change to the Phase dimension, such as its unit, convention or display range, makes
      // every stored phase-based value stale, so phase, baseline and deviation lists are all
      // rebuilt before the base class handles the change.
      if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Phase))
      {
        InitializePhaseValues();
        InitializePhaseBaselineValues();
        InitializeAmplitudeAndPhaseBaselineDeviationValues();
      }

      base.HandleSeriesDimensionFloatChanged(seriesDimension);
    }

    /// <inheritdoc />
    protected override void HandleItemAdded(IEnumerable<int> indexes)
    {
      // The Fsd values for the new points are computed against the Phase dimension's full display
      // range.
      var physicalDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
      var dimensionMin = physicalDimension.FullDisplayRange.Min;
      var dimensionMax = physicalDimension.FullDisplayRange.Max;

      //init baseline FSD with NaN value
      float phaseBaselineFsdValue = float.NaN;
      float phaseBaselineValue = float.NaN;

      // The baseline phase is read once, in the dimension's unit and rectifier, and used for every
      // new point; if there is no baseline or it cannot be read, both baseline values stay NaN.
      if (m_baselineItem != null && m_baselineItem.TryGetPhase(physicalDimension.Unit, physicalDimension.Rectifier, out phaseBaselineValue))
      {
        phaseBaselineFsdValue = SeriesHelper.ComputeFsdValue(phaseBaselineValue, dimensionMin, dimensionMax);
      }

      // Each Insert shifts later entries, so indexes must come in ascending order of their final
      // positions for the lists to stay aligned with m_dataItems.
      foreach (var index in indexes)
      {
        //Add phase values
        var currentPhase = (float)new AngleValue(m_dataItems.Values[index].Value.Phase, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention)
          .ConvertTo(physicalDimension.AngleConvention).ConvertTo(physicalDimension.Unit)
          .Value;

        _phaseValues.Insert(index, currentPhase); //Physical value  already in the right unit and convention
        _phaseFsdValues.Insert(index, SeriesHelper.ComputeFsdValue(currentPhase, dimensionMin, dimensionMax));
        _phaseBaselineValues.Insert(index, phaseBaselineValue);
        _phaseBaselineFsdValues.Insert(index, phaseBaselineFsdValue);

        //initialize amplitudeDeviation and phase deviation data
        VectorSeriesHelper.GetBaselineDeviationValue(this, index, out float amplitudeDev, out float phaseDev);
        _amplitudeBaselineDeviationValues.Insert(index, amplitudeDev);
        _phaseBaselineDeviationValues.Insert(index, phaseDev);

        //initialize fsd amplitudeDeviation and phase deviation data
        VectorSeriesHelper.GetBaselineDeviationFsdValue(this, index, out float amplitudeFsdDev, out float phaseFsdDev);
        _amplitudeBaselineDeviationFsdValues.Insert(index, amplitudeFsdDev);
        _phaseBaselineDeviationFsdValues.Insert(index, phaseFsdDev);
      }
    }

    /// <inheritdoc />
    protected override void HandleItemRemoved(IEnumerable<int> indexes)
    {
      // Removing from the highest index down keeps the remaining indexes valid. For {1, 3},
      // removing 3 then 1 is correct, whereas removing 1 first would shift the old entry 4 into
      // slot 3 and remove it instead.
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

    /// <inheritdoc />
    protected override void HandleItemsCleared()
    {
      // All eight lists are emptied together so they stay aligned with the now empty item
      // collection. No lock is taken in this handler.
      _amplitudeBaselineDeviationValues.Clear();
      _amplitudeBaselineDeviationFsdValues.Clear();
      _phaseValues.Clear();
      _phaseFsdValues.Clear();
      _phaseBaselineValues.Clear();
      _phaseBaselineFsdValues.Clear();
      _phaseBaselineDeviationValues.Clear();
      _phaseBaselineDeviationFsdValues.Clear();
    }

    /// <inheritdoc />
    protected override void HandleItemUpdated(IEnumerable<int> indexes)
    {
      // An update changes only the point's own value, so the baseline lists stay as they are,
      // while phase, its Fsd value and both deviations are recomputed in place.
      var physicalDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
      var dimensionMin = physicalDimension.FullDisplayRange.Min;
      var dimensionMax = physicalDimension.FullDisplayRange.Max;

      foreach (var index in indexes)
      {
        //Add phase values
        var currentPhase = (float)new AngleValue(m_dataItems.Values[index].Value.Phase, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention)
          .ConvertTo(physicalDimension.AngleConvention).ConvertTo(physicalDimension.Unit)
          .Value;

        _phaseValues[index] = currentPhase;
        _phaseFsdValues[index] = SeriesHelper.ComputeFsdValue(currentPhase, dimensionMin, dimensionMax);

        VectorSeriesHelper.GetBaselineDeviationValue(this, index, out float amplitudeDev, out float phaseDev);
        _amplitudeBaselineDeviationValues[index] = amplitudeDev;
        _phaseBaselineDeviationValues[index] = phaseDev;

        VectorSeriesHelper.GetBaselineDeviationFsdValue(this, index, out float amplitudeFsdDev, out float phaseFsdDev);
        _amplitudeBaselineDeviationFsdValues[index] = amplitudeFsdDev;
        _phaseBaselineDeviationFsdValues[index] = phaseFsdDev;
      }
    }

    /// <inheritdoc />
    protected override void HandleSlowRollItemChanged(IAnalysisParameterItem slowRollItem)
    {
      // Slow roll changes for other data entities are ignored, and no event is raised for them.
      if (!slowRollItem.ConfigurationNodeId.Equals(m_dataEntity.Id))
      {
        return;
      }

      InitializeSlowRollItem();

      NotifySlowRollDataChanged();
    }

    /// <inheritdoc />
    protected override void HandleAnalysisParameterSupportChanged()
    {
      base.HandleAnalysisParameterSupportChanged();

      // A change in analysis parameter support may add or remove the slow roll item, so it is
      // re-read and listeners are told.
      InitializeSlowRollItem();

      NotifySlowRollDataChanged();
    }

    protected override void InitializeBaselineValues()
    {
      // The base class rebuilds its baseline values first, then the phase baseline lists are
      // rebuilt from the current baseline item.
      base.InitializeBaselineValues();

      InitializePhaseBaselineValues();
    }

    protected override void InitializeBaselineDeviationValues()
    {
      // The base implementation is not called; this rebuilds both amplitude and phase deviation
      // lists from the helper.
      InitializeAmplitudeAndPhaseBaselineDeviationValues();
    }

    private void InitializeAmplitudeAndPhaseBaselineDeviationValues()
    {
      // New lists replace the old ones rather than being filled in place, and they take whatever
      // length the helper returns.
      VectorSeriesHelper.GetBaselineDeviationValues(this, out float[] amplitudeBaselineDev, out float[] phaseBaselineDev);
      _amplitudeBaselineDeviationValues = new List<float>(amplitudeBaselineDev);
      _phaseBaselineDeviationValues = new List<float>(phaseBaselineDev);

      VectorSeriesHelper.GetBaselineDeviationFsdValues(this, out float[] amplitudeBaselineFsdDev, out float[] phaseBaselineFsdDev);
      _amplitudeBaselineDeviationFsdValues = new List<float>(amplitudeBaselineFsdDev);
      _phaseBaselineDeviationFsdValues = new List<float>(phaseBaselineFsdDev);
    }

    private void InitializeSlowRollItem()
    {
      Lock.EnterWriteLock();

      try
      {
        // The "as" cast leaves the field null when the manager returns null or an item of another
        // type.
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

        // The helper replaces both the phase and phase Fsd lists for all current data items in the
        // given dimension's settings.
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

        // One phase baseline and its Fsd value are computed for the whole series.
        VectorSeriesHelper.GetPhaseBaselineValues(m_dataEntity, m_baselineItem, phaseDimension, out var phase, out var phaseBaselineFsd);

        var count = PointCount;
        // The value is repeated once per point, so the lists match PointCount; with no points they
        // are empty.
        _phaseBaselineValues = Enumerable.Repeat(phase, count).ToList();
        _phaseBaselineFsdValues = Enumerable.Repeat(phaseBaselineFsd, count).ToList();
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
        // Phase-type lists go through GetAngleFromIndex, which also receives the phase dimension;
        // the amplitude deviation getters below use GetValueFromIndex without a dimension.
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
        // Both lists are copied to arrays under the read lock, so the helper searches a consistent
        // snapshot of matching phase and amplitude points.
        return SeriesHelper.GetIndexFromPhaseAndAmplitude(phase, amplitude, _phaseValues.ToArray(), m_amplitudeValues.ToArray(), phaseSeriesDimension.Unit, out index);
      }
      finally
      {
        Lock.ExitReadLock();
      }
    }

    private void NotifySlowRollDataChanged()
    {
      // The null-conditional call makes raising the event with no subscribers a no-op.
      SlowRollDataChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion Methods
  }
}
