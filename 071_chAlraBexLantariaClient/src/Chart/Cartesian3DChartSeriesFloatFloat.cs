/*
 * Feeds a 3D Cartesian chart adapter with float X, Y and Z arrays from a curve. Y comes from the
 * base series, and X and Z come from two extra curve dimensions. The constructor checks the
 * dimensions, creates the adapter through the factory manager, loads every value under m_lock and
 * only then subscribes to curve and dimension events. Full reloads pick Measure, Baseline or
 * Deviation arrays by BaselineMode, while single-point updates and inserts read one value per
 * axis. When an X or Z dimension changes its unit, rectifier, angle convention or value mode, only
 * that axis is reloaded.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Chart
{
  public class Cartesian3DChartSeriesFloatFloat : Cartesian3DChartSeries<float, float>
  {
    /// <summary>
    /// Created once in the constructor and disposed last in Dispose; the Adapter override hands it
    /// to the base class.
    /// </summary>
    private readonly ICartesian3DChartSeriesAdapter<float, float> m_adapter;

    protected override ICartesian3DChartSeriesAdapter<float, float> Adapter => m_adapter;

    /// <summary>
    /// Non-generic view of the same adapter, for code that only knows ChartSeries.
    /// </summary>
    public override IChartSeriesAdapter ChartSeriesAdapter => Adapter;

    public CurveValueDimension XCurveDimension { get; }
    public CurveValueDimension ZCurveDimension { get; }

    public Cartesian3DChartSeriesFloatFloat(Cartesian3DChart chart, Curve curve, CurveValueDimension xCurveDimension, CurveValueDimension yCurveDimension, CurveValueDimension zCurveDimension, ChartSeriesBaselineMode baselineMode)
      : base(chart, curve, yCurveDimension, baselineMode)
    {
      if (xCurveDimension == null)
      {
        throw new ArgumentNullException(nameof(xCurveDimension));
      }

      if (zCurveDimension == null)
      {
        throw new ArgumentNullException(nameof(zCurveDimension));
      }

      // The adapter and both dimensions must be assigned before the SetAllValues call below,
      // because that call reads Adapter, XCurveDimension and ZCurveDimension.
      m_adapter = ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter<ICartesian3DChartSeriesAdapter<float, float>>(curve.DataSeries, this);
      XCurveDimension = xCurveDimension;
      ZCurveDimension = zCurveDimension;

      // Set the values directly.
      lock (m_lock)
      {
        // SetAllValues takes X and Z from GetXValues and GetZValues, which follow BaselineMode.
        SetAllValues();
      }

      // Subscribing after the first full load means no handler can run before the adapter holds
      // the initial arrays.
      RegisterCurveEvents();
      RegisterXCurveDimensionEvents();
      RegisterZCurveDimensionEvents();
    }

    public override void Dispose()
    {
      // Unsubscribing first keeps curve and dimension events from reaching this series while the
      // base and the adapter are torn down.
      UnregisterCurveEvents();
      UnregisterXCurveDimensionEvents();
      UnregisterZCurveDimensionEvents();

      base.Dispose();

      // The adapter is released after base.Dispose, so the base cleanup still runs against a live
      // adapter.
      m_adapter?.Dispose();
    }

    protected override float[] GetXValues()
    {
      lock (m_lock)
      {
        // Example: with BaselineMode Deviation, X becomes
        // XCurveDimension.GetBaselineDeviationValues(). A mode outside the three known values
        // throws NotSupportedException. The lock is re-entrant, so calling this from SetAllValues
        // while m_lock is already held does not block.
        return BaselineMode switch
        {
          ChartSeriesBaselineMode.Measure => XCurveDimension.GetValues(),
          ChartSeriesBaselineMode.Baseline => XCurveDimension.GetBaselineValues(),
          ChartSeriesBaselineMode.Deviation => XCurveDimension.GetBaselineDeviationValues(),
          _ => throw new NotSupportedException()
        };
      }
    }

    protected override float[] GetZValues()
    {
      lock (m_lock)
      {
        // Same selection as GetXValues, applied to the Z dimension.
        return BaselineMode switch
        {
          ChartSeriesBaselineMode.Measure => ZCurveDimension.GetValues(),
          ChartSeriesBaselineMode.Baseline => ZCurveDimension.GetBaselineValues(),
          ChartSeriesBaselineMode.Deviation => ZCurveDimension.GetBaselineDeviationValues(),
          _ => throw new NotSupportedException()
        };
      }
    }

    protected override void HandlePointUpdated(int index)
    {
      // The found flags are ignored; X and Z follow BaselineMode as Y does.
      GetValue(XCurveDimension, index, out var xValue);
      GetYValue(index, out var yValue);
      GetValue(ZCurveDimension, index, out var zValue);
      // All three values for the same index go to the base in one call.
      UpdateValuePair(index, xValue, yValue, zValue);
    }

    protected override void HandlePointAdded(int index)
    {
      // A new point reads its three values at index and inserts them through the private overload
      // below.
      InsertValuePair(index);
    }

    protected override void HandleCurveRebuilt()
    {
      // Set the values directly.
      lock (m_lock)
      {
        // Every array is fetched again and replaced as a whole rather than patched point by point.
        SetAllValues();
      }
    }

    private void InsertValuePair(int index)
    {
      GetValue(XCurveDimension, index, out var xValue);
      GetYValue(index, out var yValue);
      GetValue(ZCurveDimension, index, out var zValue);
      InsertValuePair(index, xValue, yValue, zValue);
    }

    private void SetAllValues()
    {
      var xValues = GetXValues();
      var yValues = GetYValues();
      var zValues = GetZValues();
      // Fetches the arrays in X, Y, Z order and hands them over in one call. Callers take m_lock
      // first, as the constructor and HandleCurveRebuilt do.
      Adapter.SetAllValues(xValues, yValues, zValues);
    }

    private void RegisterXCurveDimensionEvents()
    {
      if (XCurveDimension != null)
      {
        // All four dimension events lead to the same handler, which reloads only the X axis.
        XCurveDimension.UnitChanged += OnXCurveDimensionUnitChanged;
        XCurveDimension.RectifierChanged += OnXCurveDimensionRectifierChanged;
        XCurveDimension.AngleConventionChanged += OnXCurveDimensionAngleConventionChanged;
        XCurveDimension.ValueModeChanged += OnXCurveDimensionValueModeChanged;
      }
    }

    private void UnregisterXCurveDimensionEvents()
    {
      if (XCurveDimension != null)
      {
        // Must remove exactly the handlers added in RegisterXCurveDimensionEvents, or the
        // dimension's events keep a reference to this series after Dispose.
        XCurveDimension.UnitChanged -= OnXCurveDimensionUnitChanged;
        XCurveDimension.RectifierChanged -= OnXCurveDimensionRectifierChanged;
        XCurveDimension.AngleConventionChanged -= OnXCurveDimensionAngleConventionChanged;
        XCurveDimension.ValueModeChanged -= OnXCurveDimensionValueModeChanged;
      }
    }

    private void RegisterZCurveDimensionEvents()
    {
      if (ZCurveDimension != null)
      {
        // Mirrors the X registration for the Z dimension.
        ZCurveDimension.UnitChanged += OnZCurveDimensionUnitChanged;
        ZCurveDimension.RectifierChanged += OnZCurveDimensionRectifierChanged;
        ZCurveDimension.AngleConventionChanged += OnZCurveDimensionAngleConventionChanged;
        ZCurveDimension.ValueModeChanged += OnZCurveDimensionValueModeChanged;
      }
    }

    private void UnregisterZCurveDimensionEvents()
    {
      if (ZCurveDimension != null)
      {
        ZCurveDimension.UnitChanged -= OnZCurveDimensionUnitChanged;
        ZCurveDimension.RectifierChanged -= OnZCurveDimensionRectifierChanged;
        ZCurveDimension.AngleConventionChanged -= OnZCurveDimensionAngleConventionChanged;
        ZCurveDimension.ValueModeChanged -= OnZCurveDimensionValueModeChanged;
      }
    }

    private void HandleXCurveDimensionUnitChanged()
    {
      // The rectifier, angle convention and value mode handlers also end up here, so each of them
      // reloads only X.
      ReloadXValues();
    }

    private void HandleZCurveDimensionUnitChanged()
    {
      ReloadZValues();
    }

    private void OnXCurveDimensionUnitChanged(object sender, EventArgs e)
    {
      HandleXCurveDimensionUnitChanged();
    }

    private void OnXCurveDimensionRectifierChanged(object sender, EventArgs e)
    {
      HandleXCurveDimensionUnitChanged();
    }

    private void OnXCurveDimensionAngleConventionChanged(object sender, EventArgs e)
    {
      HandleXCurveDimensionUnitChanged();
    }

    private void OnXCurveDimensionValueModeChanged(object sender, EventArgs e)
    {
      HandleXCurveDimensionUnitChanged();
    }

    private void OnZCurveDimensionUnitChanged(object sender, EventArgs e)
    {
      HandleZCurveDimensionUnitChanged();
    }

    private void OnZCurveDimensionRectifierChanged(object sender, EventArgs e)
    {
      HandleZCurveDimensionUnitChanged();
    }

    private void OnZCurveDimensionAngleConventionChanged(object sender, EventArgs e)
    {
      HandleZCurveDimensionUnitChanged();
    }

    private void OnZCurveDimensionValueModeChanged(object sender, EventArgs e)
    {
      HandleZCurveDimensionUnitChanged();
    }
  }
}
