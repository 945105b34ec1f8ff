/*
 * Base for curve series drawn on a Cartesian 2D chart, with X values of type TX supplied by
 * subclasses and Y values taken from a curve value dimension. BaselineMode selects measured,
 * baseline or baseline-deviation Y values, both for whole-array reloads and for single points.
 * Batched point changes are split into runs of one operation and passed to add, remove or update
 * handlers. These handlers, the full reloads and the remove-all path all run under _lock, so
 * adapter updates don't interleave. Changes to the Y dimension's unit, rectifier, angle
 * convention, value mode or decibel reference reload every Y value, while curve-format changes
 * only update line and marker visibility.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
  public abstract class Cartesian2DChartSeries<TX> : CurveBasedChartSeries
  {
    /// <summary>
    /// Guards every adapter update in this class; subclasses can take it too, since it is
    /// protected.
    /// </summary>
    protected readonly object _lock = new object();

    protected readonly CurveValueDimension _yCurveDimension;

    protected abstract ICartesian2DChartSeriesAdapter<TX> Adapter { get; }

    public abstract IDimension DimensionX { get; }

    #region Properties
    /// <summary>
    /// A null YCurveDimension counts as a match, so all three properties then report true.
    /// </summary>
    protected override bool CurveFormatDisplayMarkers => YCurveDimension is null or { CurveFormat: CurveFormat.OnlyLines };
    protected override bool CurveFormatForceDisplayMarkers => YCurveDimension is null or { CurveFormat: CurveFormat.OnlyPoints or CurveFormat.PointsAndLines };
    protected override bool CurveFormatDisplayLine => YCurveDimension is null or { CurveFormat: CurveFormat.OnlyLines or CurveFormat.OnlyLines or CurveFormat.PointsAndLines };

    public override Chart Chart => Cartesian2DChart;

    public Cartesian2DChart Cartesian2DChart { get; }

    public CurveValueDimension YCurveDimension => _yCurveDimension;
    #endregion

    #region Constructors
    protected Cartesian2DChartSeries(Cartesian2DChart chart, Curve curve, CurveValueDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
      : base(curve, baselineMode)
    {
      // Both arguments are required; a null argument throws ArgumentNullException before any
      // subscription is made.
      Cartesian2DChart = chart ?? throw new ArgumentNullException(nameof(chart));
      _yCurveDimension = yCurveDimension ?? throw new ArgumentNullException(nameof(yCurveDimension));

      RegisterYCurveDimensionEvents();

      // Line and marker visibility are first set here, after _yCurveDimension is assigned, because
      // the CurveFormat properties read it.
      UpdateLineVisible();
      UpdateMarkersVisible();
    }
    #endregion
    #region Implementation of abstract members
    public abstract TX[] GetXValues();

    protected abstract bool GetXValue(int index, out TX value);

    public override void HandleApplySlowRollCompensationChanged()
    {
      // A change to slow-roll compensation reloads all Y values from the dimension.
      ReloadYValues();
    }
    #endregion
    #region Methods
    /// <summary>
    /// Returns the whole Y array for the current BaselineMode; an unknown mode throws
    /// NotSupportedException.
    /// </summary>
    public float[] GetYValues()
    {
      switch (BaselineMode)
      {
        case ChartSeriesBaselineMode.Measure:
          return _yCurveDimension.GetValues();
        case ChartSeriesBaselineMode.Baseline:
          return _yCurveDimension.GetBaselineValues();
        case ChartSeriesBaselineMode.Deviation:
          return _yCurveDimension.GetBaselineDeviationValues();
        default:
          throw new NotSupportedException($"Unexpected BaselineMode: {BaselineMode}");
      }
    }
    #endregion
    #region BaseClass overrides

    public override void Dispose()
    {
      UnregisterYCurveDimensionEvents();

      base.Dispose();
    }

    /// <summary>
    /// In Measure mode the dimension's GetValue decides the result; Baseline and Deviation modes
    /// return true.
    /// </summary>
    protected bool GetYValue(int index, out float value)
    {
      switch (BaselineMode)
      {
        case ChartSeriesBaselineMode.Measure:
          return _yCurveDimension.GetValue(index, out value);
        case ChartSeriesBaselineMode.Baseline:
          _yCurveDimension.GetBaselineValue(index, out value);
          return true;
        case ChartSeriesBaselineMode.Deviation:
          _yCurveDimension.GetBaselineDeviationValue(index, out value);
          return true;
        default:
          throw new NotSupportedException($"Unexpected BaselineMode: {BaselineMode}");
      }
    }

    protected override void HandlePointsChanged(IEnumerable<KeyValuePair<OperationType, int>> indexes)
    {
      // The sequence is turned into an array once, so its enumeration runs before the lock is
      // taken and is not repeated.
      indexes = indexes.ToArray();

      lock (_lock)
      {
        // Consecutive items with the same operation are gathered into one batch, keeping their
        // order. For example, (Add,3),(Add,4),(Remove,1),(Add,5) gives Add [3,4], then Remove [1],
        // then Add [5]. The first flush, with Undefined and an empty list, does nothing.
        var currentOperation = OperationType.Undefined;
        var currentOperationIndexes = new List<int>();

        foreach (var item in indexes)
        {
          if (item.Key != currentOperation)
          {
            ProcessCurrentOperations(currentOperation, currentOperationIndexes);

            currentOperation = item.Key;
            currentOperationIndexes = new List<int>();
          }

          currentOperationIndexes.Add(item.Value);
        }

        // Flushes the last run, which the loop leaves pending.
        ProcessCurrentOperations(currentOperation, currentOperationIndexes);
      }
    }

    /// <summary>
    /// Removed indexes go straight to the adapter; no values are read.
    /// </summary>
    private void HandlePointsRemoved(IEnumerable<int> currentOperationIndexes)
    {
      Adapter.RemoveValuePairs(currentOperationIndexes);
    }

    protected override void HandleAllPointsRemoved()
    {
      lock (_lock)
      {
        // Clearing the adapter takes the lock too, so it cannot run in the middle of a batch.
        Adapter.RemoveAllValues();
      }
    }

    protected override void HandleBaselineModeChanged()
    {
      ReloadYValues();
    }

    protected override void HandleCurveBaselineDataChanged()
    {
      switch (BaselineMode)
      {
        case ChartSeriesBaselineMode.Measure:
          break;
        case ChartSeriesBaselineMode.Baseline:
        case ChartSeriesBaselineMode.Deviation:
          lock (_lock)
          {
            var xValues = GetXValues();
            var yValues = GetYValues();
            // Both X and Y are re-sent together while the lock is held.
            Adapter.SetAllValues(xValues, yValues, null);
          }
          break;
        default:
          throw new NotSupportedException($"Unexpected BaselineMode: {BaselineMode}");
      }
    }

    protected override void HandleCurveSlowrollDataChanged()
    {
      // Slow-roll data matters only while compensation is applied.
      if (Curve.ApplySlowRollCompensation)
        ReloadYValues();
    }

    private void ProcessCurrentOperations(OperationType currentOperation, IEnumerable<int> currentOperationIndexes)
    {
      // Empty runs of a real operation are skipped; Undefined and unknown operations reach the
      // default case and return without action.
      if (currentOperation == OperationType.Undefined || currentOperationIndexes.Any())
      {
        switch (currentOperation)
        {
          case OperationType.Add:
            HandlePointsAdded(currentOperationIndexes);
            break;

          case OperationType.Remove:
            HandlePointsRemoved(currentOperationIndexes);
            break;

          case OperationType.Update:
            HandlePointsUpdated(currentOperationIndexes);
            break;

          default:
            return;
        }
      }
    }

    /// <summary>
    /// Called only from HandlePointsChanged, with _lock held.
    /// </summary>
    protected abstract void HandlePointsAdded(IEnumerable<int> currentOperationIndexes);
    protected abstract void HandlePointsUpdated(IEnumerable<int> currentOperationIndexes);
    #endregion
    #region Methods
    /// <summary>
    /// Each reload replaces the adapter's whole X or Y array under the lock, so it cannot
    /// interleave with point batches.
    /// </summary>
    protected void ReloadXValues()
    {
      lock (_lock)
      {
        var xValues = GetXValues();
        Adapter.SetXValues(xValues);
      }
    }

    protected void ReloadYValues()
    {
      lock (_lock)
      {
        var values = GetYValues();
        Adapter.SetYValues(values);
      }
    }
    #endregion
    #region Events Registration
    private void RegisterYCurveDimensionEvents()
    {
      _yCurveDimension.UnitChanged += OnYCurveDimensionUnitChanged;
      _yCurveDimension.RectifierChanged += OnYCurveDimensionRectifierChanged;
      _yCurveDimension.AngleConventionChanged += OnYCurveDimensionAngleConventionChanged;
      _yCurveDimension.ValueModeChanged += OnYCurveDimensionValueModeChanged;
      _yCurveDimension.DecibelsManualReferenceLevelChanged += OnYCurveDimensionDecibelsManualReferenceLevelChanged;
      _yCurveDimension.UseDecibelsAutoReferenceLevelChanged += OnYCurveDimensionUseDecibelsAutoReferenceLevelChanged;
      _yCurveDimension.CurveFormatChanged += OnYCurveCurveFormatChanged;
    }

    private void UnregisterYCurveDimensionEvents()
    {
      if (_yCurveDimension == null)
        return;

      _yCurveDimension.UnitChanged -= OnYCurveDimensionUnitChanged;
      _yCurveDimension.RectifierChanged -= OnYCurveDimensionRectifierChanged;
      _yCurveDimension.AngleConventionChanged -= OnYCurveDimensionAngleConventionChanged;
      _yCurveDimension.ValueModeChanged -= OnYCurveDimensionValueModeChanged;
      _yCurveDimension.DecibelsManualReferenceLevelChanged -= OnYCurveDimensionDecibelsManualReferenceLevelChanged;
      _yCurveDimension.UseDecibelsAutoReferenceLevelChanged -= OnYCurveDimensionUseDecibelsAutoReferenceLevelChanged;
      _yCurveDimension.CurveFormatChanged -= OnYCurveCurveFormatChanged;
    }

    /// <summary>
    /// Every unit-like change of the Y dimension leads here and reloads all Y values.
    /// </summary>
    private void HandleYCurveDimensionUnitChanged()
    {
      ReloadYValues();
    }

    private void OnYCurveDimensionUnitChanged(object sender, EventArgs e)
    {
      HandleYCurveDimensionUnitChanged();
    }

    private void OnYCurveDimensionRectifierChanged(object sender, EventArgs e)
    {
      HandleYCurveDimensionUnitChanged();
    }

    private void OnYCurveDimensionAngleConventionChanged(object sender, EventArgs e)
    {
      HandleYCurveDimensionUnitChanged();
    }

    private void OnYCurveDimensionValueModeChanged(object sender, EventArgs e)
    {
      HandleYCurveDimensionUnitChanged();
    }

    private void OnYCurveDimensionDecibelsManualReferenceLevelChanged(object sender, EventArgs e)
    {
      HandleYCurveDimensionUnitChanged();
    }

    private void OnYCurveDimensionUseDecibelsAutoReferenceLevelChanged(object sender, EventArgs e)
    {
      HandleYCurveDimensionUnitChanged();
    }

    private void OnYCurveCurveFormatChanged(object sender, EventArgs e)
    {
      // A format change alters only what is drawn, not the values, so nothing is reloaded.
      UpdateLineVisible();
      UpdateMarkersVisible();
    }
    #endregion
  }
}
