/*
 * Keeps a 3D chart's value axis in step with the application's ValueAxis model, in both
 * directions. Initialize subscribes to the model's events, sets the label number format and the
 * chart scale type, and then pushes the current range. Later, model changes update the title when
 * the unit, rectifier, value mode or dimensions change; a display scale change re-maps the scale,
 * style and range; range and zoom changes re-apply the range. Range changes made on the chart axis
 * itself are clamped to the model's display range and written back to the model as its view range.
 * While this class sets the chart range itself, the chart's RangeChanged handler is detached so
 * that the change does not loop back into the model.
 */
using System;
using System.Reflection;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Titles;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class Lightning3DValueAxisAdapter : Lightning3DAxisAdapter
    {
        private const bool SHOW_ALL_AXIS_LABELS_DIGITS = false;

        /// <summary>
        /// Recomputed from the model on every access, so each read reflects the model's current
        /// display range.
        /// </summary>
        private IReadOnlyFloatRange Range => AxisScaleHelper.GetValueAxisDisplayRange(ChartValueAxis.ValueAxis);

        protected override AxisValueType AxisValueType => AxisValueType.Number;

        public override Axis Axis => ChartValueAxis.Axis;

        public ChartValueAxis ChartValueAxis { get; }

        public ValueAxis ValueAxis => ChartValueAxis.ValueAxis;

        public Lightning3DValueAxisAdapter(ChartValueAxis chartValueAxis, Chart chart, LantariaAxisOrientation orientation) : base(chartValueAxis, chart, orientation)
        {
            ChartValueAxis = chartValueAxis;
        }

        /// <summary>
        /// The scale type is set before the range, so the range is applied to an axis that already
        /// has its final linear or logarithmic scale.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            RegisterAxisEvents();

            // Automatic formatting is turned off so that the custom format takes effect. For
            // example, 2 decimal places gives "0.00", which becomes "#.##" because showAllDigits
            // is false.
            LightningAxis3DBase.AutoFormatLabels = false;
            LightningAxis3DBase.LabelsNumberFormat = GetCustomNumericLabelFormat(ValueAxis.DecimalPlaces, false);
            LightningAxis3DBase.LogLabelsType = LogLabelsType.NumbersInTextMethod;

            UpdateAxisScale();
            ApplyRangeAndZoomRange();
        }

        /// <summary>
        /// Any exception during teardown is logged and not rethrown. If unregistering throws, the
        /// remaining steps, including base.Dispose, do not run.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                UnregisterAxisEvents();
                UnregisterLightningAxis3DBaseRangeChangedEvents();
                base.Dispose();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// An active zoom range takes precedence over the full display range. If the display range
        /// is invalid, the chart axis is left unchanged.
        /// </summary>
        protected override void ApplyRangeAndZoomRange()
        {
            if (!Range.IsValid)
            {
                return;
            }

            IReadOnlyFloatRange rangeToApply = ChartValueAxis.ZoomRange.IsValid ? ChartValueAxis.ZoomRange : Range;
            if (ValueAxis.AxisDisplayScale == AxisDisplayScale.Logarithmic)
            {
                // On a logarithmic scale, the chosen min and max are passed together with the full
                // display range bounds to the helper, which returns the pair that is actually set.
                IReadOnlyRange<float> fullDisplayRange = ValueAxis.FullDisplayRange;
                AxisScaleHelper.GetLogarithmicScaleRange(rangeToApply.Min, rangeToApply.Max, fullDisplayRange.Min, fullDisplayRange.Max, out float min, out float max);
                rangeToApply = new FloatRange(min, max);
            }

            InvokeIfRequired(() =>
            {
                // SetRange raises the chart axis's RangeChanged event. Detaching the handler first
                // keeps this programmatic change from being clamped and written back into the
                // model as a view range. Reattaching it in finally restores user-driven syncing
                // even if SetRange throws.
                UnregisterLightningAxis3DBaseRangeChangedEvents();
                BeginUpdate();
                try
                {
                    LightningAxis3DBase.SetRange(rangeToApply.Min, rangeToApply.Max);
                }
                finally
                {
                    EndUpdate();
                    RegisterLightningAxis3DBaseRangeChangedEvents();
                }

            });
        }

        /// <summary>
        /// Returns early when the text is already shown, so dimension, unit and mode events that
        /// leave the title unchanged cost no chart update.
        /// </summary>
        protected override void UpdateAxisTitle()
        {
            string title = ChartValueAxis.GetTitle();
            if (title.Equals(LightningAxis3DBase.Title.Text))
            {
                return;
            }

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

        /// <summary>
        /// Every handler attached here is detached in UnregisterAxisEvents during Dispose, so the
        /// two lists must stay matched.
        /// </summary>
        private void RegisterAxisEvents()
        {
            if (ValueAxis != null)
            {
                ValueAxis.UnitChanged += OnAxisUnitChanged;
                ValueAxis.RectifierChanged += OnAxisRectifierChanged;
                ValueAxis.ValueModeChanged += OnAxisValueModeChanged;
                ValueAxis.AxisDisplayScaleChanged += OnAxisDisplayScaleChanged;
                ValueAxis.DimensionAdded += OnAxisDimensionAdded;
                ValueAxis.DimensionRemoved += OnAxisDimensionRemoved;
                ValueAxis.DecimalPlacesChanged += OnValueAxisDecimalPlacesChanged;
                ValueAxis.RangeChanged += OnAxisRangeChanged;
                ValueAxis.ZoomRangeChanged += OnAxisZoomRangeChanged;
            }

            if (ChartValueAxis != null)
            {
                ChartValueAxis.Style.StyleChanged += OnAxisStyleChanged;
            }

        }

        private void UnregisterAxisEvents()
        {
            ValueAxis.UnitChanged -= OnAxisUnitChanged;
            ValueAxis.RectifierChanged -= OnAxisRectifierChanged;
            ValueAxis.ValueModeChanged -= OnAxisValueModeChanged;
            ValueAxis.AxisDisplayScaleChanged -= OnAxisDisplayScaleChanged;
            ValueAxis.DimensionAdded -= OnAxisDimensionAdded;
            ValueAxis.DimensionRemoved -= OnAxisDimensionRemoved;
            ValueAxis.DecimalPlacesChanged -= OnValueAxisDecimalPlacesChanged;
            ValueAxis.RangeChanged -= OnAxisRangeChanged;
            ValueAxis.ZoomRangeChanged -= OnAxisZoomRangeChanged;

            if (ChartValueAxis != null)
            {
                ChartValueAxis.Style.StyleChanged -= OnAxisStyleChanged;
            }
        }

        private void RegisterLightningAxis3DBaseRangeChangedEvents()
        {
            LightningAxis3DBase.RangeChanged += OnLightningAxis3DBaseRangeChanged;
        }

        private void UnregisterLightningAxis3DBaseRangeChangedEvents()
        {
            LightningAxis3DBase.RangeChanged -= OnLightningAxis3DBaseRangeChanged;
        }

        /// <summary>
        /// Symlog is displayed on a Linear chart scale. Any display scale not listed here throws
        /// ArgumentOutOfRangeException, and that includes a call from Initialize.
        /// </summary>
        private void UpdateAxisScale()
        {
            switch (ValueAxis.AxisDisplayScale)
            {
                case AxisDisplayScale.Linear:
                    SetLightningAxisScale(ScaleType.Linear);
                    break;

                case AxisDisplayScale.Logarithmic:
                    SetLightningAxisScale(ScaleType.Logarithmic);
                    break;

                case AxisDisplayScale.Symlog:
                    SetLightningAxisScale(ScaleType.Linear);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetLightningAxisScale(ScaleType scaleType)
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();
                try
                {
                    LightningAxis3DBase.ScaleType = scaleType;
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        private void OnAxisDimensionRemoved(Axis sender, EventArgs<IDimension> args)
        {
            UpdateAxisTitle();
        }

        private void OnAxisDimensionAdded(Axis sender, EventArgs<IDimension> args)
        {
            UpdateAxisTitle();
        }

        /// <summary>
        /// The order matters: the scale type is set first, then the style, and finally the range,
        /// which on a logarithmic scale is converted through the helper.
        /// </summary>
        private void OnAxisDisplayScaleChanged(object sender, EventArgs e)
        {
            UpdateAxisScale();
            ApplyStyle();
            ApplyRangeAndZoomRange();
        }

        private void OnAxisValueModeChanged(object sender, EventArgs e)
        {
            UpdateAxisTitle();
        }

        private void OnAxisRectifierChanged(object sender, EventArgs e)
        {
            UpdateAxisTitle();
        }

        private void OnAxisStyleChanged(object sender, EventArgs e)
        {
            ApplyStyle();
        }

        private void OnAxisUnitChanged(object sender, EventArgs e)
        {
            UpdateAxisTitle();
        }

        private void OnAxisRangeChanged(object sender, EventArgs eventArgs)
        {
            ApplyRangeAndZoomRange();
        }

        private void OnAxisZoomRangeChanged(object sender, EventArgs eventArgs)
        {
            ApplyRangeAndZoomRange();
        }

        /// <summary>
        /// Handles range changes made on the chart axis, for example by zooming, and cancels
        /// rendering for this change. The new range is clamped to the model display range: with a
        /// display range of 0..100 and a new range of -10..120, both the chart axis and the model
        /// view range become 0..100.
        /// </summary>
        private void OnLightningAxis3DBaseRangeChanged(object sender, RangeChangedEventArgs rangeChangedEventArgs)
        {
            rangeChangedEventArgs.CancelRendering = true;

            FloatRange limitedRange = new FloatRange(Math.Max(Range.Min, (float)rangeChangedEventArgs.NewMin), Math.Min(Range.Max, (float)rangeChangedEventArgs.NewMax));
            LightningAxis3DBase.SetRange(limitedRange.Min, limitedRange.Max);
            ValueAxis.SetViewRange(limitedRange.Min, limitedRange.Max, true);
        }

        /// <summary>
        /// Rebuilds the label format exactly as Initialize does, so the 3D axis labels follow the
        /// model's decimal places.
        /// </summary>
        private void OnValueAxisDecimalPlacesChanged(ValueAxis valueAxis, EventArgs args)
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();
                try
                {
                    LightningAxis3DBase.LabelsNumberFormat = GetCustomNumericLabelFormat(ValueAxis.DecimalPlaces, false);
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        /// <summary>
        /// One logger is shared by all instances and named after this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
    }
}
