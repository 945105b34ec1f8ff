/*
 * Binds one SingleData entry to a spider chart through an adapter obtained from
 * ChartSeriesAdapterFactoryManager, and pushes the entry's current value and optional label text
 * into that adapter. The constructor creates the adapter, copies the series color and writes the
 * first value. It then subscribes to the SingleData, its dimension, its data series and the chart,
 * and Dispose removes those subscriptions before disposing the adapter and the base. Every
 * dimension change and every ShowLabels change recomputes both value and label, while visibility,
 * selection and display-index changes are re-raised as events of this series. Baseline mode and
 * slow-roll compensation changes throw NotSupportedException.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class SpiderChartSeries : ChartSeries
    {
        /// <summary>
        /// This suffix is appended to label text when the dimension is in engineering-units mode;
        /// for example, a GetText result of 12.5 becomes 12.5%.
        /// </summary>
        private const string FDR_UNIT = "%";

        private readonly ISpiderChartSeriesAdapter _adapter;
        /// <summary>
        /// It is raised with this series as sender when the SingleData reports a display index
        /// change, and it carries the new index.
        /// </summary>
        public event EventHandler<SpiderChartSeries, DisplayIndexChangedEventArgs> DisplayIndexChanged;

        public int DisplayIndex
        {
            // The setter writes straight to SingleData. Listeners hear of the change only if
            // SingleData raises DisplayIndexChanged, which this series then re-raises.
            get { return SingleDataDimension.SingleData.DisplayIndex; }
            set { SingleDataDimension.SingleData.DisplayIndex = value; }
        }

        public override Chart Chart
        {
            get { return SpiderChart; }
        }

        public SpiderChart SpiderChart { get; }
        public SingleData SingleData { get; }

        public SingleDataDimension SingleDataDimension
        {
            get { return SingleData.Dimension; }
        }

        public override IChartSeriesAdapter ChartSeriesAdapter
        {
            get { return _adapter; }
        }

        public override bool Visible
        {
            get { return SingleDataDimension.SingleData.Visible; }
            set
            {
                if (value.Equals(SingleDataDimension.SingleData.Visible))
                {
                    return;
                }

                SingleDataDimension.SingleData.Visible = value;
            }
        }

        public override bool Selected
        {
            get { return SingleDataDimension.SingleData.Selected; }
            set
            {
                if (value.Equals(SingleDataDimension.SingleData.Selected))
                {
                    return;
                }

                SingleDataDimension.SingleData.Selected = value;
            }
        }

        public SpiderChartSeries(SpiderChart spiderChart, SingleData singleData, ChartSeriesBaselineMode baselineMode)
            : base(singleData, baselineMode)
        {
            SpiderChart = spiderChart;
            SingleData = singleData;

            // The cast through object allows the conversion even where the compiler sees no direct
            // one. An axis that is not a ValueAxis at run time throws InvalidCastException, and
            // the series is not built.
            var valueAxis = (ValueAxis)(object)SingleDataDimension.Axis;
            _adapter = ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter<ISpiderChartSeriesAdapter>(singleData.DataSeries, this, valueAxis);
            // Only the initial color is copied here; later changes arrive through
            // OnSingleChartSeriesColorChanged.
            _adapter.SeriesColor = SingleDataDimension.SingleData.DataSeries.Color;

            // This must follow adapter creation because it writes into _adapter, so the adapter
            // holds the current value before any change event is handled.
            SetValueAndLabelText();
            RegisterSingleDataEvents();
            RegisterSingleDataDimensionEvents();
            RegisterSpiderChartEvents();
        }

        public override void HandleApplySlowRollCompensationChanged()
        {
            throw new NotSupportedException();
        }

        public override void Dispose()
        {
            // Subscriptions are removed before the adapter is disposed, so none of this series'
            // event handlers can reach it afterwards; base.Dispose runs last.
            UnregisterSingleDataEvents();
            UnregisterSingleDataDimensionEvents();
            UnregisterSpiderChartEvents();

            _adapter.Dispose();
            base.Dispose();
        }

        protected override void HandleBaselineModeChanged()
        {
            // This throws whenever the base class reports a baseline mode change.
            throw new NotSupportedException();
        }

        private void RegisterSingleDataEvents()
        {
            SingleData.VisibleStateChanged += OnSingleDataVisibleStateChanged;
            SingleData.SelectedStateChanged += OnSingleDataSelectedStateChanged;
            SingleData.DisplayIndexChanged += OnSingleDataDisplayIndexChanged;

            // The color subscription is on the DataSeries rather than on SingleData, and it keeps
            // the adapter color in step.
            SingleData.DataSeries.ColorChanged += OnSingleChartSeriesColorChanged;
        }

        private void UnregisterSingleDataEvents()
        {
            SingleData.VisibleStateChanged -= OnSingleDataVisibleStateChanged;
            SingleData.SelectedStateChanged -= OnSingleDataSelectedStateChanged;
            SingleData.DisplayIndexChanged -= OnSingleDataDisplayIndexChanged;

            SingleData.DataSeries.ColorChanged -= OnSingleChartSeriesColorChanged;
        }

        private void RegisterSingleDataDimensionEvents()
        {
            SingleDataDimension.ValueChanged += OnSingleDataDimensionValueChanged;
            SingleDataDimension.UnitChanged += OnSingleDataDimensionUnitChanged;
            SingleDataDimension.RectifierChanged += OnSingleDataDimensionRectifierChanged;
            SingleDataDimension.AngleConventionChanged += OnSingleDataDimensionAngleConventionChanged;
            SingleDataDimension.DecimalPlacesChanged += OnSingleDataDimensionDecimalPlacesChanged;
            SingleDataDimension.ValueModeChanged += OnSingleDataDimensionValueModeChanged;
        }

        private void UnregisterSingleDataDimensionEvents()
        {
            SingleDataDimension.ValueChanged -= OnSingleDataDimensionValueChanged;
            SingleDataDimension.UnitChanged -= OnSingleDataDimensionUnitChanged;
            SingleDataDimension.RectifierChanged -= OnSingleDataDimensionRectifierChanged;
            SingleDataDimension.AngleConventionChanged -= OnSingleDataDimensionAngleConventionChanged;
            SingleDataDimension.DecimalPlacesChanged -= OnSingleDataDimensionDecimalPlacesChanged;
            SingleDataDimension.ValueModeChanged -= OnSingleDataDimensionValueModeChanged;
        }

        private void RegisterSpiderChartEvents()
        {
            SpiderChart.ShowLabelsChanged += OnSpiderChartShowLabelsChanged;
        }

        private void UnregisterSpiderChartEvents()
        {
            SpiderChart.ShowLabelsChanged -= OnSpiderChartShowLabelsChanged;
        }

        private void SetValueAndLabelText()
        {
            float value;
            // With a value, the adapter gets it together with label text, which may be null.
            // Without a value, it gets NaN and no label.
            if (SingleDataDimension.TryGetValue(out value))
            {
                _adapter.SetValue(value, GetLabelText());
                return;
            }

            _adapter.SetValue(Single.NaN, null);
        }

        private string GetLabelText()
        {
            // When ShowLabels is false, labels are off for the whole chart, but
            // SetValueAndLabelText still sends the value.
            if (!SpiderChart.ShowLabels)
            {
                return null;
            }

            float value;
            // The value is read again so the method stands on its own; a missing value gives no
            // label.
            if (!SingleDataDimension.TryGetValue(out value))
            {
                return null;
            }

            // Any mode other than EngineeringUnits is formatted by SeriesTextHelper with the
            // dimension's unit. EngineeringUnits mode uses DecimalPlaces and the fixed percent
            // suffix instead.
            if (!SingleDataDimension.ValueMode.Equals(ValueMode.EngineeringUnits))
            {
                return SeriesTextHelper.GetFloatValueText(
                    value,
                    SingleDataDimension.Unit,
                    SingleDataDimension.SeriesDimensionFloat,
                    IndexMode.OutOfRange,
                    true,
                    true,
                    false,
                    AxisDisplayScale.Linear);
            }
            else
            {
                return ValueTextHelper.GetText(value, SingleDataDimension.DecimalPlaces) + FDR_UNIT;
            }
        }

        /// <summary>
        /// This is a public way to recompute value and label when something outside the subscribed
        /// events has changed.
        /// </summary>
        public void RefreshSeriesValue()
        {
            SetValueAndLabelText();
        }

        private void OnSingleDataDimensionValueChanged(object sender, EventArgs eventArgs)
        {
            // The guard drops events that arrive after disposal. Each of the six dimension
            // handlers does the same full recompute rather than a targeted update.
            if (IsDisposed)
            {
                return;
            }

            SetValueAndLabelText();
        }

        private void OnSingleDataDimensionUnitChanged(object sender, EventArgs eventArgs)
        {
            if (IsDisposed)
            {
                return;
            }

            SetValueAndLabelText();
        }

        private void OnSingleDataDimensionRectifierChanged(object sender, EventArgs eventArgs)
        {
            if (IsDisposed)
            {
                return;
            }

            SetValueAndLabelText();
        }

        private void OnSingleDataDimensionAngleConventionChanged(object sender, EventArgs eventArgs)
        {
            if (IsDisposed)
            {
                return;
            }

            SetValueAndLabelText();
        }

        private void OnSingleDataDimensionDecimalPlacesChanged(object sender, EventArgs eventArgs)
        {
            if (IsDisposed)
            {
                return;
            }

            SetValueAndLabelText();
        }

        private void OnSingleDataDimensionValueModeChanged(object sender, EventArgs eventArgs)
        {
            if (IsDisposed)
            {
                return;
            }

            SetValueAndLabelText();
        }

        private void OnSingleDataVisibleStateChanged(object sender, EventArgs eventArgs)
        {
            if (IsDisposed)
            {
                return;
            }

            NotifyVisibleStateChanged();
        }

        private void OnSingleDataSelectedStateChanged(object sender, EventArgs eventArgs)
        {
            if (IsDisposed)
            {
                return;
            }

            NotifySelectedStateChanged();
        }

        private void OnSingleDataDisplayIndexChanged(SingleData singleData, DisplayIndexChangedEventArgs args)
        {
            if (IsDisposed)
            {
                return;
            }

            // This is re-raised with this series as sender; only the current index is copied into
            // a new DisplayIndexChangedEventArgs.
            NotifyDisplayIndexChanged(args.CurrentDisplayIndex);
        }

        private void OnSingleChartSeriesColorChanged(ISeries sender, EventArgs args)
        {
            if (IsDisposed)
            {
                return;
            }

            _adapter.SeriesColor = SingleDataDimension.SingleData.DataSeries.Color;
        }

        private void OnSpiderChartShowLabelsChanged(SpiderChart sender, EventArgs args)
        {
            if (IsDisposed)
            {
                return;
            }

            // Toggling labels needs a full recompute because GetLabelText returns null while
            // ShowLabels is false.
            SetValueAndLabelText();
        }

        private void NotifyDisplayIndexChanged(int currentDisplayIndex)
        {
            DisplayIndexChanged?.Invoke(this, new DisplayIndexChangedEventArgs(currentDisplayIndex));
        }
    }
}
