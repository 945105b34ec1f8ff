/*
 * Binds a chart value axis to a horizontal LightningChart X axis, with its own bottom scrollbar
 * and a reset-zoom annotation. Initialize builds the axis and scrollbar on the chart thread inside
 * BeginUpdate/EndUpdate, then hooks the scroll, after-render and delayed range-changed handlers;
 * Dispose unhooks them before removing the chart objects. The scrollbar uses a 0–999 scale across
 * the full range: UpdateScrollbar turns the zoom range into a thumb position, and
 * OnHorizontalScrollBarScroll turns a thumb position back into a view range. After each render the
 * scrollbar is moved to follow the axis area, and range changes reach the plot model's zoom smart
 * loader after a 500 ms delay.
 */
using System;
using System.Drawing;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Threading;
using ScrollEventArgs = Arction.WinForms.Charting.ScrollEventArgs;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningXValueAxisAdapter : LightningValueAxisAdapter
    {
        #region Constants

        /// <summary>
        /// The label-to-tick gap is 5 when no scrollbar shows and 15 when the scrollbar is visible;
        /// UpdateScrollbar switches between the two.
        /// </summary>
        private const int LABEL_TICKS_GAP_WITHOUT_SCROLLBAR = 5;
        private const int LABEL_TICKS_GAP_WITH_SCROLLBAR = 15;

        #endregion

        #region Private fields

        private AxisX _lightningXAxis;

        private HorizontalScrollBar _horizontalScrollBar;
        /// <summary>
        /// Last axis-area geometry applied to the scrollbar. UpdateHorizontalScrollbarPosition
        /// compares against it to skip repositioning when nothing moved. All three start at zero,
        /// so the first visible render always repositions.
        /// </summary>
        private int _axisAreaLeft;
        private int _axisAreaTop;
        private int _axisAreaWidth;
        private readonly TimeSpan _eventDelay = new TimeSpan(0, 0, 0, 0, 500);
        private AnnotationXY _scrollResetZoomAnnotation;
        /// <summary>
        /// Kept in a field so Dispose can remove the same delegate instance it added. A newly
        /// created delegate would not unsubscribe.
        /// </summary>
        private AxisBase.RangeChangedEventHandler _delayedRangeChangedEventHandler;
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Client.Chart");

        #endregion

        #region Public properties

        /// <summary>
        /// Null until Initialize runs, so members that use it must not be called before then.
        /// </summary>
        public override AxisXYBase LightningAxisXy => _lightningXAxis;

        public override LantariaAxisOrientation Orientation => LantariaAxisOrientation.Horizontal;

        #endregion

        #region Constructors

        public LightningXValueAxisAdapter(ChartValueAxisBase chartValueAxisBase, Chart chart) : base(chartValueAxisBase, chart)
        {
        }

        #endregion

        #region Public methods

        public override void Initialize()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    // The Lightning axis is built with its own scaling and scrolling switched off.
                    _lightningXAxis = new AxisX(LightningChart.ViewXY)
                    {
                        ValueType = AxisValueType.Number,
                        ScrollMode = XAxisScrollMode.None,
                        AllowScaling = false,
                        AllowScrolling = false
                    };

                    _lightningXAxis.MajorGrid.Color = LigthningChartSettings.Default.GlobalGridColor;
                    _lightningXAxis.MajorGrid.Pattern = LigthningChartSettings.Default.GlobalGridLinePattern;
                    _lightningXAxis.MajorGrid.Visible = true;

                    _lightningXAxis.AxisThickness = 1;
                    _lightningXAxis.Title.Highlight = Highlight.None;
                    _lightningXAxis.Title.AllowDragging = false;

                    _lightningXAxis.AxisColor = LigthningChartSettings.Default.GlobalAxisColor;
                    _lightningXAxis.LabelsColor = ChartValueAxisBase.Style.LabelColor;

                    _lightningXAxis.Units.Text = string.Empty;
                    _lightningXAxis.Units.Color = LigthningChartSettings.Default.GlobalAxisColor;
                    _lightningXAxis.Units.Font = LightningChartHelper.GetDefaultFont();
                    _lightningXAxis.Units.AllowDragging = false;
                    _lightningXAxis.Units.Visible = false;

                    _lightningXAxis.MajorDivTickStyle.Alignment = Alignment.Opposite;
                    _lightningXAxis.MajorDivTickStyle.Color = LigthningChartSettings.Default.GlobalAxisColor;
                    _lightningXAxis.MajorDivTickStyle.Visible = true;

                    _lightningXAxis.MinorDivTickStyle.Visible = false;

                    _lightningXAxis.LabelsFont =  LightningChartHelper.GetDefaultFont();

                    LightningChart.ViewXY.XAxes.Add(_lightningXAxis);

                    // Must run before anything that registers scrollbar events or calls
                    // UpdateScrollbar, because both dereference _horizontalScrollBar and
                    // _scrollResetZoomAnnotation.
                    InitializeHorizontalScrollBar();

                    ApplyRangeAndZoomRange();
                    ApplyStyle();
                }
                finally
                {
                    EndUpdate();
                }
            });

            // Runs outside the invoke, after the scrollbar exists.
            RegisterHorizontalScrollBarEvents();
            LightningChart.AfterRendering += OnLightningChartAfterRendering;

            base.Initialize();

            ChartAdapter.HandleAxisAdapterInitialized(this);

            // Range-changed handling is wired last, so range changes made during the setup above
            // never reach OnAxisRangeChangedDelayed.
            _delayedRangeChangedEventHandler = LightningEventsHelper.CreateDelayedRangeChangedEventHandler(OnAxisRangeChangedDelayed, _eventDelay);
            RegisterLightningXAxisRangeChangedEvents();
        }

        public override void Dispose()
        {
            // Handlers are detached before the chart objects are removed. Any exception is logged
            // and swallowed, so a failing step skips every later step, including base.Dispose.
            try
            {
                ChartAdapter.HandleBeforeAxisAdapterDisposed(this);

                LightningChart.AfterRendering -= OnLightningChartAfterRendering;
                _scrollResetZoomAnnotation.MouseDown -= OnScrollResetZoomAnnotationMouseDown;
                UnregisterLightningXAxisRangeChangedEvents();
                _delayedRangeChangedEventHandler = null;

                UnregisterHorizontalScrollBarEvents();

                InvokeIfRequired(() =>
                {
                    BeginUpdate();

                    try
                    {
                        LightningChart.HorizontalScrollBars.Remove(_horizontalScrollBar);
                        LightningChart.ViewXY.Annotations.Remove(_scrollResetZoomAnnotation);
                        LightningChart.ViewXY.XAxes.Remove(_lightningXAxis);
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
                _logger.Error(exception, null);
            }
        }

        #endregion

        #region Protected methods

        protected override void ApplyStyle()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    _lightningXAxis.Title.Font = LightningChartHelper.GetDefaultFont();
                    _lightningXAxis.Title.Color = ChartValueAxisBase.Style.LabelColor;
                    _lightningXAxis.Title.Shadow.Style = TextShadowStyle.None;
                }
                finally
                {
                    EndUpdate();
                }
            });

            UpdateAxisTitle();
        }

        protected override void SetLightningAxisTitle()
        {
            var title = ChartValueAxisBase.GetTitle();

            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    _lightningXAxis.Title.Text = title;
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        protected override void UpdateScrollbar(bool showScrollbar, IReadOnlyFloatRange range, IReadOnlyFloatRange zoomRange)
        {
            // The scrollbar and the reset-zoom annotation are always shown or hidden together.
            _horizontalScrollBar.Visible = showScrollbar;
            _scrollResetZoomAnnotation.Visible = showScrollbar;

            if (showScrollbar)
            {
                // Scroll is unhooked while Value and LargeChange are set, so this programmatic
                // move cannot re-enter OnHorizontalScrollBarScroll and push a view range back to
                // the axis. The finally block re-hooks it even if the arithmetic throws.
                UnregisterHorizontalScrollBarEvents();

                try
                {
                    // Example: range 0..100 and zoom 20..45 give LargeChange = round(25·999/100)+1
                    // = 251 and Value = round(20·999/100) = 200.
                    _horizontalScrollBar.LargeChange = (ulong)Math.Round((zoomRange.Max - zoomRange.Min) * 999f / (range.Max - range.Min)) + 1;
                    _horizontalScrollBar.Value = (ulong)Math.Round((zoomRange.Min - range.Min) * 999f / (range.Max - range.Min));
                }
                finally
                {
                    RegisterHorizontalScrollBarEvents();
                }

                LightningAxisXy.LabelTicksGap = LABEL_TICKS_GAP_WITH_SCROLLBAR;
            }
            else
            {
                LightningAxisXy.LabelTicksGap = LABEL_TICKS_GAP_WITHOUT_SCROLLBAR;
            }
        }

        #endregion

        #region Private methods

        private void RegisterHorizontalScrollBarEvents()
        {
            _horizontalScrollBar.Scroll += OnHorizontalScrollBarScroll;
        }

        private void UnregisterHorizontalScrollBarEvents()
        {
            _horizontalScrollBar.Scroll -= OnHorizontalScrollBarScroll;
        }

        private void RegisterLightningXAxisRangeChangedEvents()
        {
            _lightningXAxis.RangeChanged += _delayedRangeChangedEventHandler;
        }

        private void UnregisterLightningXAxisRangeChangedEvents()
        {
            _lightningXAxis.RangeChanged -= _delayedRangeChangedEventHandler;
        }

        private void InitializeHorizontalScrollBar()
        {
            _horizontalScrollBar = new HorizontalScrollBar(LightningChart)
            {
                Alignment = HorizontalScrollBarAlignment.Bottom
            };

            // SCROLLBAR_NORMALIZED_LENGTH comes from the base class.
            LightningChartHelper.InitializeScrollbar(_horizontalScrollBar, SCROLLBAR_NORMALIZED_LENGTH, 180f);

            LightningChart.HorizontalScrollBars.Add(_horizontalScrollBar);

            // The out parameter assigns _scrollResetZoomAnnotation directly.
            LightningChartHelper.InitializeScrollbarResetZoomAnnotation(out _scrollResetZoomAnnotation, 16, 0d);
            LightningChart.ViewXY.Annotations.Add(_scrollResetZoomAnnotation);

            _scrollResetZoomAnnotation.MouseDown += OnScrollResetZoomAnnotationMouseDown;
        }

        private void UpdateHorizontalScrollbarPosition()
        {
            // A hidden scrollbar is not moved and the cache is left stale. Once the scrollbar is
            // shown again, the next render repositions it only if the area differs from the last
            // cached geometry.
            if (!_horizontalScrollBar.Visible)
                return;

            LightningChart.InvokeIfRequired(() =>
            {
                var activeAxisArea = _lightningXAxis.GetActiveAxisArea();

                var axisAreaLeft = activeAxisArea.X;
                var axisAreaTop = activeAxisArea.Y + (int)LightningAxisXy.AxisThickness;
                var axisAreaWidth = activeAxisArea.Width;

                // Besides saving work, this check ends the loop caused by Invalidate below: the
                // next render's AfterRendering finds equal geometry and returns.
                if (axisAreaLeft == _axisAreaLeft && _axisAreaTop == axisAreaTop && _axisAreaWidth == axisAreaWidth)
                    return;

                _axisAreaLeft = axisAreaLeft;
                _axisAreaTop = axisAreaTop;
                _axisAreaWidth = axisAreaWidth;

                // AfterRendering is detached during the move so the update and Invalidate cannot
                // re-enter this method. It is reattached in finally.
                LightningChart.AfterRendering -= OnLightningChartAfterRendering;
                ImmediateBeginUpdate();

                try
                {
                    // The scrollbar starts 16 px right of the axis area and the annotation sits in
                    // that gap at +8/+8. Example: area X=50, Y=300 and axis thickness 1 put the
                    // top at 301, the scrollbar offset at (66,301) and the annotation at (58,309).
                    _horizontalScrollBar.Offset = new PointIntXY(_horizontalScrollBar, axisAreaLeft + 16, axisAreaTop);
                    _horizontalScrollBar.Size = new SizeDoubleXY(axisAreaWidth - 16, 16);
                    _scrollResetZoomAnnotation.LocationScreenCoords.X = axisAreaLeft + 8;
                    _scrollResetZoomAnnotation.LocationScreenCoords.Y = axisAreaTop + 8;
                    LightningChart.Invalidate();

                }
                finally
                {
                    ImmediateEndUpdate();
                    LightningChart.AfterRendering += OnLightningChartAfterRendering;
                }
            });
        }

        #endregion

        #region Event processing

        private void OnLightningChartAfterRendering(object sender, AfterRenderingEventArgs afterRenderingEventArgs)
        {
            // Called after every chart render; the geometry cache in
            // UpdateHorizontalScrollbarPosition keeps repeated calls cheap.
            UpdateHorizontalScrollbarPosition();
        }

        private void OnHorizontalScrollBarScroll(object sender, ScrollEventArgs scrollEventArgs)
        {
            // Mouse-wheel scrolls are ignored; only thumb and button scrolls change the view.
            if (scrollEventArgs.Type == ScrollBarScrollType.MouseWheelVertically || scrollEventArgs.Type == ScrollBarScrollType.MouseWheelHorizontally)
                return;

            var zoomRange = ChartValueAxisBase.ZoomRange;
            // Nothing is changed while the zoom range is invalid.
            if (!zoomRange.IsValid)
                return;

            var range = this.Range;

            // This is the inverse of the 0–999 mapping in UpdateScrollbar. Example: range 0..100
            // and NewValue 200 give newMin ≈ 20.02.
            double newMin = range.Min + scrollEventArgs.NewValue * (range.Max - range.Min) / 999d;
            if (newMin < ChartValueAxisBase.Range.Min)
            {
                newMin = ChartValueAxisBase.Range.Min;
            }

            // The window keeps the current zoom width. When the window would pass range.Max, only
            // newMax is clamped, which narrows the window rather than shifting newMin back.
            // Example: width 25 and newMin 80 give 80..100.
            double newMax = newMin + (zoomRange.Max - zoomRange.Min);
            if (newMax > range.Max)
            {
                newMax = range.Max;
            }

            // The computed view range is set back on the underlying value axis.
            ChartValueAxisBase.ValueAxis.SetViewRange((float)newMin, (float)newMax, true);
        }

        private void OnAxisRangeChangedDelayed(object sender, RangeChangedEventArgs eventArgs)
        {
            // Called only after the 500 ms delay. The plot-model call goes through
            // MonitoredTask.ExecuteTask under a descriptive name instead of running inline in the
            // Lightning event.
            MonitoredTask.ExecuteTask(() => ValueAxis.PlotModel.HandleZoomSmartLoaderConstraintsChanged(), "LightningXValueAxis XAxisRangeChanged");
        }
        #endregion
    }
}
