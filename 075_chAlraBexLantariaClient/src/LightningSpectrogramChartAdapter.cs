/*
 * Makes a LightningChart XY view work as a spectrogram chart. The constructor builds and
 * configures the chart, including a bottom-right legend that holds an intensity colour bar, and
 * then attaches handlers to the chart, the plot model and the owning plot. Mouse-down records
 * whether the press landed on the vertical line-series cursor or on the horizontal constant-line
 * cursor. Mouse-up then moves the data cursor along the X dimension, the Z dimension or both,
 * unless a zoom has just ended. Zoom mode and plot action changes are copied into the chart's zoom
 * and pan options, and each finished zoom is written back to the matching chart axes as a view
 * range.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;

using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;

using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views;
using Arction.WinForms.Charting.Views.ViewXY;

using Size = System.Drawing.Size;

using EventHandler = System.EventHandler;

internal sealed class LightningSpectrogramChartAdapter : ch.AlraBex.Lantaria.Client.Chart.Lightning.LightningCartesian3DChartAdapter
{
    /// <summary>
    /// Vertical offset in pixels of the legend box from its bottom-right anchor.
    /// </summary>
    private const int LEGEND_BOX_Y_OFFSET_PX = 3;
    /// <summary>
    /// Thickness in pixels of the intensity colour bar, set as ScaleSizeDim2 of the legend's
    /// intensity scales.
    /// </summary>
    private const int COLOR_BAR_WITH_PX = 20;
    /// <summary>
    /// Subtracted from the chart height to get the colour bar length; a 400 px tall chart gives a
    /// 343 px bar.
    /// </summary>
    private const int COLOR_BAR_HEIGHT_OFFSET = 57;

    private readonly ch.AlraBex.Lantaria.Client.Chart.SpectrogramChart _spectrogramChart;

    /// <summary>
    /// Drag flags are set on mouse-down and cleared only after a single left-click mouse-up has run
    /// its cursor update. They choose which axis that update moves.
    /// </summary>
    private bool _isInVerticalCursorDrag;
    private bool _isInHorizontalCursorDrag;

    /// <summary>
    /// Set by BeforeZooming, so the mouse-up that ends a zoom gesture is used up here instead of
    /// moving the data cursor.
    /// </summary>
    private bool _isZooming;

    /// <summary>
    /// Reads index 0 on every access, so the view must hold at least one X axis when this is used.
    /// </summary>
    internal AxisX XAxis => LightningChart.ViewXY.XAxes[0];

    internal AxisY ZAxis => LightningChart.ViewXY.YAxes[0];

    /// <summary>
    /// Fixed margins in the order left, top, right, bottom. They are needed because automatic
    /// margin adjustment is turned off. GetViewHeight subtracts the top and bottom values.
    /// </summary>
    private readonly Padding _viewXyPadding = new Padding(80, 13, 100, 47);

    public LightningSpectrogramChartAdapter(ch.AlraBex.Lantaria.Client.Chart.SpectrogramChart spectrogramChart) :
        base(spectrogramChart)
    {
        _spectrogramChart = spectrogramChart;

        InitializeLightningChart();
    }

    /// <summary>
    /// Returns the plot-area height, which is the chart height minus the top and bottom margins.
    /// With the default margins a 400 px chart gives 400 − 13 − 47 = 340. Returns 0 before the
    /// chart or its view exists.
    /// </summary>
    public override int GetViewHeight()
    {
        if (LightningChart?.ViewXY == null)
        {
            return 0;
        }

        return LightningChart.Height -
               LightningChart.ViewXY.Margins.Top -
               LightningChart.ViewXY.Margins.Bottom;
    }

    /// <summary>
    /// Handlers are removed before base disposal, while the chart, the plot model and the owner can
    /// still be reached.
    /// </summary>
    public override void Dispose()
    {
        UnregisterLightningChartEvents();
        UnregisterChartOwnerEvents();
        UnregisterPlotModelEvents();

        base.Dispose();
    }

    /// <summary>
    /// Each lookup uses SingleOrDefault, so it expects at most one line-series cursor and at most
    /// one constant line in the view.
    /// </summary>
    protected override void OnLightningChartMouseDown(object sender, MouseEventArgs mouseEventArgs)
    {
        LineSeriesCursor verticalCursor =
            LightningChartExtensions.GetLightningChart(Chart.ChartAdapter).ViewXY.LineSeriesCursors.SingleOrDefault();

        if (verticalCursor != null &&
            verticalCursor.IsPositionOver(mouseEventArgs.X, mouseEventArgs.Y, false))
        {
            _isInVerticalCursorDrag = true;
        }

        ConstantLine horizontalCursor =
            LightningChartExtensions.GetLightningChart(Chart.ChartAdapter).ViewXY.ConstantLines.SingleOrDefault();

        if (horizontalCursor != null &&
            horizontalCursor.IsPositionOver(mouseEventArgs.X, mouseEventArgs.Y, false))
        {
            _isInHorizontalCursorDrag = true;
        }

        // If the press is over both cursors, the vertical one takes priority, so at most one drag
        // flag ends up true.
        _isInHorizontalCursorDrag = _isInHorizontalCursorDrag && !_isInVerticalCursorDrag;
    }

    protected override void OnLightningChartMouseUp(object sender, MouseEventArgs mouseEventArgs)
    {
        // Other buttons and double-clicks return here without clearing the drag flags.
        if (mouseEventArgs.Button != MouseButtons.Left || mouseEventArgs.Clicks != 1)
        {
            return;
        }

        if (_isZooming)
        {
            _isZooming = false;

            return;
        }

        // The drag flags are reset inside the task, after the cursor update, so the update can
        // still see which cursor was being dragged.
        MonitoredTask.ExecuteTask(
            () =>
            {
                UpdateDataCursorPositionFromClientCoordinates(mouseEventArgs);

                _isInVerticalCursorDrag = false;
                _isInHorizontalCursorDrag = false;
            },
            global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.SETTING_DATACURSOR180);
    }

    protected override void OnLightningChartMouseWheel(
        object sender,
        MouseEventArgs mouseEventArgs)
    {
        // The chart's built-in wheel zooming is disabled during setup, so the wheel is handled
        // here by the centred zoom instead.
        ApplyCenteredZoom(mouseEventArgs);
    }

    protected override void HandleLightningChartResize()
    {
        // Groups the colour-bar resize into one update batch; RefreshLegendHeight opens a nested
        // batch of its own.
        LightningChart.BeginUpdate();

        try
        {
            RefreshLegendHeight();
        }
        finally
        {
            LightningChart.EndUpdate();
        }
    }

    private void InitializeLightningChart()
    {
        // Runs on the UI thread. The new chart must be assigned to LightningChart before the
        // legend, axis and option steps below, because they read that property.
        InvokeIfRequired(
            () =>
            {
                LightningChart lightningChart = new LightningChart
                {
                    Options =
                    {
                        ShowHints = HintsVisible.Disabled,
                        AllowUserInteraction = true
                    },
                    ActiveView = ActiveView.ViewXY,
                    Dock = DockStyle.Fill
                };

                lightningChart.Title.Visible = false;

                lightningChart.RenderOptions.FontsQuality = FontsRenderingQuality.ClearType;
                lightningChart.RenderOptions.DeviceType = RendererDeviceType.DirectWrite;

                lightningChart.Background.Color =
                    ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.LigthningChartSettings
                        .Default
                        .GlobalChartBackgroundColor;
                lightningChart.Background.Style = RectFillStyle.None;

                lightningChart.ViewXY.Margins = _viewXyPadding;

                lightningChart.ViewXY.GraphBackground.Style = RectFillStyle.None;
                lightningChart.ViewXY.AxisLayout.AutoAdjustMargins = false;
                lightningChart.ViewXY.AxisLayout.XAxisAutoPlacement =
                    XAxisAutoPlacement.PlaceToBottomEdge;

                lightningChart.ViewXY.ZoomPanOptions.AutoYFit.Enabled = false;

                lightningChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction =
                    RightToLeftZoomActionXY.RightToLeftZoomType2;
                lightningChart.ViewXY.ZoomPanOptions.WheelZooming = WheelZooming.Disabled;
                lightningChart.ViewXY.ZoomPanOptions.CtrlEnabled = false;
                lightningChart.ViewXY.ZoomPanOptions.AxisWheelAction = AxisWheelAction.Zoom;

                // The new chart gets a parent panel that is anchored on all four sides.
                lightningChart.Parent = new Panel { Dock = DockStyle.None, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom };

                LightningChart = lightningChart;

                LegendBoxXY legendBox =
                    new LegendBoxXY()
                    {
                        Visible = true,
                        AutoSize = true,
                        ScrollBarVisibility = LegendBoxBase.LegendBoxScrollBarVisibility.Auto,
                        ValueLabelColor =
                            ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.LigthningChartSettings
                                .Default
                                .GlobalAxisColor,
                        ValueLabelFont = LightningChartHelper.GetDefaultFont(),
                        SeriesTitleColor =
                            ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.LigthningChartSettings
                                .Default
                                .GlobalLabelForegroundColor,
                        AllowUserInteraction = false,
                        ShowCheckboxes = false,
                        Layout = LegendBoxLayout.Vertical,
                        Position = LegendBoxPositionXY.RightBottom,
                        IntensityScales =
                        {
                            TitlePosition = SurfaceLegendBoxTitlePosition.Left,
                            ScaleBorderColor = Color.Transparent,
                            ScaleSizeDim2 = COLOR_BAR_WITH_PX
                        },
                        Offset =
                        {
                            X = 0,
                            Y = LEGEND_BOX_Y_OFFSET_PX
                        },
                        Fill = { Style = RectFillStyle.None },
                        Shadow = { Visible = false },
                        BorderWidth = 0
                    };

                // Replaces any existing legend boxes with this single box; RefreshLegendHeight
                // relies on it being at index 0.
                LightningChart.ViewXY.LegendBoxes.Clear();
                LightningChart.ViewXY.LegendBoxes.Add(legendBox);

                // Both axis lists are emptied here, so XAxis and ZAxis cannot be used until axes
                // have been added again.
                LightningChart.ViewXY.XAxes.Clear();
                LightningChart.ViewXY.YAxes.Clear();

                ApplyZoomMode();
                ApplyPlotAction();
                RegisterLightningChartEvents();
                RegisterPlotModelEvents();
                RegisterChartOwnerEvents();
            });
    }

    private void RefreshLegendHeight()
    {
        LightningChart.BeginUpdate();

        try
        {
            // Sizes the colour bar to follow the current chart height.
            LightningChart.ViewXY.LegendBoxes[0].IntensityScales.ScaleSizeDim1
                = LightningChart.Height - COLOR_BAR_HEIGHT_OFFSET;
        }
        finally
        {
            LightningChart.EndUpdate();
        }
    }

    /// <summary>
    /// Translates the plot model's zoom mode into the chart's rectangle zoom mode. Any other value
    /// throws. It runs at setup and again on every ZoomModeChanged event.
    /// </summary>
    private void ApplyZoomMode()
    {
        InvokeIfRequired(() =>
        {
            switch (Chart.AxisSystem.PlotModel.ZoomMode)
            {
                case ZoomMode.FrameZoom:
                    LightningChart.ViewXY.ZoomPanOptions.RectangleZoomMode =
                        RectangleZoomMode.MouseDragZoomType1;

                    break;
                case ZoomMode.WheelZoom:
                    LightningChart.ViewXY.ZoomPanOptions.RectangleZoomMode =
                        RectangleZoomMode.MouseWheelZoomType2;

                    break;
                case ZoomMode.MouseDragZoom:
                    LightningChart.ViewXY.ZoomPanOptions.RectangleZoomMode =
                        RectangleZoomMode.Disabled;

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        });
    }

    private void ApplyPlotAction()
    {
        InvokeIfRequired(() =>
        {
            // Translates the owner's active plot action into the chart's primary mouse-button
            // action. Any value other than the two handled ones throws.
            switch (Chart.Owner.ActivePlotAction)
            {
                case PlotAction.Selection:
                    LightningChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction =
                        UserInteractiveDeviceButtonAction.Zoom;

                    break;

                case PlotAction.Zoom:
                    LightningChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction =
                        UserInteractiveDeviceButtonAction.Custom;

                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        });
    }

    /// <summary>
    /// Returns with no change if there is no data cursor, the click is outside the graph area, the
    /// cursor cannot be moved by mouse, or the cursor's series lacks the X dimension or the Z
    /// dimension.
    /// </summary>
    private void UpdateDataCursorPositionFromClientCoordinates(
        MouseEventArgs mouseEventArgs)
    {
        PlotModel plotModel = Chart.AxisSystem.PlotModel;

        if (plotModel.DataCursor == null)
        {
            return;
        }

        if (!LightningChart.ViewXY.IsPositionOverGraphArea(
                mouseEventArgs.X,
                mouseEventArgs.Y))
        {
            return;
        }

        if (!(plotModel.DataCursor is IMouseMoveableDataCursor mouseMoveableDataCursor))
        {
            return;
        }

        ISeriesDimension xSeriesDimension =
            plotModel.DataCursor.Series[_spectrogramChart.SeriesDimensionType];

        if (xSeriesDimension == null)
        {
            return;
        }

        ISeriesDimension ySeriesDimension =
            plotModel.DataCursor.Series[_spectrogramChart.SeriesZDimensionType];

        if (ySeriesDimension == null)
        {
            return;
        }

        // Batches both cursor moves into one update. Because of the finally block, EndUpdate also
        // runs on the early returns inside the try.
        BeginUpdate();

        try
        {
            // A plain click with no drag moves both axes. A vertical-cursor drag moves only X, and
            // a horizontal-cursor drag moves only Z.
            bool isInDrag = _isInVerticalCursorDrag || _isInHorizontalCursorDrag;

            if (!isInDrag || _isInVerticalCursorDrag)
            {
                // If the X coordinate cannot be converted to a value, the method returns, and the
                // Z update is skipped as well.
                if (!XAxis.CoordToValue(
                        mouseEventArgs.X,
                        out double xValue,
                        false,
                        true))
                {
                    return;
                }

                CursorDataPointValues cursorDataPointValues = new CursorDataPointValues(xSeriesDimension);

                // The axis value is converted to the dimension's type: a float cast for Float, or
                // the axis's DateTime conversion for DateTime.
                switch (xSeriesDimension.ValuesType)
                {
                    case SeriesDimensionValuesType.Float:
                        cursorDataPointValues.CursorValueForReferenceDimension = (float)xValue;

                        break;
                    case SeriesDimensionValuesType.DateTime:
                        cursorDataPointValues.CursorValueForReferenceDimension =
                                XAxis.AxisValueToDateTime(xValue);

                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // The cursor moves only when the index lookup does not report OutOfRange.
                if (mouseMoveableDataCursor.TryGetSeriesIndex(
                        cursorDataPointValues,
                        out double index) != IndexMode.OutOfRange)
                {
                    mouseMoveableDataCursor.MoveToIndex(
                        index,
                        xSeriesDimension,
                        true,
                        true,
                        true);
                }
            }

            if (!isInDrag || _isInHorizontalCursorDrag)
            {
                if (!ZAxis.CoordToValue(
                        mouseEventArgs.Y,
                        out double yValue))
                {
                    return;
                }

                // The Z value is always passed as a float, whatever the value type of the Z
                // dimension.
                CursorDataPointValues cursorDataPointValues = new CursorDataPointValues(ySeriesDimension)
                {
                    CursorValueForReferenceDimension = (float)yValue
                };

                if (mouseMoveableDataCursor.TryGetSeriesIndex(
                        cursorDataPointValues,
                        out double index) != IndexMode.OutOfRange)
                {
                    mouseMoveableDataCursor.MoveToIndex(
                        index,
                        ySeriesDimension,
                        true,
                        true,
                        true);
                }
            }
        }
        finally
        {
            EndUpdate();
        }
    }

    /// <summary>
    /// Keeps the chart's rectangle zoom mode in line when the plot model changes zoom mode.
    /// </summary>
    private void OnPlotModelZoomModeChanged(PlotModel sender, EventArgs args)
    {
        ApplyZoomMode();
    }

    /// <summary>
    /// Keeps the primary-button action in line when the owner's plot action changes.
    /// </summary>
    private void OnOwnerActivePlotActionChanged(object sender, EventArgs args)
    {
        ApplyPlotAction();
    }

    private void OnLightningChartViewXyBeforeZooming(object sender, BeforeZoomingXYEventArgs e)
    {
        _isZooming = true;
    }

    /// <summary>
    /// For each zoomed range, finds the single chart axis whose Lightning adapter wraps that
    /// Lightning axis and applies the range in ascending order. CurrentMin 8 with CurrentMax 2 is
    /// applied as 2 to 8. Ranges for axes with no matching chart axis are skipped.
    /// </summary>
    private void OnLightningChartViewXyZoomed(object sender, ZoomedXYEventArgs zoomedXyEventArgs)
    {
        if (Chart.AxisSystem.PlotModel.ZoomMode == ZoomMode.FrameZoom ||
            Chart.AxisSystem.PlotModel.ZoomMode == ZoomMode.FrameZoom)
        {
            foreach (RangeInfo rangeInfo in zoomedXyEventArgs.XRanges)
            {
                ChartAxis chartAxis = Chart.ChartAxes.SingleOrDefault(
                    a => a.AxisAdapter is LightningAxisXyAdapter axisXy &&
                         axisXy.LightningAxisXy == rangeInfo.Axis);

                if (chartAxis != null)
                {
                    LightningCartesianChartAdapter.ApplyViewRange(
                        chartAxis,
                        Math.Min(
                            rangeInfo.CurrentMin,
                            rangeInfo.CurrentMax),
                        Math.Max(
                            rangeInfo.CurrentMin,
                            rangeInfo.CurrentMax));
                }
            }
        }

        // Y ranges are written back in both frame zoom and wheel zoom.
        if (Chart.AxisSystem.PlotModel.ZoomMode == ZoomMode.FrameZoom ||
            Chart.AxisSystem.PlotModel.ZoomMode == ZoomMode.WheelZoom)
        {
            foreach (RangeInfo rangeInfo in zoomedXyEventArgs.YRanges)
            {
                ChartAxis chartAxis = Chart.ChartAxes.SingleOrDefault(
                    a => a.AxisAdapter is LightningAxisXyAdapter axisXy &&
                         axisXy.LightningAxisXy == rangeInfo.Axis);

                if (chartAxis != null)
                {
                    LightningCartesianChartAdapter.ApplyViewRange(
                        chartAxis,
                        Math.Min(
                            rangeInfo.CurrentMin,
                            rangeInfo.CurrentMax),
                        Math.Max(
                            rangeInfo.CurrentMin,
                            rangeInfo.CurrentMax));
                }
            }
        }
    }

    /// <summary>
    /// Called once during setup; UnregisterLightningChartEvents detaches the same two handlers on
    /// dispose.
    /// </summary>
    private void RegisterLightningChartEvents()
    {
        LightningChart.ViewXY.Zoomed += OnLightningChartViewXyZoomed;
        LightningChart.ViewXY.BeforeZooming += OnLightningChartViewXyBeforeZooming;
    }

    private void UnregisterLightningChartEvents()
    {
        LightningChart.ViewXY.Zoomed -= OnLightningChartViewXyZoomed;
        LightningChart.ViewXY.BeforeZooming -= OnLightningChartViewXyBeforeZooming;
    }

    /// <summary>
    /// The owner is cast to Plot so its view model's ActivePlotActionChanged event can be
    /// subscribed to; the unregister method below uses the same cast.
    /// </summary>
    private void RegisterChartOwnerEvents()
    {
        ((Plot)(object)Chart.Owner).PlotViewModel.ActivePlotActionChanged += OnOwnerActivePlotActionChanged;
    }

    private void UnregisterChartOwnerEvents()
    {
        ((Plot)(object)Chart.Owner).PlotViewModel.ActivePlotActionChanged -= OnOwnerActivePlotActionChanged;
    }

    /// <summary>
    /// Subscribes to zoom mode changes on the plot model so that ApplyZoomMode runs again whenever
    /// the mode changes.
    /// </summary>
    private void RegisterPlotModelEvents()
    {
        Chart.AxisSystem.PlotModel.ZoomModeChanged += OnPlotModelZoomModeChanged;
    }

    private void UnregisterPlotModelEvents()
    {
        Chart.AxisSystem.PlotModel.ZoomModeChanged -= OnPlotModelZoomModeChanged;
    }
}
