namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using Arction.WinForms.Charting;
    using Arction.WinForms.Charting.Axes;
    using Arction.WinForms.Charting.SeriesXY;

    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Chart;
    using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
    using ch.AlraBex.Lantaria.Client.Plot.Series;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;

    /// <summary>Base class for all multi cursor dual views.</summary>
    public abstract class LightningDualCartesianCursorViewBase : LightningDualCursorViewBase
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningDualCartesianCursorViewBase));

        /// <summary>The band color used for all vertical cursor bands.</summary>
        protected static readonly System.Drawing.Color BandColor = System.Drawing.Color.FromArgb(80, System.Drawing.Color.Yellow);

        private bool _isVerticalBandInTrackingSession;

        /// <summary>The y dimension used by this view.</summary>
        [NotNull]
        protected IDimension YDimension;

        /// <summary>The XAxis used by this view.</summary>
        [NotNull]
        protected AxisX XAxis;

        /// <summary>The vertical band used by this view.</summary>
        [NotNull]
        protected Band VerticalBand;

        /// <summary>
        /// Where to put default this view, top, bottom or both.
        /// </summary>
        protected DefaultZone DefaultZone;

        /// <summary>
        /// Sets the value of the XAxis that is minimum possible for both cursors.
        /// </summary>
        /// <value>
        /// The search minimum position on the XAxis.
        /// </value>
        [CanBeNull]
        public double? MinValueAtXAxis
        {
            // Both cursors always share one limit; setting null lifts it for A and B. The cursor
            // views must be LightningSingleCartesianCursorViewBase or the cast throws.
            set
            {
                ((LightningSingleCartesianCursorViewBase)this.CursorViewA).MinValueAtXAxis = value;
                ((LightningSingleCartesianCursorViewBase)this.CursorViewB).MinValueAtXAxis = value;
            }
        }

        /// <summary>
        /// Sets the value of the XAxis that is maximum possible for both cursors.
        /// </summary>
        /// <value>
        /// The search maximum position on the XAxis.
        /// </value>
        [CanBeNull]
        public double? MaxValueAtXAxis
        {
            // Same rule as the minimum: one upper limit is pushed to both cursors, and null
            // removes it.
            set
            {
                ((LightningSingleCartesianCursorViewBase)this.CursorViewA).MaxValueAtXAxis = value;
                ((LightningSingleCartesianCursorViewBase)this.CursorViewB).MaxValueAtXAxis = value;
            }
        }

        /// <summary>
        /// Determines whether the vertical band is enabled for tracking.
        /// </summary>
        protected bool IsVerticalBandTrackingEnabled
        {
            get { return this.VerticalBand.AllowMoveByUser; }

            set
            {
                // Moving and interacting are switched together, so the band is either fully live
                // under Ctrl or inert.
                this.VerticalBand.AllowMoveByUser = value;
                this.VerticalBand.AllowUserInteraction = value;

                // Turning tracking off also ends any drag still running, so releasing Ctrl
                // mid-drag leaves no stale tracking flag behind.
                if (!value)
                {
                    this.SetVerticalBandInTrackingSession(false);
                }
            }
        }

        /// <summary>Initializes a new instance of the <see cref="LightningDualCartesianCursorViewBase" /> class.</summary>
        /// <param name="dataCursor">The data cursor.</param>
        /// <param name="yDimension">The y dimension.</param>
        /// <param name="chart">The chart used to paint the view.</param>
        /// <param name="defaultZone">Where to put default this view, top, bottom or both.</param>
        /// <param name="axisSystemData">The axis system data.</param>
        protected LightningDualCartesianCursorViewBase(
            DualDataCursor dataCursor,
            IDimension yDimension,
            [NotNull] CartesianChart chart,
            [NotNull] AxisSystemData axisSystemData,
            DefaultZone defaultZone = DefaultZone.All)
            : base(dataCursor, chart, axisSystemData)
        {
            // These must be set before the band is built, because InitializeVerticalBand runs
            // inside this constructor.
            this.YDimension = yDimension;
            this.DefaultZone = defaultZone;
            // Throws InvalidOperationException when the chart is not cartesian or has no X axis or
            // no first Y axis, so a view cannot exist without its band.
            this.InitializeVerticalBand();
        }

        /// <summary>
        /// Dispose of memory (unmanaged).
        /// </summary>
        public override void Dispose()
        {
            try
            {
                // The base is disposed first, then the band is detached and the Y dimension
                // handlers are removed.
                base.Dispose();

                // Guarded because Dispose can run on a partly built instance or a second time.
                if (this.VerticalBand != null)
                {
                    this.UnregisterVerticalBandEvents();
                    this.RemoveVerticalBand();
                }

                if (this.YDimension != null)
                {
                    this.UnregisterYDimensionEvents();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so Dispose never throws to the caller.
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        protected override void Update()
        {
            // The band is moved to the current cursor positions before the base refreshes the two
            // single cursor views.
            this.UpdateVerticalBand();
            base.Update();
        }

        /// <summary>Registers for all events.</summary>
        protected override void RegisterEvents()
        {
            base.RegisterEvents();

            if (this.YDimension != null)
            {
                this.RegisterYDimensionEvents();
            }
        }

        /// <summary>Updates the band.</summary>
        protected virtual void UpdateVerticalBand()
        {
            // While the user drags the band, the band is the source of the cursor positions, so
            // copying the cursors back into it would fight the drag. It is also skipped when the
            // series is no longer a data cursor series.
            if (this.IsDisposed || this._isVerticalBandInTrackingSession
                || !this.DataCursor.Owner.DataCursorSeries.Contains(this.Series) || this.VerticalBand == null)
            {
                return;
            }

            var cursorViewA = this.CursorViewA as LightningSingleCartesianCursorViewBase;
            var cursorViewB = this.CursorViewB as LightningSingleCartesianCursorViewBase;
            if (cursorViewA == null || cursorViewB == null) // might happen if disposed just now
            {
                return;
            }

            this.InvokeInChartControlWithImmediateBeginEndUpdate(
                () =>
                    {
                        // The band always runs from cursor A to cursor B; with B left of A, Begin
                        // is greater than End.
                        this.VerticalBand.ValueBegin = cursorViewA.VerticalLine.ValueAtXAxis;
                        this.VerticalBand.ValueEnd = cursorViewB.VerticalLine.ValueAtXAxis;
                    });
        }

        /// <inheritdoc/>
        protected override void OnLightningChartKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Only Ctrl turns band tracking on; other keys leave it unchanged.
            if (keyEventArgs.Control)
            {
                this.IsVerticalBandTrackingEnabled = true;
            }
        }

        /// <inheritdoc/>
        protected override void OnLightningChartKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            // Tracking stays on while Ctrl is still held, for example after another key is
            // released.
            if (!keyEventArgs.Control)
            {
                this.IsVerticalBandTrackingEnabled = false;
            }
        }

        private void SetVerticalBandInTrackingSession(bool value)
        {
            // The band drag is also reported as a primary mouse tracking session of both single
            // cursors, so they do not act on the same mouse input on their own.
            this._isVerticalBandInTrackingSession = value;
            this.IsInPrimaryMouseTrackingSession = value;
        }

        /// <summary>Registers for y dimension events.</summary>
        private void RegisterYDimensionEvents()
        {
            // Unit, rectifier, angle and value mode events exist only on value dimensions; a time
            // dimension subscribes just to the baseline and slow roll events.
            var valueDimension = this.YDimension as IValueDimension;
            if (valueDimension != null)
            {
                valueDimension.UnitChanged += this.OnYDimensionChanged;
                valueDimension.RectifierChanged += this.OnYDimensionChanged;
                valueDimension.AngleConventionChanged += this.OnYDimensionChanged;
                valueDimension.ValueModeChanged += this.OnYDimensionChanged;
            }

            // Baseline management
            this.YDimension.AxisSystemData.BaselineModeChanged += this.OnBaselineModeChanged;
            this.YDimension.AxisSystemData.BaselineDataChanged += this.OnBaselineDataChanged;

            // Slow roll management
            this.YDimension.AxisSystemData.ApplySlowRollCompensationChanged += this.OnApplySlowRollCompensationChanged;
            this.YDimension.AxisSystemData.SlowRollDataChanged += this.OnSlowRollDataChanged;
        }

        /// <summary>Unregisters for y dimension events.</summary>
        private void UnregisterYDimensionEvents()
        {
            // Must mirror RegisterYDimensionEvents exactly, or the view stays referenced by the
            // dimension after Dispose.
            var valueDimension = this.YDimension as IValueDimension;
            if (valueDimension != null)
            {
                valueDimension.UnitChanged -= this.OnYDimensionChanged;
                valueDimension.RectifierChanged -= this.OnYDimensionChanged;
                valueDimension.AngleConventionChanged -= this.OnYDimensionChanged;
                valueDimension.ValueModeChanged -= this.OnYDimensionChanged;
            }

            // Baseline management
            this.YDimension.AxisSystemData.BaselineModeChanged -= this.OnBaselineModeChanged;
            this.YDimension.AxisSystemData.BaselineDataChanged -= this.OnBaselineDataChanged;

            // Slow roll management
            this.YDimension.AxisSystemData.ApplySlowRollCompensationChanged -= this.OnApplySlowRollCompensationChanged;
            this.YDimension.AxisSystemData.SlowRollDataChanged -= this.OnSlowRollDataChanged;
        }

        /// <summary>
        /// Resize and drag both lead to the same handling; mouse up and leaving the band end the
        /// tracking session.
        /// </summary>
        private void RegisterVerticalBandEvents()
        {
            this.VerticalBand.MouseUp += this.OnVerticalBandMouseUp;
            this.VerticalBand.MouseDown += this.OnVerticalBandMouseDown;
            this.VerticalBand.DraggedByUser += this.OnVerticalBandDraggedByUser;
            this.VerticalBand.ResizedByUser += this.OnVerticalBandResizedByUser;
            this.VerticalBand.MouseOverOff += this.OnVerticalBandMouseOverOff;
        }

        private void UnregisterVerticalBandEvents()
        {
            this.VerticalBand.MouseUp -= this.OnVerticalBandMouseUp;
            this.VerticalBand.MouseDown -= this.OnVerticalBandMouseDown;
            this.VerticalBand.DraggedByUser -= this.OnVerticalBandDraggedByUser;
            this.VerticalBand.ResizedByUser -= this.OnVerticalBandResizedByUser;
            this.VerticalBand.MouseOverOff -= this.OnVerticalBandMouseOverOff;
        }

        /// <summary>Initializes the vertical band.</summary>
        private void InitializeVerticalBand()
        {
            // The band needs an X axis and a Y axis, so each lookup that fails stops construction
            // at once.
            var chart = this.Chart as CartesianChart;
            if (chart == null)
            {
                throw new InvalidOperationException(Utility.GetInternationalizedString_Common_Error_CastOperation());
            }

            this.XAxis = (AxisX)chart.XChartAxis.AxisAdapter.GetLightningAxisXy();
            if (this.XAxis == null)
            {
                throw new InvalidOperationException(Utility.GetInternationalizedString_Common_Error_CastOperation());
            }

            // The band is bound to the first Y axis only; it spans the full height, so the choice
            // of Y axis does not limit its X range.
            var firstYAxis = (AxisY)chart.YChartAxes.FirstOrDefault()?.AxisAdapter.GetLightningAxisXy();
            if (firstYAxis == null)
            {
                throw new InvalidOperationException(Utility.GetInternationalizedString_Common_Error_CastOperation());
            }

            var lightningChart = this.Chart.ChartAdapter.GetLightningChart();
            // It starts inert and is made interactive only while Ctrl is held. Behind keeps it
            // under the curves.
            this.VerticalBand = new Band(lightningChart.ViewXY, this.XAxis, firstYAxis)
                                    {
                                        Fill = { Color = BandColor, GradientFill = GradientFill.Solid },
                                        BorderWidth = 0,
                                        AllowMoveByUser = false,
                                        AllowUserInteraction = false,
                                        Highlight = Highlight.Off,
                                        Behind = true
                                    };

            // The band is added before its events are registered, so no user event can arrive for
            // a band that is not on the chart.
            this.InvokeInChartControlWithBeginEndUpdate(() => lightningChart.ViewXY.Bands.Add(this.VerticalBand));
            this.RegisterVerticalBandEvents();
        }

        /// <summary>Removes the vertical band.</summary>
        private void RemoveVerticalBand()
        {
            var lightningChart = this.Chart.ChartAdapter.GetLightningChart();

            this.InvokeInChartControlWithBeginEndUpdate(
                () =>
                    {
                        var bands = lightningChart.ViewXY;
                        // Checked first so a band already removed with the chart does not cause an
                        // error.
                        if (bands.Bands.Contains(this.VerticalBand))
                        {
                            bands.Bands.Remove(this.VerticalBand);
                        }
                    });
        }

        /// <summary>
        /// Handles the event <see cref="E:VerticalBand" />.
        /// </summary>
        private void HandleVerticalBandMovedOrResized()
        {
            // Only cursor A's limits are read; the limit setters above always give A and B the
            // same values, so they hold for both.
            var cursorAMinValueAtXAxis = ((LightningSingleCartesianCursorViewBase)this.CursorViewA).MinValueAtXAxis;
            var cursorAMaxValueAtXAxis = ((LightningSingleCartesianCursorViewBase)this.CursorViewA).MaxValueAtXAxis;

            if (cursorAMinValueAtXAxis.HasValue)
            {
                // Each band edge is clamped into [min, max]. Example: min 10, max 50, band dragged
                // to 5..25 becomes 10..25.
                if (this.VerticalBand.ValueBegin < cursorAMinValueAtXAxis.Value)
                {
                    // Unhooked while the band is set in code, so this correction does not start
                    // the handler again.
                    this.VerticalBand.DraggedByUser -= this.OnVerticalBandDraggedByUser;
                    this.ImmediateBeginUpdate();
                    try
                    {
                        this.VerticalBand.ValueBegin = cursorAMinValueAtXAxis.Value;
                    }
                    finally
                    {
                        this.ImmediateEndUpdate();
                        this.VerticalBand.DraggedByUser += this.OnVerticalBandDraggedByUser;
                    }
                }

                // The end is clamped too, so a band dragged fully below the limit collapses onto
                // it, for example 2..8 with min 10 becomes 10..10.
                if (this.VerticalBand.ValueEnd < cursorAMinValueAtXAxis.Value)
                {
                    this.VerticalBand.DraggedByUser -= this.OnVerticalBandDraggedByUser;
                    this.ImmediateBeginUpdate();
                    try
                    {
                        this.VerticalBand.ValueEnd = cursorAMinValueAtXAxis.Value;
                    }
                    finally
                    {
                        this.ImmediateEndUpdate();
                        this.VerticalBand.DraggedByUser += this.OnVerticalBandDraggedByUser;
                    }
                }
            }

            // With both edges above max, the band collapses onto max, for example 60..70 with max
            // 50 becomes 50..50.
            if (cursorAMaxValueAtXAxis.HasValue)
            {
                if (this.VerticalBand.ValueBegin > cursorAMaxValueAtXAxis.Value)
                {
                    this.VerticalBand.DraggedByUser -= this.OnVerticalBandDraggedByUser;
                    this.ImmediateBeginUpdate();
                    try
                    {
                        this.VerticalBand.ValueBegin = cursorAMaxValueAtXAxis.Value;
                    }
                    finally
                    {
                        this.ImmediateEndUpdate();
                        this.VerticalBand.DraggedByUser += this.OnVerticalBandDraggedByUser;
                    }
                }

                if (this.VerticalBand.ValueEnd > cursorAMaxValueAtXAxis.Value)
                {
                    this.VerticalBand.DraggedByUser -= this.OnVerticalBandDraggedByUser;
                    this.ImmediateBeginUpdate();
                    try
                    {
                        this.VerticalBand.ValueEnd = cursorAMaxValueAtXAxis.Value;
                    }
                    finally
                    {
                        this.ImmediateEndUpdate();
                        this.VerticalBand.DraggedByUser += this.OnVerticalBandDraggedByUser;
                    }
                }
            }

            // Move both cursor
            this.ImmediateBeginUpdate();
            // After clamping, A always takes the band start and B the band end, so both cursors
            // stay within the limits.
            try
            {
                ((LightningSingleCartesianCursorViewBase)this.CursorViewA).VerticalLine.ValueAtXAxis =
                    this.VerticalBand.ValueBegin;
                ((LightningSingleCartesianCursorViewBase)this.CursorViewB).VerticalLine.ValueAtXAxis =
                    this.VerticalBand.ValueEnd;
            }
            finally
            {
                this.ImmediateEndUpdate();
            }
        }

        /// <summary>
        /// Method that is called when the y dimension is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnYDimensionChanged(object sender, EventArgs eventArgs)
        {
            this.RefreshView();
        }

        /// <summary>
        /// Handles the event <see cref="E:BaselineModeChanged" />.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnBaselineModeChanged(AxisSystemData sender, EventArgs args)
        {
            this.RefreshView();
        }

        /// <summary>
        /// Handles the event <see cref="E:BaselineDataChanged" />.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnBaselineDataChanged(AxisSystemData sender, EventArgs eventArgs)
        {
            this.RefreshView();
        }

        /// <summary>
        /// Called when slow roll compensation setting is modified.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="AxisSystemData"/> instance containing the event data.</param>
        private void OnApplySlowRollCompensationChanged(AxisSystemData sender, EventArgs args)
        {
            this.RefreshView();
        }

        /// <summary>
        /// Event handler for SlowRollDataChanged event. Refreshes the view.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="AxisSystemData"/> instance containing the event data.</param>
        private void OnSlowRollDataChanged(AxisSystemData sender, EventArgs args)
        {
            this.RefreshView();
        }

        /// <summary>
        /// Handles the <see cref="Band.MouseDown" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="mouseEventArgs">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void OnVerticalBandMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            // Set on mouse down, so UpdateVerticalBand does not write over the band while the user
            // moves it.
            this.SetVerticalBandInTrackingSession(true);
        }

        /// <summary>
        /// Handles the <see cref="Band.MouseUp" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="mouseEventArgs">The <see cref="MouseEventArgs " /> instance containing the event data.</param>
        private void OnVerticalBandMouseUp(object sender, MouseEventArgs mouseEventArgs)
        {
            this.SetVerticalBandInTrackingSession(false);
        }

        /// <summary>
        /// Determines whether the mouse over band off.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="mouseEventArgs">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void OnVerticalBandMouseOverOff(object sender, MouseEventArgs mouseEventArgs)
        {
            // Leaving the band also ends the session, in case mouse up happens off the band and
            // never reaches it.
            this.SetVerticalBandInTrackingSession(false);
        }

        /// <summary>Handles the vertical band resized by user.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="bandResizedByUserEventArgs">Band resized event arguments.</param>
        private void OnVerticalBandResizedByUser(object sender, BandResizedByUserEventArgs bandResizedByUserEventArgs)
        {
            this.HandleVerticalBandMovedOrResized();
        }

        /// <summary>Handles the vertical band dragged by user.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnVerticalBandDraggedByUser(object sender, EventArgs eventArgs)
        {
            this.HandleVerticalBandMovedOrResized();
        }
    }
}
