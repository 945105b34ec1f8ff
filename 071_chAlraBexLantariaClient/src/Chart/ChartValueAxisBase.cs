/*
 * Ties a chart axis to a ValueAxis, exposing its ranges and keeping the axis label color in step
 * with the series drawn on it. Initialize subscribes once, guarded by the Initialized flag, to the
 * ColorChanged event of each dimension's data series and to the axis's dimension add and remove
 * events. Each of these events leads to UpdateColor, and Dispose removes the same handlers.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Drawing;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public abstract class ChartValueAxisBase : ChartAxis
    {
        public ValueAxis ValueAxis { get; }

        protected bool Initialized { get; private set; }

        public override Axis Axis => ValueAxis;

        public Common.Configuration.Range.IReadOnlyFloatRange Range => ValueAxis.Range;

        public Common.Configuration.Range.IReadOnlyFloatRange ViewRange => ValueAxis.ViewRange;

        public Common.Configuration.Range.IReadOnlyFloatRange ZoomRange => ValueAxis.ZoomRange;

        public bool AxisInverted => ValueAxis.AxisInverted;

        protected ChartValueAxisBase(Chart chart, AxisId axisId, ValueAxis valueAxis) : base(chart, axisId)
        {
            ValueAxis = valueAxis ?? throw new ArgumentNullException(nameof(valueAxis));

            Initialized = false;
        }

        public override void Initialize()
        {
            if (Initialized)
            {
                return;
            }

            // Register to events
            foreach (var dimension in ValueAxis.Dimensions)
            {
                // Series that are not IDataSeries become null and are skipped by
                // RegisterSeriesEvents.
                RegisterSeriesEvents(dimension.AxisSystemData.Series as IDataSeries);
            }

            RegisterValueAxisEvents();

            Initialized = true;
        }

        public virtual void UpdateColor()
        {
            var axisSystem = this.Chart.AxisSystem;
            var plotModel = axisSystem.PlotModel;

            var allDataSeries = ValueAxis.Dimensions
                .Where(d => d.AxisSystemData.AxisSystem == axisSystem)
                .Select(d => d.AxisSystemData.Series)
                .Distinct()
                .OfType<IDataSeries>();

            var dataSeriesForYAxisModes = plotModel.GetAxisSystemElementSeries(axisSystem, plotModel.YAxisMode);

            // Picks the series color only when exactly one series is on this axis and the axis
            // system has more than one series; for example, S1 on this axis with S1 and S2 in the
            // system gives S1's color, while S1 alone in the system gives black.
            Style.LabelColor = allDataSeries.Count() == 1 && dataSeriesForYAxisModes.Count() > 1 ? allDataSeries.Single().Color : Color.Black;
        }

        public virtual string GetTitle()
        {
            return ValueAxis.GetTitle();
        }

        public override void Dispose()
        {
            base.Dispose();

            if (ValueAxis != null)
            {
                // This also runs when Initialize was never called; in C#, removing a handler that
                // was never added has no effect.
                UnregisterValueAxisEvents();

                foreach (var dimension in ValueAxis.Dimensions)
                {
                    UnregisterSeriesEvents(dimension.AxisSystemData.Series as IDataSeries);
                }
            }
        }

        protected virtual void HandleValueAxisDimensionAdded(IDimension dimension)
        {
            UpdateColor();
            // The new dimension's series is subscribed so that later color changes also update the
            // label.
            RegisterSeriesEvents(dimension.AxisSystemData.Series as IDataSeries);
        }

        protected virtual void HandleValueAxisDimensionRemoved(IDimension dimension)
        {
            UpdateColor();
            UnregisterSeriesEvents(dimension.AxisSystemData.Series as IDataSeries);
        }

        private void RegisterSeriesEvents(IDataSeries series)
        {
            if (series == null)
            {
                return;
            }

            series.ColorChanged += OnSeriesColorChanged;
        }

        private void UnregisterSeriesEvents(IDataSeries series)
        {
            if (series == null)
            {
                return;
            }

            series.ColorChanged -= OnSeriesColorChanged;
        }

        private void RegisterValueAxisEvents()
        {
            ValueAxis.DimensionAdded += OnValueAxisDimensionAdded;
            ValueAxis.DimensionRemoved += OnValueAxisDimensionRemoved;
        }

        private void UnregisterValueAxisEvents()
        {
            ValueAxis.DimensionAdded -= OnValueAxisDimensionAdded;
            ValueAxis.DimensionRemoved -= OnValueAxisDimensionRemoved;
        }

        private void OnValueAxisDimensionAdded(Axis sender, EventArgs<IDimension> args)
        {
            HandleValueAxisDimensionAdded(args.Data);
        }

        private void OnValueAxisDimensionRemoved(Axis sender, EventArgs<IDimension> args)
        {
            HandleValueAxisDimensionRemoved(args.Data);
        }

        private void OnSeriesColorChanged(IDataSeries sender, EventArgs args)
        {
            UpdateColor();
        }
    }
}
