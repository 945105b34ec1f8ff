/*
 * Drives a date-time 3D axis in both directions. Changes to the Lantaria TimeAxis range, zoom
 * range or style are pushed onto the LightningChart axis. Range changes made on the chart are
 * clamped and pushed back as the TimeAxis view range. The axis is reversed, and its labels are
 * shown in the reference time zone of TimestampTimeZoneReferenceManager, using a format chosen
 * from the visible span. A second range handler, built with a 500 ms span, asks the plot model to
 * re-evaluate its smart loader constraints in a monitored task.
 */
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;
using System;
using ch.AlraBex.Lantaria.Client.Plot.Lightning;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class Lightning3DTimeAxisAdapter : Lightning3DAxisAdapter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Lightning3DTimeAxisAdapter));

        private readonly TimeSpan m_eventDelayMs = new TimeSpan(0, 0, 0, 0, 500);

        /// <summary>
        /// Kept in a field so that Dispose can remove the same delegate instance that was
        /// subscribed.
        /// </summary>
        private AxisBase.RangeChangedEventHandler m_delayedRangeChangedEventHandler;

        protected override AxisValueType AxisValueType => AxisValueType.DateTime;

        public override ch.AlraBex.Lantaria.Client.AxisSystem.Axis Axis => ChartTimeAxis.Axis;

        public ChartTimeAxis ChartTimeAxis { get; }

        public TimeAxis TimeAxis => ChartTimeAxis.TimeAxis;

        public Lightning3DTimeAxisAdapter(ChartTimeAxis chartTimeAxis, Chart chart, LantariaAxisOrientation orientation)
            : base(chartTimeAxis, chart, orientation)
        {
            ChartTimeAxis = chartTimeAxis;
        }

        public override void Initialize()
        {
            // base.Initialize already calls this class's ApplyRangeAndZoomRange once, before the
            // delayed handler exists. The call below repeats it after every handler is in place.
            base.Initialize();

            LightningAxis3DBase.AutoFormatLabels = true;
            LightningAxis3DBase.Reversed = true;
            m_delayedRangeChangedEventHandler =
                LightningEventsHelper.CreateDelayedRangeChangedEventHandler(OnAxisRangeChangedDelayed, m_eventDelayMs);

            RegisterLightningAxisEvents();
            RegisterAxisEvents();
            RegisterTimestampTimeZoneReferenceManagerEvents();

            ApplyRangeAndZoomRange();

            // The chart adapter is told about this axis only after range and events are set.
            // Dispose notifies it first, before anything is removed.
            ChartAdapter.HandleAxisAdapterInitialized(this);
        }

        public override void Dispose()
        {
            try
            {
                ChartAdapter.HandleBeforeAxisAdapterDisposed(this);
                UnregisterTimestampTimeZoneReferenceManagerEvents();
                UnregisterAxisEvents();
                UnregisterLightningAxisEvents();

                // Cleared only after UnregisterLightningAxisEvents has used it. Nulling it first
                // would turn that removal into a no-op and leave the handler attached.
                m_delayedRangeChangedEventHandler = null;

                base.Dispose();
            }
            catch (Exception ex)
            {
                // An exception in any step above is logged and not rethrown. The steps after the
                // failing one, including base.Dispose, do not run.
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Does nothing while the full Range is invalid. Otherwise a valid zoom range wins. With
        /// Range 08:00–18:00 and ZoomRange 10:00–12:00, the axis is set to 10:00–12:00; with an
        /// invalid zoom it gets 08:00–18:00.
        /// </summary>
        protected override void ApplyRangeAndZoomRange()
        {
            if (!ChartTimeAxis.Range.IsValid)
            {
                return;
            }

            var rangeToApply = ChartTimeAxis.ZoomRange.IsValid ? ChartTimeAxis.ZoomRange : ChartTimeAxis.Range;

            InvokeIfRequired(() =>
            {
                // The clamp handler is detached while the range is written here, so this write is
                // not echoed back into TimeAxis. The finally block re-attaches it. This is also
                // where it is first attached, so it stays off until Range is valid.
                LightningAxis3DBase.RangeChanged -= OnLightningAxis3DBaseRangeChangedSetViewRange;
                ImmediateBeginUpdate();
                try
                {
                    bool axisRangeChanged;
                    try
                    {
                        // If reading the current date-time bounds throws, the range counts as
                        // changed and is written anyway. When both bounds already match, nothing
                        // is written.
                        axisRangeChanged = rangeToApply.Min != LightningAxis3DBase.MinimumDateTime ||
                                           rangeToApply.Max != LightningAxis3DBase.MaximumDateTime;
                    }
                    catch
                    {
                        axisRangeChanged = true;
                    }

                    if (axisRangeChanged)
                    {
                        LightningAxis3DBase.SetDateTimeRange(rangeToApply.Min, rangeToApply.Max);
                    }
                }
                finally
                {
                    ImmediateEndUpdate();
                    LightningAxis3DBase.RangeChanged += OnLightningAxis3DBaseRangeChangedSetViewRange;
                }
            });
        }

        protected override void UpdateAxisTitle()
        {
            // The title is the TimeAxis title plus, in parentheses, the label format for the
            // current span. It can change while zooming, and the chart is touched only when the
            // text differs.
            var title = ChartTimeAxis.TimeAxis.GetTitle()
                        + " (" + LightningChartHelper.GetTimeLabelFormat(LightningAxis3DBase.Maximum - LightningAxis3DBase.Minimum) + ")";

            if (!title.Equals(LightningAxis3DBase.Title.Text))
            {
                InvokeIfRequired(() =>
                {
                    BeginUpdate();
                    try
                    {
                        LightningAxis3DBase.Title.Text = title;
                    }
                    finally
                    {
                        EndUpdate();
                    }
                });
            }
        }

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

        private void RegisterLightningAxisEvents()
        {
            RegisterLightningAxis3DBaseRangeChangedEvents();
            LightningAxis3DBase.FormatValueLabel += OnLightningAxis3DBaseFormatValueLabel;
        }

        private void UnregisterLightningAxisEvents()
        {
            UnregisterLightningAxis3DBaseRangeChangedEvents();
            LightningAxis3DBase.FormatValueLabel -= OnLightningAxis3DBaseFormatValueLabel;
        }

        private void RegisterLightningAxis3DBaseRangeChangedEvents()
        {
            LightningAxis3DBase.RangeChanged += OnLightningAxis3DBaseRangeChanged;

            // One RangeChanged event feeds both the immediate title update and the delayed
            // handler.
            LightningAxis3DBase.RangeChanged += m_delayedRangeChangedEventHandler;
        }

        private void UnregisterLightningAxis3DBaseRangeChangedEvents()
        {
            LightningAxis3DBase.RangeChanged -= OnLightningAxis3DBaseRangeChanged;

            LightningAxis3DBase.RangeChanged -= m_delayedRangeChangedEventHandler;

            // Also removes the clamp handler that ApplyRangeAndZoomRange attaches, since the
            // register method never adds it.
            LightningAxis3DBase.RangeChanged -= OnLightningAxis3DBaseRangeChangedSetViewRange;
        }

        private void RegisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void UnregisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void OnAxisStyleChanged(object sender, EventArgs e) => ApplyStyle();

        private void OnAxisRangeChanged(object sender, EventArgs eventArgs) => ApplyRangeAndZoomRange();

        private void OnAxisZoomRangeChanged(object sender, EventArgs eventArgs) => ApplyRangeAndZoomRange();

        private void OnLightningAxis3DBaseRangeChanged(object sender, RangeChangedEventArgs rangeChangedEventArgs)
        {
            UpdateAxisTitle();
        }

        /// <summary>
        /// Rendering of the raw change is cancelled. The new bounds are clamped into TimeAxis.Range
        /// and written to both the chart axis and the TimeAxis view range. Example: with Range
        /// 10:00–12:00, a pan to 09:30–11:30 becomes 10:00–11:30.
        /// </summary>
        private void OnLightningAxis3DBaseRangeChangedSetViewRange(object sender, RangeChangedEventArgs rangeChangedEventArgs)
        {
            rangeChangedEventArgs.CancelRendering = true;

            var minDateTime =
                new DateTime(Math.Max(
                    LightningAxis3DBase.AxisValueToDateTime(rangeChangedEventArgs.NewMin).Ticks,
                    TimeAxis.Range.Min.Ticks));
            var maxDateTime =
                new DateTime(Math.Min(
                    LightningAxis3DBase.AxisValueToDateTime(rangeChangedEventArgs.NewMax).Ticks,
                    TimeAxis.Range.Max.Ticks));

            var rangeToApply = new TimeRange(minDateTime, maxDateTime);

            LightningAxis3DBase.SetDateTimeRange(rangeToApply.Min, rangeToApply.Max);
            TimeAxis.SetViewRange(rangeToApply.Min, rangeToApply.Max, true);
        }

        private string OnLightningAxis3DBaseFormatValueLabel(object sender,
            FormatValueLabelEventArgs formatValueLabelEventArgs)
        {
            // The axis value becomes a DateTime, is marked as UTC by kind without shifting its
            // ticks, and is then converted to the reference time zone before formatting.
            var utcTime = new DateTime(LightningAxis3DBase.AxisValueToDateTime(formatValueLabelEventArgs.Value).Ticks, DateTimeKind.Utc);
            var timestampTimeZoneRefTime = TimestampTimeZoneReferenceManager.Instance.Convert(utcTime);
            var format = LightningChartHelper.GetTimeLabelFormat(LightningAxis3DBase.Maximum - LightningAxis3DBase.Minimum);

            return timestampTimeZoneRefTime.ToString(format);
        }

        private void OnAxisRangeChangedDelayed(object sender, RangeChangedEventArgs eventArgs)
        {
            // Runs as a named monitored task instead of inline in the chart event.
            MonitoredTask.ExecuteTask(() => {
                TimeAxis.PlotModel.HandleZoomSmartLoaderConstraintsChanged();
            }, "Apply zoom smart loader constraints");
        }

        private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs eventArgs)
        {
            // Labels are converted to the time zone when they are formatted, so a refresh is
            // needed to show the new zone.
            InvokeIfRequired(() =>
            {
                BeginUpdate();
                try
                {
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
