/*
 * Exposes one correlation channel as a chart series with four dimensions: an amplitude axis (X or
 * Y, chosen at construction), rotation speed, absolute time and elapsed time. The series stores no
 * samples itself; every query is routed by dimension type to a CorrelationSeriesDataManager, keyed
 * by this series' DataEntitySeriesDataIdentifier, so one manager can serve several series. The
 * constructor creates the dimensions and subscribes to the manager's events, Initialize then
 * registers the entity and its float dimensions with the manager, and Dispose undoes both. Manager
 * events are filtered by identifier and turned into the base class's point and modification
 * notifications.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Series
{
  /// <summary>
  /// Represents series for correlation channel with amplitude on x axes and rotation speed as additional data.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public abstract class SingleChannelCorrelationSeries : Series1IndexBase
  {
    private const int SERIES_LOAD = 1;
    private const int SERIES_OVERHEAD = 10;
    /// <summary>
    /// Channel whose name, category, amplitude range and rotation speed range feed this series;
    /// also handed to the manager in Initialize.
    /// </summary>
    private readonly IStaticDataEntity _dataEntity;
    /// <summary>
    /// Holds the sample data for this and possibly other series; every lookup passes this series'
    /// identifier so the manager can tell entries apart.
    /// </summary>
    private readonly CorrelationSeriesDataManager _seriesDataManager;
    /// <summary>
    /// Set once in SetChannelType to X or Y; every dimension switch below compares against it
    /// first, so the amplitude axis wins over the fixed dimension types.
    /// </summary>
    private SeriesDimensionType _amplitudeDimensionType;
    private readonly ISeriesDataItemCollection _dataItemCollection;
    /// <summary>
    /// Becomes true only in Initialize, so Dispose removes the data entity from the manager only if
    /// it was actually added.
    /// </summary>
    private bool _initialized;

    public override double SeriesLoad
    {
      get
      {
        return 1.0;
      }
    }

    public override double SeriesOverhead
    {
      get
      {
        return 10.0;
      }
    }

    public override ch.AlraBex.Lantaria.Common.Configuration.DataCategory Category
    {
      get
      {
        return this._dataEntity.DataType.GetCategory();
      }
    }

    public override string Name
    {
      get
      {
        return _dataEntity.Name;
      }
    }

    public override ch.AlraBex.Lantaria.Common.Configuration.DataType DataType
    {
      get
      {
        return ch.AlraBex.Lantaria.Common.Configuration.DataType.Cartesian;
      }
    }

    public override SeriesDimensionType BaseDimensionType
    {
      get
      {
        return SeriesDimensionType.Time;
      }
    }

    /// <summary>
    /// Plain cast of the base DataIdentifier, so it throws InvalidCastException if an identifier of
    /// another type was set; nearly every manager call below goes through this property.
    /// </summary>
    public DataEntitySeriesDataIdentifier DataEntitySeriesDataIdentifier
    {
      get
      {
        return (DataEntitySeriesDataIdentifier) this.DataIdentifier;
      }
    }

    public override bool HasData
    {
      get
      {
        // True when the manager holds at least one point for this identifier; an unknown or
        // emptied identifier reads as no data.
        return this._seriesDataManager.GetPointCount(this.DataEntitySeriesDataIdentifier) > 0;
      }
    }

    public override bool DataFiltered
    {
      get
      {
        return this._seriesDataManager.IsDataFiltered(this.DataEntitySeriesDataIdentifier);
      }
    }

    public override LantariaQuality GlobalQuality
    {
      get
      {
        return this._seriesDataManager.GlobalQuality;
      }
    }

    public override TimeRange TimeRange
    {
      get
      {
        DateTime timeRangeStart;
        DateTime timeRangeEnd;
        // A range is reported only if the manager succeeds and neither bound is default(DateTime);
        // for example a start of 0001-01-01 00:00 with a valid end still yields null rather than a
        // range.
        if (!this._seriesDataManager.GetTimeValueRange(this.DataEntitySeriesDataIdentifier, out timeRangeStart, out timeRangeEnd) || timeRangeStart == new DateTime() || timeRangeEnd == new DateTime())
          return null;
        return new TimeRange(timeRangeStart, timeRangeEnd);
      }
    }

    /// <summary>Gets series calibration data.</summary>
    /// <value>The calibration data.</value>
    public override ISeriesConfiguration SeriesConfiguration { get; }

    public override int PointCount
    {
      get
      {
        return this._seriesDataManager.GetPointCount(this.DataEntitySeriesDataIdentifier);
      }
    }

    public bool IsRotationSpeedDimensionAvailable
    {
      get
      {
        return this._seriesDataManager.IsRotationSpeedAvailable(this.DataEntitySeriesDataIdentifier);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.Client.Series.SingleChannelCorrelationSeries" /> class.
    /// </summary>
    /// <param name="amplitudeDimensionType">amplitude dimension type.</param>
    /// <param name="dataEntity">Data entity.</param>
    /// <param name="dataIdentifier">series data identifier.</param>
    /// <param name="dataProvider">The data provider.</param>
    /// <param name="dataItemCollection"></param>
    /// <param name="seriesDataManager"></param>
    /// <param name="stateItemCollection">The state item collection.</param>
    /// <exception cref="T:System.ArgumentNullException">dataEntity
    /// or
    /// dimensionType
    /// or
    /// seriesDataManager
    /// or
    /// dataItemCollection
    /// </exception>
    /// <exception cref="T:System.ArgumentException">dimensionType must be X or Y</exception>
    protected SingleChannelCorrelationSeries(SeriesDimensionType amplitudeDimensionType, IStaticDataEntity dataEntity, ISeriesDataIdentifier dataIdentifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, CorrelationSeriesDataManager seriesDataManager, StateItemCollection stateItemCollection)
      : base(dataEntity, dataIdentifier, dataProvider, stateItemCollection)
    {
      // Validation runs before any field is set, so an invalid axis type fails without subscribing
      // to manager events.
      if (amplitudeDimensionType == null)
        throw new ArgumentNullException("amplitudeDimensionType");
      // Only X or Y may carry amplitude; RotationSpeed, Time and ElapsedTime are added as fixed
      // dimensions further down and would otherwise collide with the amplitude key.
      if (!amplitudeDimensionType.Equals(SeriesDimensionType.X) && !amplitudeDimensionType.Equals(SeriesDimensionType.Y))
        throw new ArgumentException("dimensionType must be X or Y");
      this._initialized = false;
      this.IsDataCursorSupported = true;
      // Must be assigned before SetChannelType, which reads the entity's range, quantity, unit and
      // rectifiers.
      this._dataEntity = dataEntity ?? throw new ArgumentNullException("dataEntity");
      this.SetChannelType(amplitudeDimensionType);
      this._seriesDataManager = seriesDataManager ?? throw new ArgumentNullException("seriesDataManager");
      this._dataItemCollection = dataItemCollection ?? throw new ArgumentNullException("dataItemCollection");
      // Shares this series' quality filter definition with the manager, so quality queries on the
      // manager use the same filter as the series.
      this._seriesDataManager.QualityFilterDefinition = this.QualityFilterDefinition;
      // Subscribed before the manager knows this identifier; the handlers filter by identifier, so
      // events for other series arriving now are ignored.
      this.RegisterCorrelationSeriesDataManagerEvents();
      this.SeriesConfiguration = new SeriesConfigurationBase(dataEntity);
      // Rotation speed range comes from the entity's measured-rectifier full display values; when
      // those cannot be read the dimension is created with a null range.
      FloatRange dimensionRange = !DataEntityExtensions.TryGetMinMaxRotationSpeedFullDispayValuesInMeasuredRectifier(this._dataEntity, out float minValue, out float maxValue) ? null : new FloatRange(minValue, maxValue);
      this.SeriesDimensions.Add(SeriesDimensionType.RotationSpeed, new SeriesDimensionFloat(SeriesDimensionType.RotationSpeed, this, PhysicalQuantities.RotationSpeed, PhysicalQuantities.RotationSpeed.DefaultUnit, dimensionRange));
      // Time is the only non-float dimension, which is why Initialize passes the other three to
      // the manager and leaves it out.
      this.SeriesDimensions.Add(SeriesDimensionType.Time, new SeriesDimensionDateTime(SeriesDimensionType.Time, this));
      this.SeriesDimensions.Add(SeriesDimensionType.ElapsedTime, new SeriesDimensionFloat(SeriesDimensionType.ElapsedTime, this, PhysicalQuantities.ElapsedTime, PhysicalQuantities.ElapsedTime.DefaultUnit, null));
    }

    /// <summary>begin a series read operation</summary>
    /// <remarks>called by DataSeriesCollection</remarks>
    public override void BeginReadOperation()
    {
      this._seriesDataManager.BeginReadOperation();
    }

    /// <summary>end a series read operation</summary>
    /// <remarks>called by DataSeriesCollection</remarks>
    public override void EndReadOperation()
    {
      this._seriesDataManager.EndReadOperation();
    }

    /// <summary>
    /// Must be called after construction and before data is expected; until then the manager has no
    /// entry for this identifier and counts, ranges and values come from whatever it returns for an
    /// unknown key.
    /// </summary>
    public void Initialize()
    {
      // The casts hold because amplitude, rotation speed and elapsed time were all created as
      // SeriesDimensionFloat in the constructor and SetChannelType.
      this._seriesDataManager.AddDataEntity(this._dataEntity, this.DataEntitySeriesDataIdentifier, this._dataItemCollection, (SeriesDimensionFloat) this.SeriesDimensions[this._amplitudeDimensionType], (SeriesDimensionFloat) this.SeriesDimensions[SeriesDimensionType.RotationSpeed], (SeriesDimensionFloat) this.SeriesDimensions[SeriesDimensionType.ElapsedTime]);
      this._initialized = true;
    }

    /// <summary>Updates the data identifier.</summary>
    /// <param name="seriesDataIdentifier">The series data identifier.</param>
    public override void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier)
    {
      // The manager is updated while DataIdentifier still holds the old value, so it can move its
      // entry from old to new; swapping these two lines would pass the new identifier twice.
      this._seriesDataManager.UpdateDataIdentifier(this.DataIdentifier as DataEntitySeriesDataIdentifier, seriesDataIdentifier as DataEntitySeriesDataIdentifier);
      this.DataIdentifier = seriesDataIdentifier;
    }

    /// <summary>
    /// The (T)(object) conversion unboxes, so T must match exactly: float for amplitude, elapsed
    /// time and rotation speed, DateTime for time; for example GetValueRange&lt;double&gt; on the
    /// amplitude dimension throws InvalidCastException.
    /// </summary>
    public override bool GetValueRange<T>(
      ISeriesDimension dimension,
      out T minValue,
      out T maxValue)
    {
      // Checked first, so if the amplitude type ever equalled one of the fixed types the amplitude
      // branch would be taken.
      if (dimension.DimensionType.Equals(_amplitudeDimensionType))
      {
        float minValueFloat;
        float maxValueFloat;
        bool flag = this._seriesDataManager.GetValueRange(this.DataEntitySeriesDataIdentifier, out minValueFloat, out maxValueFloat);
        minValue = (T) (object) minValueFloat;
        maxValue = (T) (object) maxValueFloat;
        return flag;
      }
      if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
      {
        DateTime minValueDateTime1;
        DateTime maxValueDateTime1;
        bool dateTimeValueRange = this._seriesDataManager.GetTimeValueRange(this.DataEntitySeriesDataIdentifier, out minValueDateTime1, out maxValueDateTime1);
        minValue = (T) (object) minValueDateTime1;
        maxValue = (T) (object) maxValueDateTime1;
        return dateTimeValueRange;
      }
      if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
      {
        float minValueDateTime2;
        float maxValueDateTime2;
        bool dateTimeValueRange = this._seriesDataManager.GetElapsedTimeValueRange(this.DataEntitySeriesDataIdentifier, out minValueDateTime2, out maxValueDateTime2);
        minValue = (T) (object) minValueDateTime2;
        maxValue = (T) (object) maxValueDateTime2;
        return dateTimeValueRange;
      }
      if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
      {
        float minValueFloat;
        float maxValueFloat;
        bool flag = this._seriesDataManager.GetRotationSpeedValueRange(this.DataEntitySeriesDataIdentifier, out minValueFloat, out maxValueFloat);
        minValue = (T) (object) minValueFloat;
        maxValue = (T) (object) maxValueFloat;
        return flag;
      }
      // Any other dimension type, including one not created by this series, throws rather than
      // returning false.
      throw new NotSupportedException("Dimension not supported " + dimension.DimensionType.Name);
    }

    /// <summary>
    /// Only amplitude has full scale display values; Time and RotationSpeed report NaN bounds with
    /// false, while ElapsedTime is not among the handled types and reaches the
    /// NotSupportedException.
    /// </summary>
    public override bool GetValueRangeFsd(
      ISeriesDimension dimension,
      out float minValue,
      out float maxValue)
    {
      if (dimension.DimensionType.Equals(_amplitudeDimensionType))
        return this._seriesDataManager.GetValueRangeFsd(this.DataEntitySeriesDataIdentifier, out minValue, out maxValue);
      if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
      {
        minValue = float.NaN;
        maxValue = float.NaN;
        return false;
      }
      if (!dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
        throw new NotSupportedException("Dimension not supported " + dimension.DimensionType.Name);
      minValue = float.NaN;
      maxValue = float.NaN;
      return false;
    }

    public override int GetQualityCount(LantariaQuality quality)
    {
      return this._seriesDataManager.GetQualityCount(quality, this.DataEntitySeriesDataIdentifier);
    }

    public override IEnumerable<string> GetQualityErrors()
    {
      return this._seriesDataManager.GetQualityErrors(this.DataEntitySeriesDataIdentifier);
    }

    /// <summary>
    /// Full scale display values exist only for the amplitude axis; every other dimension throws.
    /// </summary>
    public override float[] GetFsdValues(ISeriesDimension dimension)
    {
      if (dimension.DimensionType.Equals(_amplitudeDimensionType))
        return this._seriesDataManager.GetFsdValues(this.DataEntitySeriesDataIdentifier);
      throw new NotSupportedException("Dimension not supported " + dimension.DimensionType.Name);
    }

    /// <summary>
    /// Enumerable.Cast unboxes each element, so the same exact-type rule as GetValueRange applies;
    /// the error surfaces when ToArray enumerates the first element, so an empty sequence returns
    /// an empty array for any T.
    /// </summary>
    public override T[] GetValues<T>(ISeriesDimension dimension)
    {
      if (dimension.DimensionType.Equals(_amplitudeDimensionType))
        return this._seriesDataManager.GetValues(this.DataEntitySeriesDataIdentifier).Cast<T>().ToArray<T>();
      if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
        return this._seriesDataManager.GetTimeValues(this.DataEntitySeriesDataIdentifier).Cast<T>().ToArray<T>();
      if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
        return this._seriesDataManager.GetElapsedTimeValues(this.DataEntitySeriesDataIdentifier).Cast<T>().ToArray<T>();
      if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
        return this._seriesDataManager.GetRotationSpeedValues(this.DataEntitySeriesDataIdentifier).Cast<T>().ToArray<T>();
      throw new NotSupportedException("Dimension not supported " + dimension.DimensionType.Name);
    }

    public override LantariaQuality GetQuality(double index)
    {
      return this._seriesDataManager.GetQuality(this.DataEntitySeriesDataIdentifier, index);
    }

    /// <summary>
    /// Returns the list of errors that are in the band at the given <paramref name="index" />.
    /// </summary>
    /// <param name="index">the index</param>
    /// <returns>the errors</returns>
    public override IEnumerable<string> GetQualityErrors(double index)
    {
      return this._seriesDataManager.GetQualityErrors(this.DataEntitySeriesDataIdentifier, index);
    }

    public SeverityLevel GetSeverity(double index)
    {
      return this._seriesDataManager.GetSeverity(this.DataEntitySeriesDataIdentifier, index);
    }

    /// <summary>
    /// Routes by the cursor's reference dimension to the matching manager lookup; the manager
    /// decides the index and the IndexMode returned, for example whether the cursor hit a point or
    /// fell between points.
    /// </summary>
    public override IndexMode GetIndex(
      CursorDataPointValues cursorDataPointValues,
      out double index)
    {
      if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(_amplitudeDimensionType))
        return this._seriesDataManager.GetIndex((float) cursorDataPointValues.CursorValueForReferenceDimension, this.DataEntitySeriesDataIdentifier, out index);
      if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Time))
        return this._seriesDataManager.GetTimeIndex(this.DataEntitySeriesDataIdentifier, (DateTime) cursorDataPointValues.CursorValueForReferenceDimension, out index);
      if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
        return this._seriesDataManager.GetElapsedTimeIndex((float) cursorDataPointValues.CursorValueForReferenceDimension, this.DataEntitySeriesDataIdentifier, out index);
      if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
        return this._seriesDataManager.GetRotationSpeedIndex((float) cursorDataPointValues.CursorValueForReferenceDimension, this.DataEntitySeriesDataIdentifier, out index);
      throw new NotSupportedException("Dimension not supported " + cursorDataPointValues.ReferenceDimension.DimensionType.Name);
    }

    /// <summary>
    /// Amplitude lookup by integer index; the int widens to double for the manager's GetValue
    /// overload used elsewhere with fractional indexes.
    /// </summary>
    public override bool TryGetAmplitude(int index, out float amplitudeValue)
    {
      return this._seriesDataManager.GetValue(index, this.DataEntitySeriesDataIdentifier, out amplitudeValue);
    }

    /// <summary>Gets the value for the given <paramref name="index" />.</summary>
    /// <param name="index">The index.</param>
    /// <param name="dimension">The dimension for which the value should be returned.</param>
    /// <param name="value">The output value for the given <paramref name="index" /> and <paramref name="dimension" />.</param>
    /// <returns>
    /// true if the retrieval was successful, otherwise false, in which
    /// case it should be safe to assume that <paramref name="value" />
    /// was set to <c>default(T)</c>.
    /// </returns>
    public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
    {
      if (dimension.DimensionType.Equals(_amplitudeDimensionType))
      {
        float amplitudeValue;
        bool flag = this._seriesDataManager.GetValue(index, this.DataEntitySeriesDataIdentifier, out amplitudeValue);
        value = (T) (object) amplitudeValue;
        return flag;
      }
      if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
      {
        DateTime timeValue;
        bool flag = this._seriesDataManager.GetTimeValue(index, this.DataEntitySeriesDataIdentifier, out timeValue);
        value = (T) (object) timeValue;
        return flag;
      }
      if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
      {
        float timeValue;
        bool flag = this._seriesDataManager.GetElapsedTimeValue(index, this.DataEntitySeriesDataIdentifier, out timeValue);
        value = (T) (object) timeValue;
        return flag;
      }
      if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
      {
        float timeValue;
        bool flag = this._seriesDataManager.GetRotationSpeedValue(index, this.DataEntitySeriesDataIdentifier, out timeValue);
        value = (T) (object) timeValue;
        return flag;
      }
      throw new NotSupportedException("Dimension not supported " + dimension.DimensionType.Name);
    }

    /// <summary>Gets the value for the given <paramref name="index" />.</summary>
    /// <param name="index">The index.</param>
    /// <param name="dimension">The dimension for which the value should be returned.</param>
    /// <param name="fsdValue">The output value for the given <paramref name="index" /> and <paramref name="dimension" />.</param>
    /// <returns>
    /// true if the retrieval was successful, otherwise false, in which
    /// case it should be safe to assume that <paramref name="fsdValue" />
    /// was set to <c>default(T)</c>.
    /// </returns>
    public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
    {
      return this._seriesDataManager.GetFsdValue(index, this.DataEntitySeriesDataIdentifier, out fsdValue);
    }

    /// <summary>Called when a dimension's unit changes.</summary>
    /// <param name="seriesDimension">The dimension whose unit changed.</param>
    public override void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat seriesDimension)
    {
      if (seriesDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
        this._seriesDataManager.HandleRotationSpeedDimensionChanged(this.DataEntitySeriesDataIdentifier);
      else if (seriesDimension.DimensionType.Equals(_amplitudeDimensionType))
        this._seriesDataManager.HandleAmplitudeDimensionChanged(this.DataEntitySeriesDataIdentifier);
      else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
        this._seriesDataManager.HandleElapsedTimeDimensionChanged(this.DataEntitySeriesDataIdentifier);
    }

    /// <summary>Called when a dimension's rectifier changes.</summary>
    /// <param name="seriesDimension">The dimension whose rectifier changed.</param>
    public override void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat seriesDimension)
    {
      if (seriesDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
        this._seriesDataManager.HandleRotationSpeedDimensionChanged(this.DataEntitySeriesDataIdentifier);
      else if (seriesDimension.DimensionType.Equals(_amplitudeDimensionType))
        this._seriesDataManager.HandleAmplitudeDimensionChanged(this.DataEntitySeriesDataIdentifier);
      else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
        this._seriesDataManager.HandleElapsedTimeDimensionChanged(this.DataEntitySeriesDataIdentifier);
    }

    /// <summary>Called when dimension's angle convention changed.</summary>
    /// <param name="seriesDimension">The dimension whose angle convention changed.</param>
    public override void HandleSeriesDimensionFloatAngleConventionChanged(
      ISeriesDimensionFloat seriesDimension)
    {
      if (seriesDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
        this._seriesDataManager.HandleRotationSpeedDimensionChanged(this.DataEntitySeriesDataIdentifier);
      else if (seriesDimension.DimensionType.Equals(_amplitudeDimensionType))
        this._seriesDataManager.HandleAmplitudeDimensionChanged(this.DataEntitySeriesDataIdentifier);
      else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
        this._seriesDataManager.HandleElapsedTimeDimensionChanged(this.DataEntitySeriesDataIdentifier);
    }

    /// <summary>Called when dimension's decibels manual reference level changed.</summary>
    /// <param name="seriesDimension">The dimension whose decibels manual reference level changed.</param>
    public override void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(
      ISeriesDimensionFloat seriesDimension)
    {
    }

    /// <summary>Called when dimension's decibels auto reference level changed.</summary>
    /// <param name="seriesDimension">The dimension whose decibels auto reference level changed.</param>
    public override void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(
      ISeriesDimensionFloat seriesDimension)
    {
    }

    /// <summary>Gets the value for the given <paramref name="index" />.</summary>
    /// <param name="index">The index.</param>
    /// <param name="dimension">The dimension for which the value should be returned.</param>
    /// <param name="decibelValue">The output value for the given <paramref name="index" /> and <paramref name="dimension" />.</param>
    /// <returns>
    /// true if the retrieval was successful, otherwise false, in which
    /// case it should be safe to assume that <paramref name="decibelValue" />
    /// was set to <c>default(T)</c>.
    /// </returns>
    public override bool GetDecibelValue<T>(
      double index,
      ISeriesDimension dimension,
      out T decibelValue)
    {
      throw new NotSupportedException();
    }

    public override T[] GetDecibelValues<T>(ISeriesDimension dimension)
    {
      throw new NotSupportedException();
    }

    public override bool GetDecibelFsdValue(
      double index,
      ISeriesDimension dimension,
      out float decibelFsdValue)
    {
      throw new NotSupportedException();
    }

    public override float[] GetDecibelFsdValues(ISeriesDimension dimension)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Removes the manager entry before unsubscribing and clearing dimensions; the entry is removed
    /// only if Initialize ran, and the `as` cast yields null for an identifier of another type.
    /// </summary>
    public override void Dispose()
    {
      if (this._initialized)
        this._seriesDataManager.RemoveDataEntity(this.DataIdentifier as DataEntitySeriesDataIdentifier);
      this.UnregisterCorrelationSeriesDataManagerEvents();
      // Clearing dimensions after the manager entry is removed means the manager no longer holds
      // this series' dimensions through its registered entry when they go away.
      this.SeriesDimensions.Clear();
      base.Dispose();
    }

    /// <summary>Determines whether the specified dimension is available.
    /// A dimension is considered unavailable when it cannot be used to
    /// compute reliable values, not even default ones.</summary>
    /// <param name="dimensionType">Type of the dimension.</param>
    /// <returns>
    /// 	<c>true</c> if the specified dimension is available; otherwise, <c>false</c>.
    /// </returns>
    public override bool IsDimensionAvailable(SeriesDimensionType dimensionType)
    {
      return dimensionType.Equals(SeriesDimensionType.RotationSpeed) ? this.IsRotationSpeedDimensionAvailable : base.IsDimensionAvailable(dimensionType);
    }

    /// <summary>
    /// Tries to compute the time at the given <paramref name="index" />.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <param name="dateTime">The resulting time, if the computation was successful;
    /// otherwise, the variable will be set to <see cref="F:System.DateTime.MinValue" />.</param>
    /// <returns>
    /// 	<c>true</c> if the computation is successful, <c>false</c> otherwise.
    /// </returns>
    protected override bool TryGetTime(double index, out DateTime dateTime)
    {
      return this._seriesDataManager.GetTimeValue(index, this.DataEntitySeriesDataIdentifier, out dateTime);
    }

    private void RegisterCorrelationSeriesDataManagerEvents()
    {
      // Guards the call although the constructor rejects a null manager; Unregister has the same
      // guard.
      if (this._seriesDataManager == null)
        return;
      this._seriesDataManager.SingleChannelIndexesChanged += new global::ch.AlraBex.Lantaria.EventHandler<CorrelationSeriesDataManager, MultipleOrderedItemsEventsArgs<KeyValuePair<DataEntitySeriesDataIdentifier, int>>>(this.OnSeriesPointsChanged);
      this._seriesDataManager.AllSingleChannelPointsRemoved += new global::ch.AlraBex.Lantaria.EventHandler<CorrelationSeriesDataManager, DataEntitySeriesDataIdentifierEventArgs>(this.OnSeriesAllPointsRemoved);
      // CorrelatedDataModified carries no identifier, so every series sharing the manager reports
      // itself modified.
      this._seriesDataManager.CorrelatedDataModified += new EventHandler(this.OnSeriesCorrelatedDataModified);
    }

    private void UnregisterCorrelationSeriesDataManagerEvents()
    {
      if (this._seriesDataManager == null)
        return;
      // Removal works with newly created delegates because delegate equality compares target and
      // method, matching the ones added in Register.
      this._seriesDataManager.SingleChannelIndexesChanged -= new global::ch.AlraBex.Lantaria.EventHandler<CorrelationSeriesDataManager, MultipleOrderedItemsEventsArgs<KeyValuePair<DataEntitySeriesDataIdentifier, int>>>(this.OnSeriesPointsChanged);
      this._seriesDataManager.AllSingleChannelPointsRemoved -= new global::ch.AlraBex.Lantaria.EventHandler<CorrelationSeriesDataManager, DataEntitySeriesDataIdentifierEventArgs>(this.OnSeriesAllPointsRemoved);
      this._seriesDataManager.CorrelatedDataModified -= new EventHandler(this.OnSeriesCorrelatedDataModified);
    }

    private void OnSeriesPointsChanged(
      CorrelationSeriesDataManager sender,
      MultipleOrderedItemsEventsArgs<KeyValuePair<DataEntitySeriesDataIdentifier, int>> args)
    {
      // Keeps only changes for this series and strips the identifier, for example
      // [(Add,(A,3)),(Remove,(B,5))] with this identifier A becomes [(Add,3)]; Where is deferred,
      // so filtering happens when NotifyPointsChanged enumerates.
      this.NotifyPointsChanged(args.ItemsChanges.Where<KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>>(i => object.Equals(i.Value.Key, DataIdentifier)).Select<KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>, KeyValuePair<OperationType, int>>(i => new KeyValuePair<OperationType, int>(i.Key, i.Value.Value)));
    }

    private void OnSeriesAllPointsRemoved(
      CorrelationSeriesDataManager correlationSeriesDataManager,
      DataEntitySeriesDataIdentifierEventArgs args)
    {
      // The manager raises this for any identifier it holds; only a match with this series clears
      // its points.
      if (!args.DataIdentifier.Equals(this.DataIdentifier))
        return;
      this.NotifyAllPointsRemoved();
    }

    private void OnSeriesCorrelatedDataModified(object sender, EventArgs eventArgs)
    {
      this.NotifySeriesModified();
    }

    /// <summary>
    /// Runs from the constructor, before the fixed dimensions are added, so the amplitude dimension
    /// is always the first entry added by this class.
    /// </summary>
    private void SetChannelType(SeriesDimensionType amplitudeDimensionType)
    {
      this._amplitudeDimensionType = amplitudeDimensionType;
      float fullDisplayMin;
      float fullDisplayMax;
      // The full display range is read for the measured data rectifier and becomes the amplitude
      // dimension's range.
      this._dataEntity.GetMinMaxAmplitudeFullDispayValues(this._dataEntity.MeasuredDataRectifier, out fullDisplayMin, out fullDisplayMax);
      // The preferred rectifier is passed twice and the measured data rectifier once, alongside
      // the entity's quantity and default unit, so the axis starts with the preferred rectifier
      // while knowing how the data was measured.
      this.SeriesDimensions.Add(amplitudeDimensionType, new SeriesDimensionFloat(amplitudeDimensionType, this, this._dataEntity.PhysicalQuantity, this._dataEntity.DefaultUnit, new FloatRange(fullDisplayMin, fullDisplayMax), this._dataEntity.PreferredRectifier, this._dataEntity.PreferredRectifier, this._dataEntity.MeasuredDataRectifier, null, 1f));
    }
  }
}
