/*
 * Lets a curve show either a whole one-index series or a contiguous window of it picked by a data
 * limitation. Single-value reads turn a curve index into a series index by adding the limitation's
 * MinIndex, and array reads copy PointCount elements starting at MinIndex. The Set methods build a
 * new limitation only when it differs from the current one. Replacing it disposes the old one,
 * moves the event subscription over and raises a change notification. Series events are passed on
 * through the base class's Notify methods, and a recursive ReaderWriterLockSlim guards the
 * limitation field.
 */
using System;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
  /// <summary>
  /// Plot series.
  /// </summary>
  public class CurveSeries1IndexAdapter : CurveSeriesAdapter
  {
    #region Fields

    /// <summary>
    /// Recursion is required because reads nest. PointCount and the Get methods take the read lock
    /// and then read DataLimitation, which takes it again. SetDataLimitation holds the write lock
    /// while RegisterDataLimitationEvents reads DataLimitation under the read lock.
    /// </summary>
    private readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    private readonly ISeries1Index m_series;
    /// <summary>
    /// Null means no limitation, so the curve covers the whole series.
    /// </summary>
    private ISeries1IndexDataLimitation m_dataLimitation;

    #endregion

    /// <summary>
    /// Curve point count.
    /// </summary>
    public override int PointCount
    {
      get
      {
        m_lock.EnterReadLock();

        try
        {
          // Once a limitation exists, its PointCount wins even when it is 0; the series count is
          // used only when the field is null.
          return DataLimitation?.PointCount ?? m_series.PointCount;
        }
        finally
        {
          m_lock.ExitReadLock();
        }
      }
    }

    public override bool IsSlowRollSupported => m_series is ISlowRollSeries;

    /// <summary>
    /// Curve data limitation.
    /// </summary>
    public ISeries1IndexDataLimitation DataLimitation
    {
      get
      {
        m_lock.EnterReadLock();

        try
        {
          return m_dataLimitation;
        }
        finally
        {
          m_lock.ExitReadLock();
        }
      }
      private set
      {
        // Equality is checked before swapping, because SetDataLimitation disposes the old value.
        // object.Equals treats two nulls as equal, so clearing an absent limitation raises
        // nothing.
        bool limitationHasChanged = !Equals(m_dataLimitation, value);

        SetDataLimitation(value);

        if (limitationHasChanged)
        {
          // Raised after the write lock is released, but the Set methods still hold their
          // upgradeable read lock at this point.
          NotifyDataLimitationChanged();
        }
      }
    }

    public CurveSeries1IndexAdapter(ISeries1Index series) : base(series)
    {
      m_series = series;

      // The adapter stays subscribed to the series until Dispose is called.
      RegisterSeriesEvents();
    }

    #region Public methods

    public override bool GetValue<T>(double index, ISeriesDimension seriesDimension, out T value)
    {
      m_lock.EnterReadLock();

      try
      {
        // With MinIndex 40 and PointCount 10, curve index 3 reads series index 43. With PointCount
        // 0 the index passes through unchanged, whereas the array methods return an empty array in
        // that case.
        var valueIndex = DataLimitation == null || DataLimitation.PointCount == 0
          ? index
          : index + DataLimitation.MinIndex;

        return m_series.GetValue(valueIndex, seriesDimension, out value);
      }
      finally
      {
        m_lock.ExitReadLock();
      }
    }

    public override bool GetFsdValue(double index, ISeriesDimension seriesDimension, out float fsdValue)
    {
      m_lock.EnterReadLock();

      try
      {
        var valueIndex = DataLimitation == null || DataLimitation.PointCount == 0
          ? index
          : index + DataLimitation.MinIndex;

        return m_series.GetFsdValue(valueIndex, seriesDimension, out fsdValue);
      }
      finally
      {
        m_lock.ExitReadLock();
      }
    }

    public override T[] GetValues<T>(ISeriesDimension seriesDimension)
    {
      // The full series array is fetched outside the adapter lock; only the windowing below runs
      // under it.
      var originalValues = m_series.GetValues<T>(seriesDimension);

      m_lock.EnterReadLock();

      try
      {
        // Without a limitation the series array is returned unchanged.
        if (DataLimitation == null) return originalValues;
        // An empty result comes back when the series holds no element at MinIndex or the window is
        // empty.
        if (originalValues.Length <= DataLimitation.MinIndex || DataLimitation.PointCount == 0) return new T[0];

        // For a 100-element array with MinIndex 40 and PointCount 10, elements 40 through 49
        // become indices 0 through 9.
        var filteredValues = new T[DataLimitation.PointCount];

        Array.Copy(originalValues, DataLimitation.MinIndex, filteredValues, 0, DataLimitation.PointCount);

        return filteredValues;
      }
      finally
      {
        m_lock.ExitReadLock();
      }
    }

    public override float[] GetFsdValues(ISeriesDimension seriesDimension)
    {
      // Same windowing as GetValues, applied to the full-scale float array.
      var originalValues = m_series.GetFsdValues(seriesDimension);

      m_lock.EnterReadLock();

      try
      {
        if (DataLimitation == null) return originalValues;
        if (originalValues.Length <= DataLimitation.MinIndex || DataLimitation.PointCount == 0) return new float[0];

        var filteredValues = new float[DataLimitation.PointCount];

        Array.Copy(originalValues, DataLimitation.MinIndex, filteredValues, 0, DataLimitation.PointCount);

        return filteredValues;
      }
      finally
      {
        m_lock.ExitReadLock();
      }
    }

    public override bool GetDecibelValue<T>(double index, ISeriesDimension seriesDimension, out T value)
    {
      m_lock.EnterReadLock();

      try
      {
        var valueIndex = DataLimitation == null || DataLimitation.PointCount == 0
          ? index
          : index + DataLimitation.MinIndex;

        return m_series.GetDecibelValue(valueIndex, seriesDimension, out value);
      }
      finally
      {
        m_lock.ExitReadLock();
      }
    }

    public override bool GetDecibelFsdValue(double index, ISeriesDimension seriesDimension, out float fsdValue)
    {
      m_lock.EnterReadLock();

      try
      {
        var valueIndex = DataLimitation == null || DataLimitation.PointCount == 0
          ? index
          : index + DataLimitation.MinIndex;

        return m_series.GetDecibelFsdValue(valueIndex, seriesDimension, out fsdValue);
      }
      finally
      {
        m_lock.ExitReadLock();
      }
    }

    public override T[] GetDecibelValues<T>(ISeriesDimension seriesDimension)
    {
      // Same windowing as GetValues, applied to the decibel values.
      var originalValues = m_series.GetDecibelValues<T>(seriesDimension);

      m_lock.EnterReadLock();

      try
      {
        if (DataLimitation == null) return originalValues;
        if (originalValues.Length <= DataLimitation.MinIndex || DataLimitation.PointCount == 0) return new T[0];

        var filteredValues = new T[DataLimitation.PointCount];

        Array.Copy(originalValues, DataLimitation.MinIndex, filteredValues, 0, DataLimitation.PointCount);

        return filteredValues;
      }
      finally
      {
        m_lock.ExitReadLock();
      }
    }

    public override float[] GetDecibelFsdValues(ISeriesDimension seriesDimension)
    {
      // Same windowing as GetValues, applied to the decibel full-scale values.
      var originalValues = m_series.GetDecibelFsdValues(seriesDimension);

      m_lock.EnterReadLock();

      try
      {
        if (DataLimitation == null) return originalValues;
        if (originalValues.Length <= DataLimitation.MinIndex || DataLimitation.PointCount == 0) return new float[0];

        var filteredValues = new float[DataLimitation.PointCount];

        Array.Copy(originalValues, DataLimitation.MinIndex, filteredValues, 0, DataLimitation.PointCount);

        return filteredValues;
      }
      finally
      {
        m_lock.ExitReadLock();
      }
    }

    public override float[] GetBaselineDeviationValues(ISeriesDimensionFloat seriesDimensionFloat,
      SeriesDimensionType seriesDimensionType)
    {
      // Baseline data comes from the dimension's own series, not from the wrapped series. Anything
      // that is not a baseline series yields an empty array.
      if (seriesDimensionFloat.Series is not IBaselineSeries baselineSeries) return new float[0];

      // The indexer picks the baseline series' dimension of the given type, which is passed
      // alongside the dimension being measured.
      float[] values = baselineSeries.GetBaselineDeviationValues(seriesDimensionFloat, baselineSeries[seriesDimensionType]);

      return FilterArray(values);
    }

    public override float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat seriesDimensionFloat,
      SeriesDimensionType seriesDimensionType)
    {
      if (seriesDimensionFloat.Series is not IBaselineSeries baselineSeries) return new float[0];

      // Same as above, but for full-scale deviation values; the result is windowed by FilterArray.
      float[] values = baselineSeries.GetBaselineDeviationFsdValues(seriesDimensionFloat, baselineSeries[seriesDimensionType]);

      return FilterArray(values);
    }

    public override float[] GetBaselineValues(ISeriesDimensionFloat seriesDimensionFloat)
    {
      if (seriesDimensionFloat.Series is not IBaselineSeries baselineSeries) return new float[0];

      float[] values = baselineSeries.GetBaselineValues(seriesDimensionFloat);

      return FilterArray(values);
    }

    public override float[] GetBaselineFsdValues(ISeriesDimensionFloat seriesDimensionFloat)
    {
      if (seriesDimensionFloat.Series is not IBaselineSeries baselineSeries) return new float[0];

      float[] values = baselineSeries.GetBaselineFsdValues(seriesDimensionFloat);

      return FilterArray(values);
    }

    public override bool GetSlowRollVector(out float amplitudeValue, out float phaseValue)
    {
      // Without slow-roll support, both outputs are NaN and the call reports false.
      if (m_series is not ISlowRollSeries slowRollSeries)
      {
        amplitudeValue = float.NaN;
        phaseValue = float.NaN;

        return false;
      }

      return slowRollSeries.GetSlowRollVector(out amplitudeValue, out phaseValue);
    }

    public override void SetDataLimitation<TMin, TMax>(SeriesDimensionType minSeriesDimensionType,
      SeriesDimensionType maxSeriesDimensionType, TMin minValue, TMax maxValue, bool includeMin = true,
      bool includeMax = true)
    {
      // Only one thread may hold the upgradeable lock at a time, so two setters cannot interleave
      // their compare and replace steps. The write lock is taken later inside SetDataLimitation.
      m_lock.EnterUpgradeableReadLock();

      try
      {
        var minSeriesDimension1 = m_series[minSeriesDimensionType];
        var maxSeriesDimension1 = m_series[maxSeriesDimensionType];
        // The cast only matches a limitation with exactly these type arguments. Any other kind
        // yields null and is always replaced.
        var currentSeries1Index =
          DataLimitation as Series1IndexDataLimitation<TMin, TMax>;

        // A new limitation is built only when Compare reports a difference, so repeating identical
        // arguments raises no notification.
        if (currentSeries1Index == null ||
            !currentSeries1Index.Compare(minSeriesDimension1, maxSeriesDimension1, minValue, maxValue,
              includeMin, includeMax))
          DataLimitation = new Series1IndexDataLimitation<TMin, TMax>(minSeriesDimension1,
            maxSeriesDimension1, minValue, maxValue, includeMin, includeMax);
      }
      finally
      {
        m_lock.ExitUpgradeableReadLock();
      }
    }

    public override void SetMinDataLimitation<T>(SeriesDimensionType minSeriesDimensionType, T minValue,
      bool includeMin = true)
    {
      m_lock.EnterUpgradeableReadLock();

      try
      {
        var minSeriesDimension = m_series[minSeriesDimensionType];
        var currentSeries1Index =
          DataLimitation as Series1IndexDataLimitation<T, T>;

        // The upper end is fixed at m_series.PointCount - 1, the last index at call time, and is
        // always inclusive. The limitation is also rebuilt when the current one has no
        // MaxSeriesDimension.
        if (currentSeries1Index == null ||
            !currentSeries1Index.Compare(minSeriesDimension, minValue, m_series.PointCount - 1, includeMin, true) ||
            currentSeries1Index.MaxSeriesDimension == null)
          DataLimitation =
            new Series1IndexDataLimitation<T, T>(minSeriesDimension, minValue, m_series.PointCount - 1, includeMin,
              true);
      }
      finally
      {
        m_lock.ExitUpgradeableReadLock();
      }
    }

    public override void SetElteToLimitation<T>(SeriesDimensionType maxSeriesDimensionType, T maxValue,
      bool includeMax = true)
    {
      m_lock.EnterUpgradeableReadLock();

      try
      {
        var maxSeriesDimension = m_series[maxSeriesDimensionType];
        var currentSeries1Index =
          DataLimitation as Series1IndexDataLimitation<T, T>;

        // Mirror of SetMinDataLimitation: the lower end is fixed at 0 and inclusive. The
        // limitation is rebuilt when the current one has no MinSeriesDimension.
        if (currentSeries1Index == null ||
            !currentSeries1Index.Compare(0, maxSeriesDimension, maxValue, true, includeMax) ||
            currentSeries1Index.MinSeriesDimension == null)
          DataLimitation = new Series1IndexDataLimitation<T, T>(0, maxSeriesDimension, maxValue, true, includeMax);
      }
      finally
      {
        m_lock.ExitUpgradeableReadLock();
      }
    }

    public override void SetLastValuesDataLimitation(SeriesDimensionType dimensionType)
    {
      m_lock.EnterUpgradeableReadLock();

      try
      {
        var dimension = m_series[dimensionType];
        var currentSeries1Index = DataLimitation as Series1IndexLastValuesDataLimitation;

        // Only the dimension is compared; a matching last-values limitation is kept as is.
        if (currentSeries1Index == null || !Equals(dimension, currentSeries1Index.SeriesDimension))
          DataLimitation = new Series1IndexLastValuesDataLimitation(dimension);
      }
      finally
      {
        m_lock.ExitUpgradeableReadLock();
      }
    }

    public override void ClearDataLimitation()
    {
      m_lock.EnterUpgradeableReadLock();

      try
      {
        // Going through the property disposes any current limitation and notifies only if one was
        // set.
        DataLimitation = null;
      }
      finally
      {
        m_lock.ExitUpgradeableReadLock();
      }
    }

    public virtual double GetCurveIndex(double seriesIndex)
    {
      // Inverse of the mapping in GetValue: series index 43 with MinIndex 40 gives curve index 3.
      // No lock is held here, so each DataLimitation read locks separately.
      if (DataLimitation == null || DataLimitation.PointCount <= 0)
        return seriesIndex;

      return seriesIndex - DataLimitation.MinIndex;
    }

    public virtual bool TryGetSeriesIndex(double curveIndex, out double seriesIndex)
    {
      // Always reports success; the result is not checked against the window bounds.
      seriesIndex = DataLimitation != null && DataLimitation.PointCount > 0
        ? curveIndex + DataLimitation.MinIndex
        : curveIndex;
      return true;
    }

    public override void Dispose()
    {
      // Calls the private SetDataLimitation directly, so the current limitation is disposed
      // without raising a change notification.
      UnregisterSeriesEvents();

      SetDataLimitation(null);
    }

    #endregion

    #region Private methods

    private void RegisterSeriesEvents()
    {
      if (m_series == null)
        return;

      m_series.PointsChanged += OnSeriesPointsChanged;
      m_series.AllPointsUpdated += OnSeriesAllPointsUpdated;
      m_series.AllPointsRemoved += OnSeriesAllPointsRemoved;

      if (m_series is IBaselineSeries baselineSeries) baselineSeries.BaselineDataChanged += OnBaselineDataChanged;
      if (m_series is ISlowRollSeries slowRollSeries) slowRollSeries.SlowRollDataChanged += OnSlowRollDataChanged;
    }

    private void UnregisterSeriesEvents()
    {
      if (m_series == null)
        return;

      m_series.PointsChanged -= OnSeriesPointsChanged;
      m_series.AllPointsUpdated -= OnSeriesAllPointsUpdated;
      m_series.AllPointsRemoved -= OnSeriesAllPointsRemoved;

      if (m_series is IBaselineSeries baselineSeries) baselineSeries.BaselineDataChanged -= OnBaselineDataChanged;
      if (m_series is ISlowRollSeries slowRollSeries) slowRollSeries.SlowRollDataChanged -= OnSlowRollDataChanged;
    }

    private void SetDataLimitation(ISeries1IndexDataLimitation dataLimitation)
    {
      m_lock.EnterWriteLock();

      try
      {
        // Unregistering must happen before the field is replaced, because
        // UnregisterDataLimitationEvents reads the old value through the property.
        if (m_dataLimitation != null)
        {
          UnregisterDataLimitationEvents();

          m_dataLimitation.Dispose();
        }

        m_dataLimitation = dataLimitation;

        if (m_dataLimitation != null)
        {
          // Reads the new value through DataLimitation, entering the read lock while the write
          // lock is held, which the recursion policy allows.
          RegisterDataLimitationEvents();
        }
      }
      finally
      {
        m_lock.ExitWriteLock();
      }
    }

    private void RegisterDataLimitationEvents()
    {
      if (DataLimitation == null) return;

      DataLimitation.DataLimitationChanged += OnDataLimitationChanged;
    }

    private void UnregisterDataLimitationEvents()
    {
      if (DataLimitation == null) return;

      DataLimitation.DataLimitationChanged -= OnDataLimitationChanged;
    }

    /// <summary>
    /// Shared windowing for the baseline arrays, following the same rules as GetValues.
    /// </summary>
    private float[] FilterArray(float[] originalValues)
    {
      m_lock.EnterReadLock();

      try
      {
        if (DataLimitation == null) return originalValues;
        if (originalValues.Length <= DataLimitation.MinIndex || DataLimitation.PointCount == 0) return new float[0];

        var filteredValues = new float[DataLimitation.PointCount];

        Array.Copy(originalValues, DataLimitation.MinIndex, filteredValues, 0, DataLimitation.PointCount);

        return filteredValues;
      }
      finally
      {
        m_lock.ExitReadLock();
      }
    }

    #endregion

    #region Event Handling

    /// <summary>
    /// Indices in ItemsChanges are series indices and are forwarded untranslated, so they line up
    /// with curve indices only when no limitation is set.
    /// </summary>
    protected virtual void OnSeriesPointsChanged(object sender, MultipleOrderedItemsEventsArgs<int> e)
    {
      // If not filtering, retransmit event.
      if (DataLimitation != null) return;

      NotifyPointsChanged(e.ItemsChanges);
    }

    private void OnSeriesAllPointsRemoved(object sender, EventArgs eventArgs)
    {
      // Passed on whether or not a limitation is active.
      NotifyAllPointsRemoved();
    }

    private void OnSeriesAllPointsUpdated(object sender, EventArgs eventArgs)
    {
      // Passed on whether or not a limitation is active.
      NotifyAllPointsUpdated();
    }

    private void OnBaselineDataChanged(IBaselineSeries baselineSeries, EventArgs eventArgs)
    {
      NotifyBaselineDataChanged();
    }

    private void OnSlowRollDataChanged(ISlowRollSeries sender, EventArgs args)
    {
      NotifySlowRollDataChanged();
    }

    private void OnDataLimitationChanged(ISeries1IndexDataLimitation sender, EventArgs args)
    {
      // Changes raised by the current limitation itself surface as the adapter's data limitation
      // notification.
      NotifyDataLimitationChanged();
    }

    #endregion
  }
}
