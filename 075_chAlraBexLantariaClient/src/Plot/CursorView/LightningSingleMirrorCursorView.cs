/*
 * Mirror cursor view that shows both cursors of a SingleMirrorDataCursor as two single Cartesian
 * cursor views sharing the same X dimension, Y dimension and Y chart axis. The base class watches
 * dimension and axis-system changes, and Update refreshes each sub-view. Colors come from the
 * sub-views, so HandleColorChange does nothing.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView;

public class LightningSingleMirrorCursorView : LightningMirrorCursorViewBase
{
    #region Private fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningSingleMirrorCursorView));

    private readonly LightningSingleCartesianCursorViewFloat1Index _cursorViewA;
    private readonly LightningSingleCartesianCursorViewFloat1Index _cursorViewB;

    protected override LightningCursorView CursorViewA => _cursorViewA;

    protected override LightningCursorView CursorViewB => _cursorViewB;
    #endregion

    public LightningSingleMirrorCursorView(SingleMirrorDataCursor dataCursor, IValueDimension xDimension, IValueDimension yDimension, CartesianChart chart)
        : base(dataCursor, xDimension, yDimension, chart)
    {
        // Null when no Y chart axis is bound to yDimension.Axis; unlike the base class, there is
        // no fallback to the first axis here.
        var yChartAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
        _cursorViewA = new LightningSingleCartesianCursorViewFloat1Index(dataCursor.SingleDataCursorA, xDimension, yDimension, chart, yDimension.AxisSystemData, yChartAxis);
        _cursorViewB = new LightningSingleCartesianCursorViewFloat1Index(dataCursor.SingleDataCursorB, xDimension, yDimension, chart, yDimension.AxisSystemData, yChartAxis);

        // Event registration and the first refresh happen only after both sub-views are assigned,
        // because the mouse-tracking getters and Update read them.
        RegisterEvents();
        RefreshView();
    }

    #region Public methods

    /// <summary>
    /// The base disposal runs first, then sub-view B, then sub-view A. Any exception is logged and
    /// skips the remaining steps.
    /// </summary>
    public override void Dispose()
    {
        try
        {
            base.Dispose();

            _cursorViewB?.Dispose();
            _cursorViewA?.Dispose();
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
        }
    }
    #endregion

    #region Protected methods

    protected override void Update()
    {
        _cursorViewA?.RefreshView();
        _cursorViewB?.RefreshView();
    }

    protected override void HandleColorChange() // Use the colors of the DiagramCursorViews
    {
    }
    #endregion

}
