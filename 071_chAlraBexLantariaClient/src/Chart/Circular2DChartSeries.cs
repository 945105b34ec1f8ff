/*
 * Base class for polar chart series that keep an adapter's angular and radial float arrays in step
 * with a curve. Each value comes from the radial or angular curve dimension as measured, baseline
 * or deviation data, chosen by BaselineMode. Batches of point changes are split into consecutive
 * runs of one operation type and passed in order to the abstract add, remove and update handlers.
 * Rebuilds, baseline-mode switches, relevant baseline or slow-roll changes and compensation
 * toggles reload both arrays, and dimension setting changes reload only the affected array. Every
 * adapter write in this class happens under m_lock.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Chart
{
  public abstract class Circular2DChartSeries : CurveBasedChartSeries
  {
    /// <summary>
    /// Set once in the constructor; their events are subscribed there and unsubscribed in Dispose.
    /// </summary>
    protected readonly CurveValueDimension m_radialCurveDimension;
    protected readonly CurveValueDimension m_angularCurveDimension;

    protected abstract ICircular2DChartSeriesAdapter Adapter { get; }

    public Circular2DChart Circular2DChart { get; }

    public CurveValueDimension RadialCurveDimension => m_radialCurveDimension;
    public CurveValueDimension AngularCurveDimension => m_angularCurveDimension;

    protected Circular2DChartSeries(Circular2DChart chart, Curve curve, CurveValueDimension radialCurveDimension, CurveValueDimension angularCurveDimension, ChartSeriesBaselineMode baselineMode)
      : base(curve, baselineMode)
    {
      if (chart == null)
      {
        throw new ArgumentNullException(nameof(chart));
      }

      Circular2DChart = chart;
      m_radialCurveDimension = radialCurveDimension;
      m_angularCurveDimension = angularCurveDimension;

      RegisterAngularCurveDimensionEvents();
      RegisterRadialCurveDimensionEvents();
    }

    public override void HandleApplySlowRollCompensationChanged()
    {
      SetAllValues();
    }

    public override void Dispose()
    {
      // Unsubscribing before base.Dispose keeps dimension events from reaching a series that is
      // being torn down.
      UnregisterRadialCurveDimensionEvents();
      UnregisterAngularCurveDimensionEvents();

      base.Dispose();
    }

    protected override void HandlePointsChanged(IEnumerable<KeyValuePair<OperationType, int>> indexes)
    {
      lock (m_lock)
      {
        // Undefined with an empty list is only a starting marker; ProcessCurrentOperations skips
        // it, so the first real key simply starts a new run.
        var currentOperation = OperationType.Undefined;
        var currentOperationIndexes = new List<int>();

        foreach (var keyValuePair in indexes)
        {
          // A change of key flushes the run collected so far. Example:
          // (Add,3),(Add,4),(Remove,1),(Add,5) gives HandlePointsAdded([3,4]), then
          // HandlePointsRemoved([1]), then HandlePointsAdded([5]), so the original order between
          // runs is kept.
          if (keyValuePair.Key != currentOperation)
          {
            ProcessCurrentOperations(currentOperation, currentOperationIndexes);

            currentOperation = keyValuePair.Key;
            // A fresh list keeps later indexes out of the run that was just handed to a handler.
            currentOperationIndexes = new List<int>();
          }
          currentOperationIndexes.Add(keyValuePair.Value);
        }
        // Flushes the last run. With empty input, this call sees Undefined and does nothing.
        ProcessCurrentOperations(currentOperation, currentOperationIndexes);
      }
    }

    protected override void HandleAllPointsRemoved()
    {
      lock (m_lock)
      {
        Adapter.RemoveAllValues();
      }
    }

    protected override void HandleCurveRebuilt()
    {
      SetAllValues();
    }

    protected override void HandleBaselineModeChanged()
    {
      SetAllValues();
    }

    protected override void HandleCurveBaselineDataChanged()
    {
      // Measure values are not read from baseline data, so only Baseline and Deviation reload; any
      // other mode throws NotSupportedException.
      switch (BaselineMode)
      {
        case ChartSeriesBaselineMode.Measure:
          return;
        case ChartSeriesBaselineMode.Baseline:
        case ChartSeriesBaselineMode.Deviation:
          SetAllValues();
          break;
        default:
          throw new NotSupportedException($"Value {BaselineMode} is not supported for baseline mode.");
      }
    }

    protected override void HandleCurveSlowrollDataChanged()
    {
      // This is an explicit cast, so a Curve that is not AxisSystemData throws
      // InvalidCastException.
      var axisSystemData = (AxisSystemData)Curve;

      var applyCompensation = axisSystemData.ApplySlowRollCompensation;

      // The arrays are reloaded only while ApplySlowRollCompensation is on; otherwise the change
      // is ignored.
      if (!applyCompensation)
      {
        return;
      }

      SetAllValues();
    }

    protected bool GetRadialValue(double index, out float value)
    {
      // Only Measure passes on the dimension's found flag; Baseline and Deviation always report
      // true. An unknown mode throws NotSupportedException.
      switch (BaselineMode)
      {
        case ChartSeriesBaselineMode.Measure:
          return m_radialCurveDimension.GetValue(index, out value);
        case ChartSeriesBaselineMode.Baseline:
          m_radialCurveDimension.GetBaselineValue(index, out value);
          return true;
        case ChartSeriesBaselineMode.Deviation:
          m_radialCurveDimension.GetBaselineDeviationValue(index, out value);
          return true;
        default:
          throw new NotSupportedException($"Value {BaselineMode} is not supported for baselinemode.");
      }
    }

    protected bool GetAngularValue(double index, out float value)
    {
      // Same rules as GetRadialValue, applied to the angular dimension.
      switch (BaselineMode)
      {
        case ChartSeriesBaselineMode.Measure:
          return m_angularCurveDimension.GetValue(index, out value);
        case ChartSeriesBaselineMode.Baseline:
          m_angularCurveDimension.GetBaselineValue(index, out value);
          return true;
        case ChartSeriesBaselineMode.Deviation:
          m_angularCurveDimension.GetBaselineDeviationValue(index, out value);
          return true;
        default:
          throw new NotSupportedException($"Value {BaselineMode} is not supported for baselinemode.");
      }
    }

    protected float[] GetRadialValues()
    {
      lock (m_lock)
      {
        // Example: with BaselineMode Baseline this returns the radial dimension's
        // GetBaselineValues(). Because m_lock is re-entrant, callers that already hold it do not
        // block.
        return BaselineMode switch
        {
          ChartSeriesBaselineMode.Measure => m_radialCurveDimension.GetValues(),
          ChartSeriesBaselineMode.Baseline => m_radialCurveDimension.GetBaselineValues(),
          ChartSeriesBaselineMode.Deviation => m_radialCurveDimension.GetBaselineDeviationValues(),
          _ => throw new NotSupportedException($"Value {BaselineMode} is not supported for baselinemode."),
        };
      }
    }

    protected float[] GetAngularValues()
    {
      lock (m_lock)
      {
        return BaselineMode switch
        {
          ChartSeriesBaselineMode.Measure => m_angularCurveDimension.GetValues(),
          ChartSeriesBaselineMode.Baseline => m_angularCurveDimension.GetBaselineValues(),
          ChartSeriesBaselineMode.Deviation => m_angularCurveDimension.GetBaselineDeviationValues(),
          _ => throw new NotSupportedException($"Value {BaselineMode} is not supported for baselinemode."),
        };
      }
    }

    protected virtual void SetAllValues()
    {
      lock (m_lock)
      {
        // The adapter takes the angular array first and the radial array second, the reverse of
        // the order they are fetched in. The method is virtual, so derived classes can replace the
        // full load.
        var radialValues = GetRadialValues();
        var angularValues = GetAngularValues();
        Adapter.SetAllValues(angularValues, radialValues);
      }
    }

    private void ProcessCurrentOperations(OperationType currentOperation, IEnumerable<int> currentOperationIndexes)
    {
      // Skips the Undefined starting marker and empty runs; operation types without a case below
      // are dropped without notice.
      if (currentOperation == OperationType.Undefined || !currentOperationIndexes.Any())
      {
        return;
      }

      switch (currentOperation)
      {
        case OperationType.Remove:
          HandlePointsRemoved(currentOperationIndexes);
          break;
        case OperationType.Add:
          HandlePointsAdded(currentOperationIndexes);
          break;
        case OperationType.Update:
          HandlePointsUpdated(currentOperationIndexes);
          break;
      }
    }

    /// <summary>
    /// Each call receives the indexes of one run, in the order they arrived.
    /// </summary>
    protected abstract void HandlePointsAdded(IEnumerable<int> currentOperationIndexes);
    protected abstract void HandlePointsRemoved(IEnumerable<int> currentOperationIndexes);

    protected abstract void HandlePointsUpdated(IEnumerable<int> currentOperationIndexes);

    /// <summary>
    /// Held around the array reads and adapter writes in this class; it is protected so derived
    /// classes can lock on the same object.
    /// </summary>
    protected readonly object m_lock = new object();

    private void RegisterAngularCurveDimensionEvents()
    {
      // The angular dimension is not subscribed to ValueModeChanged, unlike the radial dimension
      // below.
      m_angularCurveDimension.UnitChanged += OnAngularCurveDimensionUnitChanged;
      m_angularCurveDimension.RectifierChanged += OnAngularCurveDimensionRectifierChanged;
      m_angularCurveDimension.AngleConventionChanged += OnAngularCurveDimensionAngleConventionChanged;
    }

    private void UnregisterAngularCurveDimensionEvents()
    {
      // Must match the subscriptions above exactly, so that Dispose leaves no handler on the
      // dimension.
      m_angularCurveDimension.UnitChanged -= OnAngularCurveDimensionUnitChanged;
      m_angularCurveDimension.RectifierChanged -= OnAngularCurveDimensionRectifierChanged;
      m_angularCurveDimension.AngleConventionChanged -= OnAngularCurveDimensionAngleConventionChanged;
    }

    private void RegisterRadialCurveDimensionEvents()
    {
      m_radialCurveDimension.UnitChanged += OnRadialCurveDimensionUnitChanged;
      m_radialCurveDimension.RectifierChanged += OnRadialCurveDimensionRectifierChanged;
      m_radialCurveDimension.AngleConventionChanged += OnRadialCurveDimensionAngleConventionChanged;
      m_radialCurveDimension.ValueModeChanged += OnRadialCurveDimensionValueModeChanged;
    }

    private void UnregisterRadialCurveDimensionEvents()
    {
      m_radialCurveDimension.UnitChanged -= OnRadialCurveDimensionUnitChanged;
      m_radialCurveDimension.RectifierChanged -= OnRadialCurveDimensionRectifierChanged;
      m_radialCurveDimension.AngleConventionChanged -= OnRadialCurveDimensionAngleConventionChanged;
      m_radialCurveDimension.ValueModeChanged -= OnRadialCurveDimensionValueModeChanged;
    }

    /// <summary>
    /// Loads the values for the current baseline mode, as SetAllValues does.
    /// </summary>
    private void HandleAngularCurveDimensionUnitChanged()
    {
      lock (m_lock)
      {
        Adapter.SetAngularValues(GetAngularValues());
      }
    }

    /// <summary>
    /// Sends only the radial array to the adapter, selected by the current BaselineMode.
    /// </summary>
    private void HandleRadialCurveDimensionUnitChanged()
    {
      lock (m_lock)
      {
        Adapter.SetRadialValues(GetRadialValues());
      }
    }

    private void OnRadialCurveDimensionUnitChanged(object sender, EventArgs e)
    {
      // Unit, rectifier, angle convention and value mode changes all take this same radial reload
      // path.
      HandleRadialCurveDimensionUnitChanged();
    }

    private void OnRadialCurveDimensionRectifierChanged(object sender, EventArgs e)
    {
      HandleRadialCurveDimensionUnitChanged();
    }

    private void OnRadialCurveDimensionAngleConventionChanged(object sender, EventArgs e)
    {
      HandleRadialCurveDimensionUnitChanged();
    }

    private void OnRadialCurveDimensionValueModeChanged(object sender, EventArgs e)
    {
      HandleRadialCurveDimensionUnitChanged();
    }

    private void OnAngularCurveDimensionUnitChanged(object sender, EventArgs e)
    {
      HandleAngularCurveDimensionUnitChanged();
    }

    private void OnAngularCurveDimensionRectifierChanged(object sender, EventArgs e)
    {
      HandleAngularCurveDimensionUnitChanged();
    }

    private void OnAngularCurveDimensionAngleConventionChanged(object sender, EventArgs e)
    {
      HandleAngularCurveDimensionUnitChanged();
    }
  }
}
