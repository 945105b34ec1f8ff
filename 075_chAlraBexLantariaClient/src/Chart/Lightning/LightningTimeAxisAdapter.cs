using System;
using System.Drawing;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;
using static LightningChartHelper;
using ScrollEventArgs = Arction.WinForms.Charting.ScrollEventArgs;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// Adapter class between a <see cref="ChartTimeAxis"/> and a <see cref="AxisXY"/>.
    /// </summary>
    public class LightningTimeAxisAdapter : LightningAxisXyAdapter
    {
        /// <summary>
        /// The logger for this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("LightningTimeAxis");

        /// <summary>
        /// The minimum delay between the last two axis minimum/maximum changed events in order to start the load tasks.
        /// </summary>
        private readonly TimeSpan _eventDelayMs = TimeSpan.FromMilliseconds(500);

        /// <summary>
        /// The gap between tick labels when a scrollbar is not visible.
        /// </summary>
        private const int LABEL_TICKS_GAP_WITHOUT_SCROLLBAR = 5;

        /// <summary>
        /// The gap between tick labels when a scrollbar is visible.
        /// </summary>
        private const int LABEL_TICKS_GAP_WITH_SCROLLBAR = 15;

        /// <summary>
        /// The lightning axis of the adapter.
        /// </summary>
        private AxisX _lightningXAxis;

        /// <summary>
        /// The horizontal scrollbar shown when we zoom on the axes.
        /// </summary>
        private HorizontalScrollBar _horizontalScrollBar;

        /// <summary>
        /// The range changed handler for the lightning x axe.
        /// </summary>
        private AxisBase.RangeChangedEventHandler _delayedRangeChangedEventHandler;

        /// <summary>
        /// The last known left position of the active axis area.
        /// </summary>
        private int _axisAreaLeft;

        /// <summary>
        /// The last known top position of the active axis area.
        /// </summary>
        private int _axisAreaTop;

        /// <summary>
        /// The last known width of the active axis area.
        /// </summary>
        private int _axisAreaWidth;
        
        /// <summary>
        /// Annotation containing the zoom reset icon.
        /// </summary>
        private AnnotationXY _scrollResetZoomAnnotation;

        /// <inheritdoc />
        public override AxisXYBase LightningAxisXy => _lightningXAxis;

        /// <inheritdoc />
        public override Axis Axis => ChartTimeAxis.Axis;

        /// <summary>
        /// The chart time axis.
        /// </summary>
        public ChartTimeAxis ChartTimeAxis { get; }

        /// <summary>
        /// The time axis.
        /// </summary>
        public TimeAxis TimeAxis => ChartTimeAxis.TimeAxis;

        /// <inheritdoc />
        public override LantariaAxisOrientation Orientation => LantariaAxisOrientation.Horizontal;
        
        /// <inheritdoc />
        public LightningTimeAxisAdapter(ChartTimeAxis chartTimeAxis, Chart chart)
            : base(chartTimeAxis, chart.ChartAdapter.GetLightningChart())
        {
            ChartTimeAxis = chartTimeAxis;
        }

        /// <inheritdoc />
        public override void Initialize()
        {
            InvokeIfRequired(() =>
            {
                // Create the x axis.
                BeginUpdate();
                
                try
                {
                    _lightningXAxis = new AxisX(LightningChart.ViewXY)
                    {
                        // Set the type of the values stored in the axis.
                        ValueType = AxisValueType.DateTimeUTC,

                        // Because I don't know exactly what I'm doing in the initialization section,
                        // I prefer passing to something more simple.
                        ScrollMode = XAxisScrollMode.None,

                        // Avoid rubberbanding (zooming with the mouses wheel)...
                        AllowScaling = false,

                        // ... and scrolling (not using a scrollbar).
                        AllowScrolling = false,

                        // Define the color of  the grid lines.
                        MajorGrid =
                        {
                            Color = LigthningChartSettings.Default.GlobalGridColor,
                            Pattern = LigthningChartSettings.Default.GlobalGridLinePattern,
                            Visible = true
                        },

                        // Set the thickness of the axis.
                        AxisThickness = 1.0,

                        // Avoiding the title to take place if I scroll away.
                        Title =
                        {
                            Highlight = Highlight.Off,
                            AllowDragging = false
                        },

                        // Set the axis color and the labels color.
                        AxisColor = LigthningChartSettings.Default.GlobalAxisColor,
                        LabelsColor = ChartTimeAxis.Style.LabelColor,

                        // No units for this time axis.
                        Units =
                        {
                            Text = string.Empty,
                            Color = LigthningChartSettings.Default.GlobalAxisColor,
                            Font = GetDefaultFont(),
                            AllowDragging = false,
                            Visible = false
                        },

                        // Set the major tick to be on the axis area.
                        MajorDivTickStyle =
                        {
                            Alignment = Alignment.InnerCenter,
                            Color = LigthningChartSettings.Default.GlobalAxisColor,
                            Visible = true
                        },
                        MinorDivTickStyle =
                        {
                            Visible = false
                        },

                        LabelsFont = GetDefaultFont()
                    };

                    _horizontalScrollBar = new HorizontalScrollBar(LightningChart)
                    {
                        Alignment = HorizontalScrollBarAlignment.Bottom
                    };
                    // The scrollbar is created hidden in effect and shown only when a valid zoom
                    // range is applied. Its position is set later from the axis area after
                    // rendering.
                    _horizontalScrollBar.InitializeScrollbar(SCROLLBAR_NORMALIZED_LENGTH, 180f);
                    LightningChart.HorizontalScrollBars.Add(_horizontalScrollBar);

                    InitializeScrollbarResetZoomAnnotation(out _scrollResetZoomAnnotation, 16, 0d);
                    LightningChart.ViewXY.Annotations.Add(_scrollResetZoomAnnotation);

                    _scrollResetZoomAnnotation.MouseDown += OnScrollResetZoomAnnotationMouseDown;
                }
                finally
                {
                    EndUpdate();
                }
                
                // Add the x axis.
                LightningChart.ViewXY.XAxes.Add(_lightningXAxis);

                ApplyStyle();
            });

            // Range changes are coalesced: the reload runs only after 500 ms with no further range
            // change on the lightning axis.
            _delayedRangeChangedEventHandler = LightningEventsHelper.CreateDelayedRangeChangedEventHandler(
                OnAxisRangeChangedDelayed, _eventDelayMs);

            // Event registration comes after the axis, scrollbar and annotation are created inside
            // Initialize, because these handlers dereference those fields.
            RegisterLightningAxisEvents();
            RegisterAxisEvents();
            RegisterHorizontalScrollBarEvents();
            RegisterTimestampTimeZoneReferenceManagerEvents();

            LightningChart.ViewXY.BeforePanning += OnViewXyBeforePanning;

            // The initial range is applied after the handlers are registered, so its range change
            // already starts the delayed reload and the title update.
            ApplyRangeAndZoomRange();

            LightningChart.AfterRendering += OnLightningChartAfterRendering;

            // The chart adapter is notified only once the axis is fully set up and wired.
            ChartAdapter.HandleAxisAdapterInitialized(this);
        }
        
        /// <inheritdoc />
        public override void Dispose()
        {
            try
            {
                // The chart adapter is notified first, while the axis is still attached to the
                // chart.
                ChartAdapter.HandleBeforeAxisAdapterDisposed(this);

                _scrollResetZoomAnnotation.MouseDown -= OnScrollResetZoomAnnotationMouseDown;

                LightningChart.AfterRendering -= OnLightningChartAfterRendering;

                LightningChart.ViewXY.BeforePanning -= OnViewXyBeforePanning;

                UnregisterTimestampTimeZoneReferenceManagerEvents();
                UnregisterHorizontalScrollBarEvents();
                UnregisterAxisEvents();
                UnregisterLightningAxisEvents();

                // The delayed handler is cleared only after it has been detached from the
                // lightning axis, since detaching needs the same delegate instance.
                _delayedRangeChangedEventHandler = null;

                InvokeIfRequired(() =>
                {
                    BeginUpdate();

                    try
                    {
                        // The axis is removed only after all handlers are detached, so no events
                        // reach the adapter while it is being taken apart.
                        LightningChart.ViewXY.XAxes.Remove(_lightningXAxis);
                        LightningChart.HorizontalScrollBars.Remove(_horizontalScrollBar);
                        LightningChart.ViewXY.Annotations.Remove(_scrollResetZoomAnnotation);
                    }
                    finally
                    {
                        EndUpdate();
                    }
                });

                base.Dispose();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Updates the axis title.
        /// </summary>
        protected override void UpdateAxisTitle()
        {
            var title = TimeAxis.GetTitle();

            InvokeIfRequired(() =>
            {
                ImmediateBeginUpdate();

                try
                {
                    // The title ends with the label format in brackets. Because the format depends
                    // on the visible span, this method also runs on every lightning axis range
                    // change.
                    var timeStringFormat = GetTimeLabelFormat(_lightningXAxis.Maximum - _lightningXAxis.Minimum);
                    _lightningXAxis.Title.Text = title + " [" + timeStringFormat + "]";
                }
                finally
                {
                    ImmediateEndUpdate();
                }
            });
        }

        /// <summary>
        /// Applies the ChartTimeAxis style (e.g. text color, background color, ...) to the chart.
        /// </summary>
        private void ApplyStyle()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    // Set the styling for the title.
                    _lightningXAxis.Title.Font = GetDefaultFont();
                    _lightningXAxis.Title.Color = ChartTimeAxis.Style.LabelColor;
                    _lightningXAxis.Title.Shadow.Style = TextShadowStyle.Off;
                }
                finally
                {
                    EndUpdate();
                }
            });

            UpdateAxisTitle();
        }

        /// <summary>
        /// Registers the axis events.
        /// </summary>
        private void RegisterAxisEvents()
        {
            if (TimeAxis != null)
            {
                TimeAxis.RangeChanged += OnAxisRangeChanged;
                TimeAxis.ZoomRangeChanged += OnAxisZoomRangeChanged;
            }

            if (ChartTimeAxis != null)
            {
                ChartTimeAxis.Style.StyleChanged += OnAxisStyleChanged;
            }
        }

        /// <summary>
        /// Unregisters the axis events.
        /// </summary>
        private void UnregisterAxisEvents()
        {
            if (TimeAxis != null)
            {
                TimeAxis.RangeChanged -= OnAxisRangeChanged;
                TimeAxis.ZoomRangeChanged -= OnAxisZoomRangeChanged;
            }

            if (ChartTimeAxis != null)
            {
                ChartTimeAxis.Style.StyleChanged -= OnAxisStyleChanged;
            }
        }

        /// <summary>
        /// Registers the lightning axis events.
        /// </summary>
        private void RegisterLightningAxisEvents()
        {
            RegisterLightningXAxisRangeChangedEvents();
            _lightningXAxis.FormatValueLabel += OnLightningXAxisFormatValueLabel;
        }

        /// <summary>
        /// Unregisters the lightning axis events.
        /// </summary>
        private void UnregisterLightningAxisEvents()
        {
            UnregisterLightningXAxisRangeChangedEvents();
            _lightningXAxis.FormatValueLabel -= OnLightningXAxisFormatValueLabel;
        }

        /// <summary>
        /// Registers the lightning x axis range changed events.
        /// </summary>
        private void RegisterLightningXAxisRangeChangedEvents()
        {
            _lightningXAxis.RangeChanged += OnLightningXAxisRangeChanged;
            _lightningXAxis.RangeChanged += _delayedRangeChangedEventHandler;
        }

        /// <summary>
        /// Unregisters the lightning x axis range changed events.
        /// </summary>
        private void UnregisterLightningXAxisRangeChangedEvents()
        {
            _lightningXAxis.RangeChanged -= OnLightningXAxisRangeChanged;
            _lightningXAxis.RangeChanged -= _delayedRangeChangedEventHandler;
        }

        /// <summary>
        /// Registers the horizontal scroll bar events.
        /// </summary>
        private void RegisterHorizontalScrollBarEvents()
        {
            _horizontalScrollBar.Scroll += OnHorizontalScrollBarScroll;
        }

        /// <summary>
        /// Unregisters the horizontal scroll bar events.
        /// </summary>
        private void UnregisterHorizontalScrollBarEvents()
        {
            _horizontalScrollBar.Scroll -= OnHorizontalScrollBarScroll;
        }

        /// <summary>
        /// Registers the TimestampTimeZoneReferenceManager events.
        /// </summary>
        private void RegisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        /// <summary>
        /// Unregisters the TimestampTimeZoneReferenceManager events.
        /// </summary>
        private void UnregisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        /// <summary>
        /// Gets the range (optimized, simplified range if required).
        /// </summary>
        /// <returns>The range.</returns>
        private IReadOnlyTimeRange GetRange()
        {
            return AxisScaleHelper.GetTimeAxisDisplayRange(ChartTimeAxis.TimeAxis);
        }

        /// <summary>
        /// Applies the ChartTimeAxis range and zoom range to the lightning axis and the horizontal scrollbar.
        /// </summary>
        private void ApplyRangeAndZoomRange()
        {
            var range = GetRange();
            var zoomRange = ChartTimeAxis.ZoomRange;

            IReadOnlyTimeRange rangeToApply;
            bool showScrollbar;

            // A valid zoom range takes priority over the full range and is the only case that
            // shows the scrollbar. If neither range is valid the axis is left unchanged.
            if (zoomRange.IsValid)
            {
                rangeToApply = zoomRange;
                showScrollbar = true;
            }
            else if (range.IsValid)
            {
                rangeToApply = range;
                showScrollbar = false;
            }
            else
            {
                return;
            }

            InvokeIfRequired(() =>
            {
                // Do not set the same value for the minimum and maximum if they are the same, this will throw an exception.
                ImmediateBeginUpdate();

                try
                {
                    bool minimumChanged;

                    try
                    {
                        // The comparison with the axis's current DateTime range sits in a try
                        // block. If reading the range throws, the range is treated as changed and
                        // set again.
                        minimumChanged = rangeToApply.Min != _lightningXAxis.MinimumDateTime ||
                                         rangeToApply.Max != _lightningXAxis.MaximumDateTime;
                    }
                    catch
                    {
                        minimumChanged = true;
                    }
                    
                    // The range is set only when it differs from the current one, which avoids
                    // range-changed events that would restart the delayed reload.
                    if (minimumChanged)
                    {
                        _lightningXAxis.SetDateTimeRange(rangeToApply.Min, rangeToApply.Max);
                    }

                    // The revert range is always the full display range, even while zoomed, so
                    // reverting the range leaves the zoom.
                    _lightningXAxis.RangeRevertMinimum =
                        _lightningXAxis.DateTimeToAxisValue(range.Min);
                    _lightningXAxis.RangeRevertMaximum =
                        _lightningXAxis.DateTimeToAxisValue(range.Max);
                    _lightningXAxis.RangeRevertEnabled = true;

                    _horizontalScrollBar.Visible = showScrollbar;
                    _scrollResetZoomAnnotation.Visible = showScrollbar;

                    if (showScrollbar)
                    {
                        // The scroll handler is detached while LargeChange and Value are set, so
                        // this programmatic update does not raise Scroll and feed a new view range
                        // back into the time axis.
                        UnregisterHorizontalScrollBarEvents();

                        try
                        {
                            // The scrollbar runs on a 0..1000 scale: the thumb width is the zoom
                            // span as a share of the full range times 999, plus one so it never
                            // drops to zero. Example: a 1 h zoom in a 10 h range gives 99.9,
                            // rounded to 100, plus 1, so 101.
                            _horizontalScrollBar.LargeChange =
                                Math.Round((zoomRange.Max - zoomRange.Min).Ticks * 999d /
                                           (range.Max - range.Min).Ticks) + 1;
                            // The thumb position is the zoom start's offset from the range start
                            // on the same 999 scale. Example: a zoom starting 2 h into a 10 h
                            // range gives 199.8, rounded to 200.
                            _horizontalScrollBar.Value =
                                Math.Round((zoomRange.Min - range.Min).Ticks * 999d /
                                           (range.Max - range.Min).Ticks);
                        }
                        finally
                        {
                            RegisterHorizontalScrollBarEvents();
                        }

                        _lightningXAxis.LabelTicksGap = LABEL_TICKS_GAP_WITH_SCROLLBAR;
                    }
                    else
                    {
                        _lightningXAxis.LabelTicksGap = LABEL_TICKS_GAP_WITHOUT_SCROLLBAR;
                    }
                }
                finally
                {
                    ImmediateEndUpdate();
                }
            });
        }

        /// <summary>
        /// Updates the horizontal scrollbar position.
        /// </summary>
        private void UpdateHorizontalScrollbarPosition()
        {
            if (!_horizontalScrollBar.Visible)
            {
                return;
            }

            LightningChart.InvokeIfRequired(() =>
            {
                var activeAxisArea = _lightningXAxis.GetActiveAxisArea();
                var left = activeAxisArea.X;
                // The scrollbar is placed just below the axis line, offset by its thickness.
                var top = activeAxisArea.Y + (int)LightningAxisXy.AxisThickness;
                var width = activeAxisArea.Width;

                // The position is recalculated only when the axis area has moved or been resized.
                // Rendering fires this often, and Invalidate below causes another render.
                if (left == _axisAreaLeft && _axisAreaTop == top && _axisAreaWidth == width)
                {
                    return;
                }

                _axisAreaLeft = left;
                _axisAreaTop = top;
                _axisAreaWidth = width;

                // The after-rendering handler is detached while the scrollbar is repositioned, so
                // the Invalidate call cannot re-enter this method during the update. It is
                // attached again in the finally block.
                LightningChart.AfterRendering -= OnLightningChartAfterRendering;
                ImmediateBeginUpdate();

                try
                {
                    // The scrollbar starts 16 px to the right of the axis area and is 16 px
                    // shorter, leaving a 16 px square at the left for the zoom reset icon. The
                    // icon is centred 8 px into that square.
                    _horizontalScrollBar.Offset = new PointIntXY(_horizontalScrollBar, left + 16, top);
                    _horizontalScrollBar.Size = new SizeDoubleXY(width - 16, 16);

                    _scrollResetZoomAnnotation.LocationScreenCoords.X = left + 8;
                    _scrollResetZoomAnnotation.LocationScreenCoords.Y = top + 8;
                    
                    LightningChart.Invalidate();
                }
                finally
                {
                    ImmediateEndUpdate();
                    LightningChart.AfterRendering += OnLightningChartAfterRendering;
                }
            });
        }

        /// <summary>
        /// Called after rendering the Lightning chart.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="afterRenderingEventArgs">The event arguments.</param>
        private void OnLightningChartAfterRendering(object sender, AfterRenderingEventArgs afterRenderingEventArgs)
        {
            UpdateHorizontalScrollbarPosition();
        }

        /// <summary>
        /// Called when the ChartTimeAxis Style property has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnAxisStyleChanged(object sender, EventArgs e)
        {
            ApplyStyle();
        }

        /// <summary>
        /// Called when the ChartTimeAxis range property has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnAxisRangeChanged(object sender, EventArgs eventArgs)
        {
            ApplyRangeAndZoomRange();
        }

        /// <summary>
        /// Called when the ChartTimeAxis zoom range property has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnAxisZoomRangeChanged(object sender, EventArgs eventArgs)
        {
            ApplyRangeAndZoomRange();
        }

        /// <summary>
        /// Called before panning the view.
        /// Used to limit view panning between current visible range limits.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnViewXyBeforePanning(object sender, BeforePanningXYEventArgs eventArgs)
        {
            // The chart's own panning is always cancelled. The pan is instead turned into a view
            // range on the time axis, which then flows back through ApplyRangeAndZoomRange.
            eventArgs.Cancel = true;

            var zoomRange = ChartTimeAxis.ZoomRange;

            // This can be invalid when time axis has no data, however we need to add the valid check here.
            if (zoomRange.IsValid)
            {
                var range = GetRange();

                var min = LightningAxisXy.AxisValueToDateTime(eventArgs.XRanges[0].NewMin);
                var max = LightningAxisXy.AxisValueToDateTime(eventArgs.XRanges[0].NewMax);

                // When the pan would pass an end of the data, the view is pinned to that end with
                // the current zoom width kept. Only one side is checked per pan, the maximum
                // first.
                if (max > range.Max)
                {
                    var delta = zoomRange.Max - zoomRange.Min;
                    // The span is measured back from the end of the data range.
                    min = range.Max - delta;
                    max = range.Max;
                }
                else if (min < range.Min)
                {
                    var delta = zoomRange.Max - zoomRange.Min;
                    min = range.Min;
                    max = range.Min + delta;
                }

                ChartTimeAxis.TimeAxis.SetViewRange(min, max, true);
            }
        }
        
        /// <summary>
        /// Called when the <see cref="_lightningXAxis"/> range has changed.
        /// Used to update the axis title.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="rangeChangedEventArgs">The event arguments.</param>
        private void OnLightningXAxisRangeChanged(object sender, RangeChangedEventArgs rangeChangedEventArgs)
        {
            UpdateAxisTitle();
        }

        /// <summary>
        /// Formats the axis values accordingly to the zoom level.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="formatValueLabelEventArgs">The event arguments.</param>
        /// <returns>The formatted label.</returns>
        private string OnLightningXAxisFormatValueLabel(object sender, FormatValueLabelEventArgs formatValueLabelEventArgs)
        {
            // The axis value is rebuilt as a UTC DateTime from its ticks before conversion, so
            // that the time zone manager receives a time marked as UTC.
            var datimeUtc = new DateTime(_lightningXAxis.AxisValueToDateTime(formatValueLabelEventArgs.Value).Ticks, DateTimeKind.Utc);
            var dateTimeToTimestamp = TimestampTimeZoneReferenceManager.Instance.Convert(datimeUtc);
            // The label format is picked from the visible span, so all labels, and the title in
            // UpdateAxisTitle, use the same format for a given zoom level.
            var timeSpan = _lightningXAxis.Maximum - (double)_lightningXAxis.Minimum;

            var timeLabelFormat = GetTimeLabelFormat(timeSpan);

            return dateTimeToTimestamp.ToString(timeLabelFormat);
        }

        /// <summary>
        /// Called when the horizontal scrollbar scroll position has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="scrollEventArgs">The event arguments.</param>
        private void OnHorizontalScrollBarScroll(object sender, ScrollEventArgs scrollEventArgs)
        {
            // Scrolls of type Minimum and Maximum are ignored, so only the other scroll types move
            // the view.
            if (scrollEventArgs.Type == ScrollBarScrollType.Minimum ||
                scrollEventArgs.Type == ScrollBarScrollType.Maximum)
            {
                return;
            }

            var zoomRange = ChartTimeAxis.ZoomRange;

            if (!zoomRange.IsValid)
                return;

            var range = GetRange();

            // This reverses the mapping in ApplyRangeAndZoomRange: a scrollbar value of 0..999 is
            // turned back into ticks of the display range to find the new view start.
            var min = range.Min + TimeSpan.FromTicks((long)(scrollEventArgs.NewValue * ((range.Max - range.Min).Ticks / 999d)));

            if (min < ChartTimeAxis.Range.Min)
            {
                min = ChartTimeAxis.Range.Min;
            }
            
            // The view keeps the zoom span and only moves it. The clamps below use
            // ChartTimeAxis.Range, not the display range from GetRange, so the two limits can
            // differ.
            var max = min  + (zoomRange.Max - zoomRange.Min);

            if (max > ChartTimeAxis.Range.Max)
            {
                max = ChartTimeAxis.Range.Max;
            }

            ChartTimeAxis.TimeAxis.SetViewRange(min, max, true);
        }

        /// <summary>
        /// Called when the axis range has changed (minimum/maximum). Only called when no other update has occurred the
        /// specified delay.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnAxisRangeChangedDelayed(object sender, RangeChangedEventArgs eventArgs)
        {
            // Run on the threadpool, not blocking the UI.
            MonitoredTask.ExecuteTask(() =>
            {
                // Reloading data runs on a pooled task. Any chart update that follows has to
                // marshal back to the UI thread itself.
                TimeAxis.PlotModel.HandleZoomSmartLoaderConstraintsChanged();
            }, "LightningTimeAxis_OnAxisRangeChangedDelayed");
        }

        /// <summary>
        /// Called when the TimestampTimeZoneReferenceManager's TimestampTimeZoneChanged event has been raised.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs eventArgs)
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    // Labels are formatted at render time in the current time zone, so a refresh
                    // is enough to redraw them after the time zone changes.
                    LightningChart.Refresh();
                }
                finally
                {
                    EndUpdate();
                }
            });
        }
    }
}
