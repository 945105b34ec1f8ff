/*
 * Base for a mirror cursor view on a Cartesian chart. It combines two LightningCursorView
 * sub-views, which derived classes supply as CursorViewA and CursorViewB, and reports a
 * mouse-tracking session when either sub-view is in one. It resolves the Lightning X axis and the
 * Y axis that matches the Y dimension, and keeps them for derived classes. On top of the base key
 * events, it subscribes to unit, rectifier and angle-convention changes on both dimensions, to
 * value-mode changes on the Y dimension, and to baseline and slow-roll changes on the Y
 * dimension's axis system. Each of these handlers only calls RefreshView. Dispose runs the base
 * disposal, then removes those subscriptions, and logs any exception.
 */
#region Using Directives

using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using System.Linq;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView;

public abstract class LightningMirrorCursorViewBase : LightningCursorView, IMirrorCursorViewBase
{
    #region Private fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningMirrorCursorViewBase));

    #endregion 

    #region Protected fields

    protected readonly IValueDimension XDimension;
    protected readonly IValueDimension YDimension;
    /// <summary>
    /// Lightning axes for derived views. YAxis is null when the chart has no Y axes.
    /// </summary>
    protected AxisX XAxis;
    protected AxisXYBase YAxis;

    protected abstract LightningCursorView CursorViewA { get; }

    protected abstract LightningCursorView CursorViewB { get; }

    #endregion

    #region Public methods and properties

    /// <summary>
    /// yDimension must not be null, because its AxisSystemData is read for the base constructor
    /// before xDimension is checked. A null xDimension throws ArgumentNullException.
    /// </summary>
    protected LightningMirrorCursorViewBase(MirrorDataCursorBase dataCursor, IValueDimension xDimension, IValueDimension yDimension, CartesianChart chart)
        : base(dataCursor, chart, yDimension.AxisSystemData)
    {
        XDimension = xDimension ?? throw new ArgumentNullException(nameof(xDimension));
        YDimension = yDimension;
        XAxis = (AxisX)chart.XChartAxis.AxisAdapter.GetLightningAxisXy();
        // Prefers the chart Y axis bound to yDimension.Axis, falls back to the first Y axis, and
        // yields null if the chart has none.
        YAxis = (chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis) ?? chart.YChartAxes.FirstOrDefault())?.AxisAdapter.GetLightningAxisXy();
    }


    public override void Dispose()
    {
        try
        {
            base.Dispose();

            UnregisterXDimensionEvents();
            UnregisterYDimensionEvents();
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
        }
    }

    /// <summary>
    /// The value is derived from both sub-views and is true while either is tracking; for example,
    /// A false and B true gives true.
    /// </summary>
    public override bool IsInPrimaryMouseTrackingSession
    {
        get => CursorViewA.IsInPrimaryMouseTrackingSession || CursorViewB.IsInPrimaryMouseTrackingSession;
        set => throw new NotSupportedException();
    }

    public override bool IsInSecondaryMouseTrackingSession
    {
        get => CursorViewA.IsInSecondaryMouseTrackingSession || CursorViewB.IsInSecondaryMouseTrackingSession;
        set => throw new NotSupportedException();
    }

    #endregion

    #region  Protected methods

    /// <summary>
    /// Sealed, so the order stays fixed: the LightningCursorView key events and the base
    /// registration come first, then the X and Y dimension events. This class's constructor does
    /// not call it; LightningSingleMirrorCursorView calls it after creating its sub-views.
    /// </summary>
    protected sealed override void RegisterEvents()
    {
        base.RegisterEvents();

        RegisterXDimensionEvents();
        RegisterYDimensionEvents();
    }

    protected void RegisterXDimensionEvents()
    {
        // Hard cast: registration needs XDimension to be a CurveValueDimension and throws
        // InvalidCastException otherwise, while unregistration below skips other types.
        var curveValueDimension = (CurveValueDimension)XDimension;

        curveValueDimension.UnitChanged += OnXDimensionChanged;
        curveValueDimension.RectifierChanged += OnXDimensionChanged;
        curveValueDimension.AngleConventionChanged += OnXDimensionChanged;
    }

    protected void UnregisterXDimensionEvents()
    {
        if (XDimension is CurveValueDimension curveValueDimension)
        {
            curveValueDimension.UnitChanged -= OnXDimensionChanged;
            curveValueDimension.RectifierChanged -= OnXDimensionChanged;
            curveValueDimension.AngleConventionChanged -= OnXDimensionChanged;
        }
    }

    protected void RegisterYDimensionEvents()
    {
        YDimension.UnitChanged += OnYDimensionChanged;
        YDimension.RectifierChanged += OnYDimensionChanged;
        YDimension.AngleConventionChanged += OnYDimensionChanged;
        YDimension.ValueModeChanged += OnYDimensionChanged;
        // Baseline and slow-roll events come from the Y dimension's AxisSystemData, the same
        // object passed to the base constructor.
        YDimension.AxisSystemData.BaselineModeChanged += OnBaselineModeChanged;
        YDimension.AxisSystemData.BaselineDataChanged += OnBaselineDataChanged;
        YDimension.AxisSystemData.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
        YDimension.AxisSystemData.SlowRollDataChanged += OnSlowRollDataChanged;
    }

    protected void UnregisterYDimensionEvents()
    {
        // Removes the same handlers that RegisterYDimensionEvents adds. Removing a handler that
        // was never added leaves the event unchanged, so calling this without a prior registration
        // does nothing harmful.
        if (YDimension != null)
        {
            YDimension.UnitChanged -= OnYDimensionChanged;
            YDimension.RectifierChanged -= OnYDimensionChanged;
            YDimension.AngleConventionChanged -= OnYDimensionChanged;
            YDimension.ValueModeChanged -= OnYDimensionChanged;
            YDimension.AxisSystemData.BaselineModeChanged -= OnBaselineModeChanged;
            YDimension.AxisSystemData.BaselineDataChanged -= OnBaselineDataChanged;
            YDimension.AxisSystemData.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
            YDimension.AxisSystemData.SlowRollDataChanged -= OnSlowRollDataChanged;
        }
    }

    protected override void HandleSeriesModified()
    {
        RefreshView();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Every dimension, baseline and slow-roll handler in this class just redraws the cursor
    /// through RefreshView.
    /// </summary>
    private void OnXDimensionChanged(object sender, EventArgs eventArgs)
    {
        RefreshView();
    }

    private void OnYDimensionChanged(object sender, EventArgs eventArgs)
    {
        RefreshView();
    }

    private void OnBaselineModeChanged(AxisSystemData sender, EventArgs args)
    {
        RefreshView();
    }

    private void OnBaselineDataChanged(AxisSystemData sender, EventArgs eventArgs)
    {
        RefreshView();
    }

    private void OnApplySlowRollCompensationChanged(AxisSystemData sender, EventArgs args)
    {
        RefreshView();
    }

    private void OnSlowRollDataChanged(AxisSystemData sender, EventArgs args)
    {
        RefreshView();
    }

    #endregion
}
