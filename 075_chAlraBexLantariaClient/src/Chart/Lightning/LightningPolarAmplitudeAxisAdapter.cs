/*
 * Abstract base that maps an application ValueAxis onto a LightningChart polar amplitude axis.
 * Initialize sets the title and its visibility, applies the style, subscribes to model events and
 * label formatting, and then applies the range. An inverted axis is shown by negating the range;
 * the label handler negates each value back, so the labels still show the model's values. Each
 * range application raises RangeApplied. Subclasses supply ShowTitle and the style, and must
 * assign LightningAxisPolar before Initialize runs.
 */
using System;
using System.Globalization;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesPolar;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public abstract class LightningPolarAmplitudeAxisAdapter : LightningAxisAdapter
    {
        public override Axis Axis => ChartValueAxis.ValueAxis;

        public ValueAxis ValueAxis => ChartValueAxis.ValueAxis;

        public override LantariaAxisOrientation Orientation => LantariaAxisOrientation.Unknown;

        public ChartValueAxis ChartValueAxis { get; }

        /// <summary>
        /// Must be assigned by the subclass before Initialize, because title visibility, range and
        /// label subscription all read it.
        /// </summary>
        public AxisPolar LightningAxisPolar { get; protected set; }

        /// <summary>
        /// The axis whose amplitude labels are formatted here. A subclass can override it to point
        /// at another polar axis; by default it is the same one.
        /// </summary>
        public virtual AxisPolar DisplayedAmplitudeAxis => LightningAxisPolar;

        /// <summary>
        /// Position of this axis in the polar view's axis collection, looked up on each read.
        /// </summary>
        public int AxisIndex
        {
            get { return LightningChart.ViewPolar.Axes.IndexOf(LightningAxisPolar); }
        }

        public event EventHandler RangeApplied;

        protected abstract bool ShowTitle { get; }

        protected LightningPolarAmplitudeAxisAdapter(ChartValueAxis chartValueAxis, LightningChart lightningChart)
            : base(chartValueAxis, lightningChart)
        {
            ChartValueAxis = chartValueAxis ?? throw new ArgumentNullException(nameof(chartValueAxis));
        }

        /// <summary>
        /// The range is applied last, through UpdateAxisInversion, after the handlers are attached.
        /// </summary>
        public override void Initialize()
        {
            UpdateAxisTitle();
            RefreshShowAxisTitle();
            ApplyStyle();

            RegisterAxisEvents();
            RegisterDisplayedAmplitudeAxisEvents();

            UpdateAxisInversion();
        }

        /// <summary>
        /// For example, 5 becomes -5 on an inverted axis and stays 5 otherwise. This is the same
        /// sign flip that ApplyRange uses.
        /// </summary>
        public double InvertAmplitudeIfNeeded(double value)
        {
            return ChartValueAxis.AxisInverted ? -value : value;
        }

        public override void Dispose()
        {
            UnregisterAxisEvents();
            UnregisterDisplayedAmplitudeAxisEvents();

            base.Dispose();
        }

        protected void RefreshShowAxisTitle()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                LightningAxisPolar.Title.Visible = ShowTitle;
            });
        }

        /// <summary>
        /// On an inverted axis, the range 10..50 is set as -50..-10. RangeApplied is raised after
        /// the invoke returns.
        /// </summary>
        protected virtual void ApplyRange()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                IReadOnlyFloatRange range = ChartValueAxis.Range;
                if (ChartValueAxis.AxisInverted)
                {
                    LightningAxisPolar.SetRange(-range.Max, -range.Min);
                }
                else
                {
                    LightningAxisPolar.SetRange(range.Min, range.Max);
                }
            });

            NotifyRangeApplied();
        }

        /// <summary>
        /// Applies the individual style to the underlying axis.
        /// </summary>
        protected virtual void ApplyStyle()
        {
        }

        /// <summary>
        /// Inversion is expressed only through the sign of the range, so re-applying the range
        /// re-reads AxisInverted and updates it.
        /// </summary>
        private void UpdateAxisInversion()
        {
            ApplyRange();
        }

        private void RegisterAxisEvents()
        {
            ValueAxis.UnitChanged += OnAxisUnitChanged;
            ValueAxis.RectifierChanged += OnAxisRectifierChanged;
            ValueAxis.ValueModeChanged += OnAxisValueModeChanged;
            ValueAxis.DimensionAdded += OnAxisDimensionAdded;
            ValueAxis.DimensionRemoved += OnAxisDimensionRemoved;
            ValueAxis.DecimalPlacesChanged += OnValueAxisDecimalPlacesChanged;
            ValueAxis.RangeChanged += OnAxisRangeChanged;
            ChartValueAxis.Style.StyleChanged += OnAxisStyleChanged;
        }

        private void UnregisterAxisEvents()
        {
            ValueAxis.UnitChanged -= OnAxisUnitChanged;
            ValueAxis.RectifierChanged -= OnAxisRectifierChanged;
            ValueAxis.ValueModeChanged -= OnAxisValueModeChanged;
            ValueAxis.DimensionAdded -= OnAxisDimensionAdded;
            ValueAxis.DimensionRemoved -= OnAxisDimensionRemoved;
            ValueAxis.DecimalPlacesChanged -= OnValueAxisDecimalPlacesChanged;
            ValueAxis.RangeChanged -= OnAxisRangeChanged;
            ChartValueAxis.Style.StyleChanged -= OnAxisStyleChanged;
        }

        private void RegisterDisplayedAmplitudeAxisEvents()
        {
            DisplayedAmplitudeAxis.SupplyCustomAmplitudeString += OnLightningDisplayedAmplitudeAxisSupplyCustomAmplitudeString;
        }

        private void UnregisterDisplayedAmplitudeAxisEvents()
        {
            DisplayedAmplitudeAxis.SupplyCustomAmplitudeString -= OnLightningDisplayedAmplitudeAxisSupplyCustomAmplitudeString;
        }

        private void OnAxisUnitChanged(object sender, EventArgs e)
        {
            UpdateAxisTitle();
        }

        private void OnAxisRectifierChanged(object sender, EventArgs e)
        {
            UpdateAxisTitle();
        }

        private void OnAxisValueModeChanged(object sender, EventArgs e)
        {
            UpdateAxisTitle();
        }

        /// <summary>
        /// A dimension change can change the title and the inversion, so both are refreshed.
        /// </summary>
        private void OnAxisDimensionAdded(Axis sender, EventArgs<IDimension> args)
        {
            UpdateAxisTitle();
            UpdateAxisInversion();
        }

        private void OnAxisDimensionRemoved(Axis sender, EventArgs<IDimension> args)
        {
            UpdateAxisTitle();
            UpdateAxisInversion();
        }

        private void OnAxisRangeChanged(object sender, EventArgs eventArgs)
        {
            ApplyRange();
        }

        private void OnAxisStyleChanged(object sender, EventArgs e)
        {
            ApplyStyle();
        }

        /// <summary>
        /// A repaint is enough here because the label handler reads DecimalPlaces each time it
        /// formats a value.
        /// </summary>
        private void OnValueAxisDecimalPlacesChanged(ValueAxis valueAxis, EventArgs args)
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                LightningChart.FullRepaint();
            });
        }

        /// <summary>
        /// Undoes the range negation for display. For example, with an inverted axis and 2 decimal
        /// places, -12.5 is shown as "12.50". Trailing zeros are kept here, unlike the '#' format
        /// used by the 3D axis.
        /// </summary>
        private void OnLightningDisplayedAmplitudeAxisSupplyCustomAmplitudeString(object sender, SupplyCustomAmplitudeStringEventArgs supplyCustomAmplitudeStringEventArgs)
        {
            double v = supplyCustomAmplitudeStringEventArgs.Value;
            if (ChartValueAxis.AxisInverted)
            {
                v = -v;
            }

            supplyCustomAmplitudeStringEventArgs.ValueAsString = v.ToString("0." + new string('0', Math.Max(0, ValueAxis.DecimalPlaces)), CultureInfo.InvariantCulture);

        }

        /// <summary>
        /// Raised only when there are subscribers.
        /// </summary>
        private void NotifyRangeApplied()
        {
            RangeApplied?.Invoke(this, EventArgs.Empty);
        }
    }
}
