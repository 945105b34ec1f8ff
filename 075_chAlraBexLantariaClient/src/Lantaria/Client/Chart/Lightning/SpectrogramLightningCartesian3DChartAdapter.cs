/*
 * Wraps a LightningChartUltimate control for a spectrogram chart. It sets up the XY view with
 * fixed margins and a right-centred legend box whose intensity scale acts as a colour bar, resized
 * on every resize. A mouse press records whether it hit the vertical cursor (the line series
 * cursor) or the horizontal cursor (the constant line). A single left mouse up then moves the data
 * cursor to the click position, on the dragged axis only or on both when neither was hit, unless
 * the release ended a zoom. The plot model's zoom mode and the owner's active plot action are
 * mapped onto the native zoom/pan options and reapplied when their change events fire, and
 * finished native zooms are copied back into the matching chart axes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views;
using Arction.WinForms.Charting.Views.ViewXY;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Threading;

namespace Lantaria.Client.Chart.Lightning
{
    internal sealed class SpectrogramLightningCartesian3DChartAdapter : LightningCartesian3DChartAdapter
    {
        /// <summary>
        /// Vertical pixel offset passed to the legend box's Offset.Y.
        /// </summary>
        private const int LEGEND_BOX_Y_OFFSET_PX = 3;

        /// <summary>
        /// Thickness in pixels of the colour bar, set as the intensity scale's ScaleSizeDim2.
        /// </summary>
        private const int COLOR_BAR_WITH_PX = 20;
        /// <summary>
        /// Subtracted from the chart height to get the colour bar length in RefreshLegendHeight; a
        /// 457 px tall chart gives a 400 px bar.
        /// </summary>
        private const int COLOR_BAR_HEIGHT_OFFSET = 57;

        /// <summary>
        ///     Gets the LightningChart native X Axis implementation.
        /// </summary>
        internal AxisX XAxis { get { return LightningChart.ViewXY.XAxes[0]; } }
        /// <summary>
        ///     Gets the LightningChart native Z Axis implementation.
        /// </summary>
        internal AxisY ZAxis { get { return LightningChart.ViewXY.YAxes[0]; } }

        /// <summary>
        /// Applied as the ViewXY margins (left, top, right, bottom). AutoAdjustMargins is switched
        /// off, so these values alone decide how far the graph area sits from the control edges.
        /// </summary>
        private readonly Padding _viewXyPadding = new Padding(80, 13, 100, 47);

        /// <summary>
        /// Kept for the two series dimension types used when turning a click into data cursor
        /// positions.
        /// </summary>
        private readonly SpectrogramChart _spectrogramChart;

        /// <summary>
        /// Set on mouse down when the press hits the line series cursor; the next cursor update
        /// then only moves along the X axis.
        /// </summary>
        private bool _isInVerticalCursorDrag;
        /// <summary>
        /// Set on mouse down over the constant line, but cleared again in the same handler if the
        /// vertical cursor was also hit; the next cursor update then only moves along the Z axis.
        /// </summary>
        private bool _isInHorizontalCursorDrag;
        /// <summary>
        /// Set by BeforeZooming and consumed by the next single left mouse up, so releasing a zoom
        /// rectangle does not also jump the cursor.
        /// </summary>
        private bool _isZooming;

        public SpectrogramLightningCartesian3DChartAdapter(SpectrogramChart spectrogramChart) : base(spectrogramChart)
        {
            _spectrogramChart = spectrogramChart;

            // Builds the native chart and subscribes all handlers; runs after the base
            // constructor, because it reads Chart through the base class.
            InitializeLightningChart();
        }

        public override void Dispose()
        {
            // Removes the three groups of handlers registered at the end of
            // InitializeLightningChart before the base class disposes.
            UnregisterLightningChartEvents();
            UnregisterChartOwnerEvents();
            UnregisterPlotModelEvents();

            base.Dispose();
        }

        protected override void OnLightningChartMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            // Test if mouse is near or above the cursor.
            var verticalCursor = LightningChartAdapterHelper.GetLightningChart(Chart.ChartAdapter).ViewXY.LineSeriesCursors.SingleOrDefault();
            // SingleOrDefault yields null when the view has no such cursor and throws if there is
            // more than one. The flag is only ever set to true here; it is cleared in the mouse up
            // task.
            if (verticalCursor != null && verticalCursor.IsMouseOver(mouseEventArgs.X, mouseEventArgs.Y, false))
            {
                _isInVerticalCursorDrag = true;
            }
            var horizontalCursor = LightningChartAdapterHelper.GetLightningChart(Chart.ChartAdapter).ViewXY.ConstantLines.SingleOrDefault();
            if (horizontalCursor != null && horizontalCursor.IsMouseOver(mouseEventArgs.X, mouseEventArgs.Y, false))
            {
                _isInHorizontalCursorDrag = true;
            }
            //if we are inside the vertical line then forget the horizontal one,
            //since who knows where exactly the horizontal one is and we don't want
            //to unintentionally move it.
            _isInHorizontalCursorDrag = _isInHorizontalCursorDrag && !_isInVerticalCursorDrag;
        }

        /// <summary>
        /// Only a single left click is handled; double clicks and other buttons leave the cursor
        /// and the drag flags unchanged.
        /// </summary>
        protected override void OnLightningChartMouseUp(object sender, MouseEventArgs mouseEventArgs)
        {
            // Determine if the left mouse button was pressed once
            if ((mouseEventArgs.Button != MouseButtons.Left) ||
                ((mouseEventArgs.Clicks != 1)))
            {
                //if not - simply return and do nothing
                return;
            }
            //Was it the end of a zoom operation?
            if (_isZooming)
            {
                // The zoom flag is consumed here, so only the release that ends the zoom is
                // skipped; the next click moves the cursor again.
                _isZooming = false;
                return;
            }
            //If not, jump the cursor to the mouse position...
            MonitoredTask.ExecuteTask(() =>
            {
                // Runs inside a MonitoredTask, so the cursor move and the flag reset below happen
                // in that task rather than directly in the event handler.
                UpdateDataCursorPositionFromClientCoordinates(mouseEventArgs);

                //Important to reset these because OnLightningChartMouseUp here gets never called if the mouse doesn't move up / down
                //this doesn't work in MouseMove because we don't know anymore if the last mouse button was left or right...
                //and of course the member stays in whatever state it was if someone clicks on another control...
                _isInVerticalCursorDrag = false;
                _isInHorizontalCursorDrag = false;
            }, StringResources.UpdateCursorPositionTaskDescription);
        }

        protected override void OnLightningChartMouseWheel(object sender, MouseEventArgs mouseEventArgs)
        {
            // Native wheel zooming is turned off in InitializeLightningChart, so the wheel reaches
            // the chart only through this call.
            ApplyCenteredZoom(mouseEventArgs);
        }

        // Set main property values for the LightningChart instance, add chart to the page, align axes coordinates, etc.
        private void InitializeLightningChart()
        {
            // All control creation and configuration go through InvokeIfRequired, because the
            // chart and its parent panel are WinForms controls.
            InvokeIfRequired(() =>
            {
                var lightningChart = new LightningChartUltimate
                {
                    Options = { ShowHints = HintsVisible.No, MouseInteraction = true },
                    ActiveView = ActiveView.ViewXY,
                    Dock = DockStyle.Fill
                };
                lightningChart.Title.Visible = false;
                // ReSharper disable once RedundantAssignment
                lightningChart.RenderOptions.FontsQuality = FontsRenderingQuality.High;
                lightningChart.RenderOptions.DeviceType = RendererDeviceType.AutoPreferD9;

                lightningChart.Background.Color = LigthningChartSettings.Default.GlobalChartBackgroundColor;
                lightningChart.Background.Style = RectFillStyle.ColorOnly;

                //Since we want to patch the grafic area into the form...
                lightningChart.ViewXY.Margins = _viewXyPadding;
                lightningChart.ViewXY.GraphBackground.Style = RectFillStyle.ColorOnly;

                //We manage the coordinates ourselves
                lightningChart.ViewXY.AxisLayout.AutoAdjustMargins = false;
                lightningChart.ViewXY.AxisLayout.XAxisAutoPlacement = XAxisAutoPlacement.TopThenBottom;

                // Y ranges are not refitted automatically; they change only through zooming,
                // panning or view ranges applied from outside.
                lightningChart.ViewXY.ZoomPanOptions.AutoYFit.Enabled = false;
                lightningChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.PanOppositeAxesDirection;
                // Turned off so the wheel is handled by OnLightningChartMouseWheel instead.
                lightningChart.ViewXY.ZoomPanOptions.MouseWheelZooming = MouseWheelZooming.Off;
                lightningChart.ViewXY.ZoomPanOptions.CtrlEnabled = false;
                lightningChart.ViewXY.ZoomPanOptions.AxisMouseWheelAction = Arction.WinForms.Charting.AxisMouseWheelAction.ZoomAroundMouse;

                // Hack as recommended by Arction in service case 00050690.
                lightningChart.Parent = new Panel
                {
                    Dock = DockStyle.None,
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
                };
                // Assigned before the legend, axes and handlers are set up, because the code below
                // and the Apply and Register methods all reach the chart through this property.
                LightningChart = lightningChart;

                // The intensity scale forms the colour bar. Its width is fixed here, and its
                // length (ScaleSizeDim1) is set later from the control height.
                var legendBox = new LegendBoxXY
                {
                    Visible = true,
                    AutoSize = true,
                    ScrollBarVisibility = LegendBoxBase.LegendBoxScrollBarVisibility.Off,
                    ValueLabelColor = LigthningChartSettings.Default.GlobalAxisColor,
                    ValueLabelFont = LightningFontProvider.GetDefaultFont(),
                    SeriesTitleColor = LigthningChartSettings.Default.GlobalLabelForegroundColor,
                    MouseInteraction = false,
                    ShowCheckboxes = false,
                    Layout = LegendBoxLayout.Matrix,
                    Position = LegendBoxPositionXY.RightCenter,
                    IntensityScales =
                    {
                        TitlePosition = SurfaceLegendBoxTitlePosition.Bottom,
                        ScaleBorderColor = System.Drawing.Color.Transparent,
                        ScaleSizeDim2 = COLOR_BAR_WITH_PX
                    },
                    Offset = { X = 0, Y = LEGEND_BOX_Y_OFFSET_PX },
                    Fill = { Style = RectFillStyle.ColorOnly},
                    Shadow = {Visible = false},
                    BorderWidth = 0,
                    // No ScaleVisualStyle will result in a rounded color bar.
                };

                // Clearing first guarantees this legend box is at index 0, which
                // RefreshLegendHeight reads.
                LightningChart.ViewXY.LegendBoxes.Clear();
                LightningChart.ViewXY.LegendBoxes.Add(legendBox);

                // The default axes are removed. XAxis and ZAxis read index 0 of these collections,
                // so they only work once axes have been added again.
                LightningChart.ViewXY.XAxes.Clear();
                LightningChart.ViewXY.YAxes.Clear();

                // Applied once here so the initial left-button behaviour matches the current
                // model, before the change events are subscribed.
                ApplyZoomMode();
                ApplyPlotAction();

                // Dispose removes these three groups of subscriptions.
                RegisterLightningChartEvents();
                RegisterPlotModelEvents();
                RegisterChartOwnerEvents();
            });
        }

        /// <summary>
        /// Stretches the colour bar to follow the control height. It is called from the resize
        /// handler.
        /// </summary>
        private void RefreshLegendHeight()
        {
            LightningChart.BeginUpdate();
            try
            {
                LightningChart.ViewXY.LegendBoxes[0].IntensityScales.ScaleSizeDim1 = LightningChart.Height - COLOR_BAR_HEIGHT_OFFSET;
            }
            finally
            {
                LightningChart.EndUpdate();
            }
        }

        private void ApplyZoomMode()
        {
            // Maps the plot model's zoom mode onto the rectangle zoom direction; any other
            // ZoomMode value throws ArgumentOutOfRangeException.
            InvokeIfRequired(() =>
            {
                switch (Chart.AxisSystem.PlotModel.ZoomMode)
                {
                    case ch.AlraBex.Lantaria.Client.Plot.ZoomMode.Xy:
                        LightningChart.ViewXY.ZoomPanOptions.RectangleZoomDirection = RectangleZoomDirection.Both;
                        break;
                    case ch.AlraBex.Lantaria.Client.Plot.ZoomMode.Y:
                        LightningChart.ViewXY.ZoomPanOptions.RectangleZoomDirection = RectangleZoomDirection.Vertical;
                        break;
                    case ch.AlraBex.Lantaria.Client.Plot.ZoomMode.X:
                        LightningChart.ViewXY.ZoomPanOptions.RectangleZoomDirection = RectangleZoomDirection.Horizontal;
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
                // Panning and CursorJump both make the left button pan. The cursor jump itself
                // comes from the mouse up handler, which runs for every single left click that
                // does not end a zoom.
                switch (Chart.Owner.ActivePlotAction)
                {
                    case PlotAction.Panning:
                    case PlotAction.CursorJump:
                        LightningChart.ViewXY.ZoomPanOptions.LeftMouseButtonAction = MouseButtonAction.Pan;
                        break;
                    case PlotAction.Zoom:
                        LightningChart.ViewXY.ZoomPanOptions.LeftMouseButtonAction = MouseButtonAction.Zoom;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            });
        }

        /// <summary>
        /// Each missing prerequisite (data cursor, a data cursor that cannot be moved by the mouse,
        /// either series dimension) or a click outside the graph area ends the method without a
        /// change.
        /// </summary>
        private void UpdateDataCursorPositionFromClientCoordinates(MouseEventArgs mouseEventArgs)
        {
            var plotModel = Chart.AxisSystem.PlotModel;
            if (plotModel.DataCursor == null)
            {
                //Should never happen
                return;
            }
            if (!LightningChart.ViewXY.IsMouseOverGraphArea(mouseEventArgs.X, mouseEventArgs.Y))
            {
                //that's ok, we're not interested in this move...
                return;
            }

            var dataCursor = plotModel.DataCursor as IMouseMoveableDataCursor;
            if (dataCursor == null)
            {
                //Should never happen
                return;
            }
            // The X dimension and the Z dimension come from the spectrogram chart's two series
            // dimension types.
            var dimension = plotModel.DataCursor.Series[_spectrogramChart.SeriesDimensionType];
            if (dimension == null)
            {
                //should never happen
                return;
            }
            var dimensionZ = plotModel.DataCursor.Series[_spectrogramChart.SeriesZDimensionType];
            if (dimensionZ == null)
            {
                //should never happen
                return;
            }
            // BeginUpdate and EndUpdate bracket both cursor moves; the finally block still runs
            // when an early return leaves the method.
            BeginUpdate();
            try
            {
                // With neither drag flag set (a plain click), both the X and the Z positions are
                // updated. A vertical drag updates only X, and a horizontal drag only Z. Both
                // flags cannot be true at once, because mouse down clears the horizontal one.
                var allowXyUpdate = _isInVerticalCursorDrag || _isInHorizontalCursorDrag;
                if (!allowXyUpdate || _isInVerticalCursorDrag)
                {
                    // ------------------ XAXIS
                    double valueUnderMouse;
                    // If the X coordinate cannot be converted, the method returns and the Z update
                    // below is skipped as well.
                    if (!XAxis.CoordToValue(mouseEventArgs.X, out valueUnderMouse, false, true))
                    {
                        //outside of axis...
                        return;
                    }
                    //Convert the value of the dimension under the mouse
                    //to reference dimension value types if the reference dimension
                    //is date and time...
                    var cursorDataPointValues = new CursorDataPointValues(dimension);
                    // The axis value is a double; it becomes a float for floating dimensions or a
                    // DateTime via the axis for date/time dimensions, and any other values type
                    // throws.
                    switch (dimension.ValuesType)
                    {
                        case SeriesDimensionValuesType.Floating:
                            cursorDataPointValues.CursorValueForReferenceDimension = (float) valueUnderMouse;
                            break;
                        case SeriesDimensionValuesType.DateTime:
                            cursorDataPointValues.CursorValueForReferenceDimension = XAxis.AxisValueToDateTime(valueUnderMouse);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    double newPosition;
                    // When the value maps outside the series, the cursor stays where it was.
                    if (dataCursor.TryGetSeriesIndex(cursorDataPointValues, out newPosition) != IndexMode.OutOfRange)
                    {
                        dataCursor.MoveToIndex(newPosition, dimension, true, true, true);
                    }
                }
                if (!allowXyUpdate || _isInHorizontalCursorDrag)
                {
                    // ------------------- ZAXIS
                    double verticalValueUnderMouse;
                    // The mouse Y coordinate is read on ZAxis, which is the native Y axis at index
                    // 0.
                    if (!ZAxis.CoordToValue(mouseEventArgs.Y, out verticalValueUnderMouse, false))
                    {
                        return;
                    }
                    //Move cursor to nearest actual Z value
                    var valueZ = new CursorDataPointValues(dimensionZ)
                    {
                        CursorValueForReferenceDimension = (float)verticalValueUnderMouse
                    };
                    double newPosition;
                    if (dataCursor.TryGetSeriesIndex(valueZ, out newPosition) != IndexMode.OutOfRange)
                    {
                        dataCursor.MoveToIndex(newPosition, dimensionZ, true, true, true);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private void OnLightningChartResize(object sender, EventArgs e)
        {
            // This update bracket wraps the one inside RefreshLegendHeight, so the two calls are
            // nested.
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

        private void OnPlotModelZoomModeChanged(PlotModel sender, EventArgs args)
        {
            ApplyZoomMode();
        }

        private void OnOwnerActivePlotActionChanged(object sender, EventArgs args)
        {
            ApplyPlotAction();
        }

        private void OnLightningChartViewXyBeforeZooming(object sender, BeforeZoomingXYEventArgs e)
        {
            _isZooming = true;
        }

        private void OnLightningChartViewXyZoomed(object sender, ZoomedXYEventArgs zoomedXyEventArgs)
        {
            // X ranges are copied back only in Xy or X mode, and Y ranges below only in Xy or Y
            // mode.
            if (Chart.AxisSystem.PlotModel.ZoomMode == ch.AlraBex.Lantaria.Client.Plot.ZoomMode.Xy ||
                Chart.AxisSystem.PlotModel.ZoomMode == ch.AlraBex.Lantaria.Client.Plot.ZoomMode.X)
            {
                foreach (var rangeInfo in zoomedXyEventArgs.XRanges)
                {
                    // Finds the chart axis whose Lightning adapter wraps the zoomed native axis.
                    // Native axes without a matching chart axis are skipped, and SingleOrDefault
                    // throws if several match.
                    var axis = Chart.ChartAxes.SingleOrDefault(a => a.AxisAdapter is LightningAxisXyAdapter &&
                        ((LightningAxisXyAdapter) a.AxisAdapter).LightningAxisXy == rangeInfo.Axis);
                    if (axis != null)
                    {
                        // Min and Max put the range in order, so a range reported as 10..2 is
                        // applied as 2..10.
                        LightningCartesianChartAdapter.ApplyViewRange(axis, Math.Min(rangeInfo.CurrentMin, rangeInfo.CurrentMax),
                            Math.Max(rangeInfo.CurrentMin, rangeInfo.CurrentMax));
                    }
                }
            }
            if (Chart.AxisSystem.PlotModel.ZoomMode == ch.AlraBex.Lantaria.Client.Plot.ZoomMode.Xy ||
                Chart.AxisSystem.PlotModel.ZoomMode == ch.AlraBex.Lantaria.Client.Plot.ZoomMode.Y)
            {
                foreach (var rangeInfo in zoomedXyEventArgs.YRanges)
                {
                    var axis = Chart.ChartAxes.SingleOrDefault(a => a.AxisAdapter is LightningAxisXyAdapter &&
                         ((LightningAxisXyAdapter) a.AxisAdapter).LightningAxisXy == rangeInfo.Axis);
                    if (axis != null)
                    {
                        // The same ordering is applied to Y ranges.
                        LightningCartesianChartAdapter.ApplyViewRange(axis, Math.Min(rangeInfo.CurrentMin, rangeInfo.CurrentMax),
                            Math.Max(rangeInfo.CurrentMin, rangeInfo.CurrentMax));
                    }
                }
            }
        }

        private void RegisterLightningChartEvents()
        {
            // Resize keeps the colour bar length in step with the control height.
            LightningChart.Resize += OnLightningChartResize;

            // XY events
            LightningChart.ViewXY.Zoomed += OnLightningChartViewXyZoomed;
            LightningChart.ViewXY.BeforeZooming += OnLightningChartViewXyBeforeZooming;
        }

        private void UnregisterLightningChartEvents()
        {
            LightningChart.Resize -= OnLightningChartResize;

            // XY events
            LightningChart.ViewXY.Zoomed -= OnLightningChartViewXyZoomed;
            LightningChart.ViewXY.BeforeZooming -= OnLightningChartViewXyBeforeZooming;
        }

        private void RegisterChartOwnerEvents()
        {
            ((ch.AlraBex.Lantaria.Client.Plot.Plot)Chart.Owner).PlotViewModel.ActivePlotActionChanged += OnOwnerActivePlotActionChanged;
        }

        private void UnregisterChartOwnerEvents()
        {
            ((ch.AlraBex.Lantaria.Client.Plot.Plot)Chart.Owner).PlotViewModel.ActivePlotActionChanged -= OnOwnerActivePlotActionChanged;
        }

        private void RegisterPlotModelEvents()
        {
            // The zoom mode is reapplied whenever the plot model reports a change.
            Chart.AxisSystem.PlotModel.ZoomModeChanged += OnPlotModelZoomModeChanged;
        }

        private void UnregisterPlotModelEvents()
        {
            Chart.AxisSystem.PlotModel.ZoomModeChanged -= OnPlotModelZoomModeChanged;
        }
    }
}
