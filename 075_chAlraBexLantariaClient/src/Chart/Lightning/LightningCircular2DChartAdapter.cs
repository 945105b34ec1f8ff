/*
 * Adapts a Circular2DChart to a LightningChart polar view. The constructor builds and configures
 * the chart, then maps the owning plot's active plot action onto the primary mouse button and
 * reapplies that mapping whenever the action changes. Regions are drawn as non-interactive sectors
 * with a border and no fill: either one ring or two full circles. A left click that is not a drag
 * moves the plot's data cursor, either to the clicked angle or, with Control held, to the nearest
 * data point of the visible series. Mouse down stores the press location that mouse up compares
 * against, and Dispose detaches from the owner's event.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Axes.Radial;
using Arction.WinForms.Charting.SeriesPolar;
using Arction.WinForms.Charting.Views;
using Arction.WinForms.Charting.Views.ViewPolar;
using Arction.WinForms.Charting.Views.ViewRound;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Chart2D;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// Implements the polar adapter contract on top of the shared Lightning adapter base. All chart
    /// work goes through the LightningChart instance that InitializeLightningChart assigns, so
    /// members touching LightningChart rely on the constructor having completed.
    /// </summary>
    public sealed class LightningCircular2DChartAdapter : LightningChartAdapter, IPolarChartAdapter
    {
        /// <summary>
        /// The wrapped chart. Chart returns it, and plot-action mapping, region drawing and cursor
        /// moves reach the owner, axes and series through it.
        /// </summary>
        private readonly Circular2DChart _circular2DChart;
        /// <summary>
        /// Location of the last left-button press that fell inside the chart bounds; mouse up
        /// compares the release point against it to decide between click and drag. A press outside
        /// the bounds leaves the earlier value in place.
        /// </summary>
        private Point _beginDragLocation;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningCircular2DChartAdapter));

        /// <summary>
        /// Exposes the wrapped chart to the base adapter and to the cursor logic here, which reads
        /// the axis system, plot model and owner through it.
        /// </summary>
        public override Chart Chart => _circular2DChart;

        /// <summary>
        /// The field is set before initialization because InitializeLightningChart reads Chart, and
        /// through it the owner and its plot action.
        /// </summary>
        public LightningCircular2DChartAdapter(Circular2DChart circular2DChart)
        {
            _circular2DChart = circular2DChart;
            InitializeLightningChart();
            _logger.Debug("LightningCircular2DChartAdapter created. HashCode: {0}, LightningChart HashCode: {1}", GetHashCode(), LightningChart.GetHashCode());
        }

        /// <summary>
        /// Resolves the hit element to a chart axis by equality: the angular axis is checked first,
        /// then each radial axis in order, returning null when nothing matches. The casts assume
        /// Lightning polar axis adapters and throw InvalidCastException for any other adapter type.
        /// </summary>
        public override ChartAxis GetChartAxis(HitTestResult hitTestResult)
        {
            if ((((LightningPolarAngularCircular2DAxisAdapter) _circular2DChart.AngularChartAxis.AxisAdapter).
                 LightningAngularAxis).Equals(hitTestResult.ChartElementObject))
            {
                return _circular2DChart.AngularChartAxis;
            }

            return
                _circular2DChart.RadialChartAxes
                                .FirstOrDefault(rca =>
                                                    ((LightningPolarAmplitudeAxisAdapter) rca.AxisAdapter).
                                                    DisplayedAmplitudeAxis.Equals(hitTestResult.ChartElementObject));
        }

        /// <summary>
        /// Detaches from the owner's view-model event before the base disposal, so later
        /// plot-action changes stop calling ApplyPlotAction on this adapter.
        /// </summary>
        public override void Dispose()
        {
            _logger.Debug("LightningCircular2DChartAdapter disposed. HashCode: {0}", GetHashCode());
            UnregisterChartOwnerEvents();
            base.Dispose();
        }

        /// <summary>
        /// Removes every sector from the polar view, including all those AddRegion created, inside
        /// a begin/end update.
        /// </summary>
        public void ClearRegions()
        {
            InvokeInChartControlWithBeginEndUpdate(() => LightningChart.ViewPolar.Sectors.Clear());
        }

        /// <summary>
        /// Converts the region bounds to floats: amplitudes into the region's amplitude unit and
        /// phases into degrees. The rectifier-aware conversion is used only when both the rectifier
        /// and the preferred rectifier of that quantity are set.
        /// </summary>
        public void AddRegion(PolarPlaneRegion polarChartRegion)
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                    {
                        float minAmplitude =
                            polarChartRegion.AmplitudeRectifier == null ||
                            polarChartRegion.PreferredAmplitudeRectifier == null
                                ? polarChartRegion.MinAmplitude.ConvertTo(polarChartRegion.AmplitudeUnit).Value
                                : polarChartRegion.MinAmplitude.ConvertTo(polarChartRegion.AmplitudeUnit,
                                                                          polarChartRegion
                                                                              .PreferredAmplitudeRectifier,
                                                                          polarChartRegion.AmplitudeRectifier).Value;
                        float maxAmplitude =
                            polarChartRegion.AmplitudeRectifier == null ||
                            polarChartRegion.PreferredAmplitudeRectifier == null
                                ? polarChartRegion.MaxAmplitude.ConvertTo(polarChartRegion.AmplitudeUnit).Value
                                : polarChartRegion.MaxAmplitude.ConvertTo(polarChartRegion.AmplitudeUnit,
                                                                          polarChartRegion
                                                                              .PreferredAmplitudeRectifier,
                                                                          polarChartRegion.AmplitudeRectifier).Value;
                        float minPhase = polarChartRegion.PhaseRectifier == null ||
                                         polarChartRegion.PreferredPhaseRectifier == null
                                             ? polarChartRegion.MinPhase.ConvertTo(SystemUnitsProvider.Units.Degree).
                                                                Value
                                             : polarChartRegion.MinPhase.ConvertTo(SystemUnitsProvider.Units.Degree,
                                                                                   polarChartRegion.
                                                                                       PreferredPhaseRectifier,
                                                                                   polarChartRegion.PhaseRectifier).
                                                                Value;
                        float maxPhase = polarChartRegion.PhaseRectifier == null ||
                                         polarChartRegion.PreferredPhaseRectifier == null
                                             ? polarChartRegion.MaxPhase.ConvertTo(SystemUnitsProvider.Units.Degree).
                                                                Value
                                             : polarChartRegion.MaxPhase.ConvertTo(SystemUnitsProvider.Units.Degree,
                                                                                   polarChartRegion.
                                                                                       PreferredPhaseRectifier,
                                                                                   polarChartRegion.PhaseRectifier).
                                                                Value;

                        // The full-circle test uses the plain degree conversion without rectifiers
                        // and an exact comparison with 360. For MinPhase 0° and MaxPhase 360° one
                        // ring sector is drawn between minAmplitude and maxAmplitude; for 30° to
                        // 90° the else branch is taken.
                        if (Convert.ToDouble(polarChartRegion.MaxPhase.ConvertTo(SystemUnitsProvider.Units.Degree).Value -
                            polarChartRegion.MinPhase.ConvertTo(SystemUnitsProvider.Units.Degree).Value).Equals(360))
                        {
                            Sector ringSector = AddAlarmSector(polarChartRegion);
                            ringSector.MinAmplitude = minAmplitude;
                            ringSector.MaxAmplitude = maxAmplitude;
                            ringSector.BeginAngle = minPhase;
                            ringSector.EndAngle = maxPhase;
                        }
                        else
                        {
                            // Each sector here spans 0 to 360 degrees with equal minimum and
                            // maximum amplitude, so it draws a full circle at that amplitude. The
                            // phase bounds computed above are not applied in this branch.
                            Sector firstLineSector = AddAlarmSector(polarChartRegion);
                            firstLineSector.MinAmplitude = minAmplitude;
                            firstLineSector.MaxAmplitude = minAmplitude;
                            firstLineSector.BeginAngle = 0;
                            firstLineSector.EndAngle = 360;

                            Sector secondLineSector = AddAlarmSector(polarChartRegion);
                            secondLineSector.MinAmplitude = maxAmplitude;
                            secondLineSector.MaxAmplitude = maxAmplitude;
                            secondLineSector.BeginAngle = 0;
                            secondLineSector.EndAngle = 360;

                        }
                    });
        }

        /// <summary>
        /// Restores unit zoom centred on the origin of the polar view.
        /// </summary>
        public void ResetZoom()
        {
            LightningChart.ViewPolar.ZoomScale = 1;
            LightningChart.ViewPolar.ZoomCenter = new PointUnitCircle(0, 0, null);
        }

        /// <summary>
        /// Returns the plot height in pixels without the view's top and bottom margins, or 0 while
        /// the chart or its polar view does not exist. Example: height 400 with margins 30 and 20
        /// gives 350.
        /// </summary>
        public override int GetViewHeight()
        {
            if (LightningChart?.ViewPolar == default)
            {
                return 0;
            }

            return LightningChart.Height - LightningChart.ViewPolar.Margins.Top -
                   LightningChart.ViewPolar.Margins.Bottom;
        }

        /// <summary>
        /// Only left-button presses update the stored press location.
        /// </summary>
        protected override void OnLightningChartMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            if (mouseEventArgs.Button != MouseButtons.Left) return;

            // Mouse-down coordinates are sometimes different from the coordinates when mouse got up,
            // which makes that some natural drags are detected as clicks and move the data cursor.
            if (!LightningChart.Bounds.Contains(mouseEventArgs.X, mouseEventArgs.Y)) return;

            _beginDragLocation = mouseEventArgs.Location;
        }

        /// <summary>
        /// Other buttons and multi-clicks (Clicks other than 1) are ignored; the release is checked
        /// against the stored press location.
        /// </summary>
        protected override void OnLightningChartMouseUp(object sender, MouseEventArgs mouseEventArgs)
        {
            if (mouseEventArgs.Button != MouseButtons.Left || mouseEventArgs.Clicks != 1) return;

            UpdateDataCursorPositionFromClientCoordinates(mouseEventArgs, _beginDragLocation);
        }

        /// <summary>
        /// Moves the cursor only when all of these hold: the plot has a data cursor, the release is
        /// inside the chart, the movement is not a drag, and the cursor supports mouse moves. The
        /// hit element must also be the chart wall, an axis or unknown, so a click on any other
        /// element, such as a series, leaves the cursor unchanged.
        /// </summary>
        private void UpdateDataCursorPositionFromClientCoordinates(MouseEventArgs mouseEventArgs, Point beginDragLocation)
        {
            PlotModel plotModel = Chart.AxisSystem.PlotModel;

            if (plotModel.DataCursor == default) return;

            if (!LightningChart.Bounds.Contains(mouseEventArgs.X, mouseEventArgs.Y)) return;

            if (ChartControl.IsConsideredAsDrag(beginDragLocation, mouseEventArgs.Location)) return;

            IMouseMoveableDataCursor mouseMoveableDataCursor = plotModel.DataCursor as IMouseMoveableDataCursor;
            if (mouseMoveableDataCursor == null) return;

            HitTestResult hitTestResult = Chart.ChartControl.HitTest(Chart);
            if (hitTestResult.ChartElement != LantariaChartElement.ChartWall &&
                hitTestResult.ChartElement != LantariaChartElement.Axis &&
                hitTestResult.ChartElement != LantariaChartElement.Unknown)
                return;

            // With Control held the nearest-data-point move is chosen; otherwise the cursor
            // follows the clicked angle. The chosen action is run through
            // MonitoredTask.ExecuteTask under the name MouseClick.
            MonitoredTask.ExecuteTask(Control.ModifierKeys == Keys.Control
                                          ? (() =>
                                                          MoveDataCursorToClosestPoint(mouseEventArgs,
                                                                                       mouseMoveableDataCursor))
                                          : (() =>
                                             MoveDataCursorToAngle(mouseEventArgs, mouseMoveableDataCursor)),
                                      "MouseClick");
        }

        /// <summary>
        /// Maps the click to amplitude and angle through the chart. Nothing moves if the point
        /// cannot be mapped or the cursor has no series for this chart's dimension type.
        /// </summary>
        private void MoveDataCursorToAngle(MouseEventArgs mouseEventArgs, IMouseMoveableDataCursor mouseMoveableDataCursor)
        {
            PlotModel plotModel = Chart.AxisSystem.PlotModel;

            double amplitude;
            double angle;

            if (!_circular2DChart.GetAmplitudeAndAngleFromClientCoordinates(mouseEventArgs.X, mouseEventArgs.Y, out amplitude, out angle))
                return;

            ISeriesDimension seriesDimension = plotModel.DataCursor.Series[Chart.SeriesDimensionType];
            if (seriesDimension == default) return;

            // The angle becomes the reference-dimension value and the amplitude is attached to it,
            // both narrowed to float.
            var cursorDataPointValues = new CursorDataPointValues(seriesDimension)
            {
                CursorValueForReferenceDimension = (float)angle,
                AssociatedAmplitudeValue = (float)amplitude,
            };

            double seriesIndex;
            // An out-of-range result leaves the cursor where it is; any other mode moves it to the
            // index returned, which is not rounded here.
            if (mouseMoveableDataCursor.TryGetSeriesIndex(cursorDataPointValues, out seriesIndex) != IndexMode.OutOfRange)
            {
                mouseMoveableDataCursor.MoveToIndex(seriesIndex, seriesDimension, true, true, true);
            }
        }

        /// <summary>
        /// Searches only visible series whose adapters support nearest-point detection, keeping the
        /// smallest reported distance. A tie keeps the earlier series because the comparison is
        /// strict; a series whose detection fails is skipped.
        /// </summary>
        private void MoveDataCursorToClosestPoint(MouseEventArgs mouseEventArgs,
                                                  IMouseMoveableDataCursor mouseMoveableDataCursor)
        {
            PlotModel plotModel = Chart.AxisSystem.PlotModel;

            double minDistance = double.MaxValue;
            int dataPointIndex = 0;
            ChartSeries closestSeries = null;
            foreach (
                ChartSeries chartSeries in
                    _circular2DChart.ChartSeries.Where(chartSeries => chartSeries.Visible))
            {
                var chartSeriesAdapterWithNearestDetection = chartSeries.ChartSeriesAdapter as IChartSeriesAdapterWithNearestDataPointDetection;
                if (chartSeriesAdapterWithNearestDetection == null) continue;

                double currentMinDistance;
                int localDataPointIndex;
                if (chartSeriesAdapterWithNearestDetection.SolveNearestDataPoint(mouseEventArgs.X, mouseEventArgs.Y,
                                                                                 out currentMinDistance,
                                                                                 out localDataPointIndex) &&
                    currentMinDistance < minDistance)
                {
                    minDistance = currentMinDistance;
                    dataPointIndex = localDataPointIndex;
                    closestSeries = chartSeries;
                }

                // This block sits inside the loop, so once any series has matched, the cursor is
                // set to the best match found so far after each later series is visited.
                if (closestSeries != null)
                {
                    ISeriesDimension seriesDimension = plotModel.DataCursor.Series[Chart.SeriesDimensionType];
                    if (seriesDimension == default) return;

                    ISeries series = closestSeries.AxisSystemData.Series;
                    double seriesIndex;
                    // The series index may be fractional; it is rounded to the nearest whole index
                    // before the cursor is set to that series.
                    if (closestSeries.AxisSystemData.TryGetSeriesIndex(dataPointIndex, out seriesIndex))
                    {
                        mouseMoveableDataCursor.SetSeries(series, Math.Round(seriesIndex), seriesDimension,
                                                          true, true);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a sector bound to the polar axis of the first radial axis, so First throws
        /// InvalidOperationException when the chart has no radial axes. The sector sits behind the
        /// series with a 1 pixel solid border in the region colour and a transparent fill. It stays
        /// out of the legend and cannot be dragged or interacted with.
        /// </summary>
        private Sector AddAlarmSector(PolarPlaneRegion polarChartRegion)
        {
            var sector = new Sector(LightningChart.ViewPolar,
                                    LightningPolarAmplitudeAxisAdapterExtensions.GetLightningAxisPolar(
                                        _circular2DChart.RadialChartAxes.First().AxisAdapter));
            sector.AllowUserInteraction = false;
            sector.AllowDragging = false;
            sector.ShowInLegendBox = false;
            sector.Behind = true;
            sector.BorderlineStyle.Color = polarChartRegion.RegionColor;
            sector.BorderlineStyle.Width = 1;
            sector.BorderlineStyle.Pattern = LinePattern.Solid;
            sector.BorderLocation = Sector.BorderStyle.AllLines;
            sector.Fill.Color = Color.Transparent;
            LightningChart.ViewPolar.Sectors.Add(sector);
            return sector;
        }

        /// <summary>
        /// Builds the chart on the UI thread when required. The chart fills a new Panel that is
        /// anchored on all sides. Background colours come from the global chart settings, the mouse
        /// wheel zooms without rotating, and a right-to-left drag zooms in both directions.
        /// </summary>
        private void InitializeLightningChart()
        {
            InvokeIfRequired(
                () =>
                    {
                        var ligthningChart = new LightningChart
                                             {
                                                 Options = { ShowHints = HintsVisible.Never },
                                                 Dock = DockStyle.Fill,
                                                 ActiveView = ActiveView.ViewPolar,
                                                 Background =
                                                 {
                                                     Color =
                                                         LigthningChartSettings.Default.GlobalChartBackgroundColor,
                                                     Style = RectFillStyle.ColorOnly,
                                                     GradientFill = GradientFill.Solid
                                                 }
                                             };
                        ligthningChart.Title.Visible = false;
                        ligthningChart.RenderOptions.FontsQuality = FontsRenderingQuality.ClearType;
                        ligthningChart.RenderOptions.DeviceType = RendererDeviceType.HardwareAccelerated;
                        ligthningChart.ViewPolar.GraphBackground.Style = RectFillStyle.ColorOnly;
                        ligthningChart.ViewPolar.GraphBackground.Color =
                            LigthningChartSettings.Default.GlobalChartBackgroundColor;
                        ligthningChart.ViewPolar.GraphBackground.GradientFill = GradientFill.Solid;
                        ligthningChart.ViewPolar.LegendBox.Visible = false;
                        ligthningChart.ViewPolar.ZoomPanOptions.AxisWheelAction = AxisWheelAction.Zoom;
                        ligthningChart.ViewPolar.ZoomPanOptions.WheelRotateAction =
                            PolarAxisRotateAction.NoRotate;
                        ligthningChart.ViewPolar.ZoomPanOptions.RightToLeftZoomAction =
                            RightToLeftZoomActionRound.ZoomXY;
                        ligthningChart.Parent = new Panel
                                                  {
                                                      Dock = DockStyle.None,
                                                      Anchor = (AnchorStyles.Top | AnchorStyles.Bottom |
                                                                AnchorStyles.Left | AnchorStyles.Right)
                                                  };

                        // LightningChart must be assigned before BeginUpdate and ApplyPlotAction,
                        // because both work on it.
                        LightningChart = ligthningChart;

                        // Important step: initialize chart, setup default chart properties from the plot.
                        BeginUpdate();
                        // EndUpdate sits in finally, so the update is closed even when
                        // ApplyPlotAction throws for an unsupported plot action; in that case the
                        // owner event is never registered.
                        try
                        {
                            ApplyPlotAction();

                            // DataCursor in small multi-chart applications probably is disturbing for the rest of the world (DataCursor timer).
                            LightningChart.EnableObjectTreeTimer(false);

                            RegisterChartOwnerEvents();
                        }
                        finally
                        {
                            EndUpdate();
                        }
                    });
        }

        /// <summary>
        /// Runs on the owner's thread and maps its active plot action to the primary mouse button:
        /// Zoom zooms, Panning pans with capture and Selection pans without capture. Any other
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        private void ApplyPlotAction()
        {
            Chart.Owner.InvokeIfRequired(() =>
                                             {
                                                 switch (Chart.Owner.ActivePlotAction)
                                                 {
                                                     case PlotAction.Zoom:
                                                         LightningChart.ViewPolar.ZoomPanOptions.
                                                                        DevicePrimaryButtonAction =
                                                             UserInteractiveDeviceButtonAction.Zoom;
                                                         break;
                                                     case PlotAction.Panning:
                                                         LightningChart.ViewPolar.ZoomPanOptions.
                                                                        DevicePrimaryButtonAction =
                                                             UserInteractiveDeviceButtonAction.PanWithCapture;
                                                         break;
                                                     case PlotAction.Selection:
                                                         LightningChart.ViewPolar.ZoomPanOptions.
                                                                        DevicePrimaryButtonAction =
                                                             UserInteractiveDeviceButtonAction.PanWithoutCapture;
                                                         break;
                                                     default:
                                                         throw new ArgumentOutOfRangeException();
                                                 }
                                             });
        }

        /// <summary>
        /// Casts the owner to Plot.Plot, so an owner of another type throws InvalidCastException.
        /// The subscription is undone by UnregisterChartOwnerEvents in Dispose.
        /// </summary>
        private void RegisterChartOwnerEvents()
        {
            ((Plot.Plot) Chart.Owner).PlotViewModel.ActivePlotActionChanged += OnOwnerActivePlotActionChanged;
        }

        private void UnregisterChartOwnerEvents()
        {
            ((Plot.Plot) Chart.Owner).PlotViewModel.ActivePlotActionChanged -= OnOwnerActivePlotActionChanged;
        }

        /// <summary>
        /// Reapplies the button mapping whenever the owner's plot action changes, so the mouse
        /// behaviour follows the plot toolbar state.
        /// </summary>
        private void OnOwnerActivePlotActionChanged(object sender, EventArgs args)
        {
            ApplyPlotAction();
        }
    }
}
